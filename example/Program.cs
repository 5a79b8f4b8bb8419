using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part at the game's start, and no more: it creates the start scene (through the
/// scene stand-in, GameScene, which also holds what the bundles bring and what the stage scenes
/// hold), runs the frame loop for a set span of game time (the log goes to the console), tells where
/// the game stands, then sends OnApplicationQuit as the engine does when the player leaves, so the
/// save is written.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10f;

        mainManager main = GameScene.StartScene(TEST.RELEASE);
        FrameLoop.RunFor(seconds);

        if (main.onLoad)
        {
            dataScr data = MonoSingleton<dataScr>.Instance;
            Console.WriteLine("stage " + data.getUserData(USER_ROW.STAGE, USER_COLUMN.VALUE) + ", wave " + data.getUserData(USER_ROW.WAVE, USER_COLUMN.VALUE)
                + ", gold " + UserDataManager.Instance.GetGold());
        }
        else if (main.prologuePanel.activeSelf)
        {
            Console.WriteLine("the prologue waits for the player's tap");
        }
        FrameLoop.SendApplicationQuit();
    }
}
