using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part at the game's start, and no more: it creates the objects of the start
/// scene that the boot names by code, runs the frame loop for a set span of game time (the log
/// goes to the console), then sends OnApplicationQuit as the engine does when the player leaves,
/// so the save is written. The asset bundles (with their UI Root) are not here, so mainManager
/// runs in the start scene's UIDEV mode, which takes the scene's own UI Root.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10f;

        // mainManager first: the data scripts read its mode when the UI Root wakes.
        GameObject main = new GameObject("mainManager");
        main.AddComponent<AudioSource>();
        mainManager manager = main.AddComponent<mainManager>();
        manager.test = TEST.UIDEV;
        manager.loadUI = new GameObject("loadUI");
        manager.logoPanel = new GameObject("logoPanel");
        manager.prologuePanel = new GameObject("prologuePanel");
        manager.titlePanel = new GameObject("titlePanel");
        manager.loadingPanel = new GameObject("loadingPanel");
        manager.systemPopPanel = new GameObject("systemPopPanel");
        manager.titleEffectPanel = new GameObject("titleEffectPanel");

        new GameObject("HBUtility").AddComponent<HBUtility>();

        // The scene's UI Root with the scripts the boot reaches through it; externalScr adds dataScr,
        // which opens the database and adds awsScr.
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.SetActive(false);
        uiRoot.AddComponent<externalScr>().db = "start-scene-db-key";
        // The in-game panel waits closed until the stage scene opens it; UserDataManager keeps it
        // and its stage display.
        GameObject ingamePanel = new GameObject("IngamePanel");
        ingamePanel.SetActive(false);
        ingamePanel.transform.SetParent(uiRoot.transform);
        ingamePanel.AddComponent<UIIngamePanel>();
        GameObject panelResource = new GameObject("PanelResource");
        panelResource.transform.SetParent(ingamePanel.transform);
        GameObject stageUIParent = new GameObject("stageUIParent");
        stageUIParent.transform.SetParent(panelResource.transform);
        stageUIParent.AddComponent<stageManager>();
        uiRoot.AddComponent<UserDataManager>();
        uiRoot.AddComponent<rankingManager>().pop = new GameObject("PanelRanking");
        uiRoot.SetActive(true);

        FrameLoop.RunFor(seconds);
        FrameLoop.SendApplicationQuit();
    }
}
