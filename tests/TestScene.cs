using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The tests' way into the game on the scene stand-in (GameScene): the start scene with mainManager's
/// own boot (bundles, prologue, title) left off, the data load with a UI Root of the scene, the
/// stage opened through the game's own mainManager.sceneInit, and the taps and labels they read.
/// </summary>
public static class TestScene
{
    public static GameObject UIRoot;

    // Set by InGame(): the open in-game panel, the battle's UnitManager and the player's avatar.
    public static UIIngamePanel Ingame;
    public static UnitManager Units;
    public static UserCharacter Player;

    /// <summary>A tap on a button, as NGUI delivers it.</summary>
    public static void Tap(Component button)
    {
        button.gameObject.SendMessage("OnClick");
    }

    /// <summary>A label at path below parent.</summary>
    public static UILabel Label(GameObject parent, string path)
    {
        return GameScene.Add<UILabel>(GameScene.Path(parent, path));
    }

    /// <summary>
    /// The start scene with mainManager disabled and a UI Root in the scene, filled before it wakes
    /// with the content of the bundle's, then frames until awsScr reports the data load done.
    /// </summary>
    public static void LoadData(TEST mode = TEST.RELEASE)
    {
        mainManager main = GameScene.StartScene(mode);
        main.enabled = false;
        // What its init loads from the default and the sound bundle.
        Loaded<GameObject>(main, "gameObj", "bundledef");
        Loaded<AudioClip>(main, "audioObj", "bundlesound");
        main.fonts = new Font[] { Resources.Load<Font>("Font/GodoB"), Resources.Load<Font>("Font/NotoSansB") };
        if (!PlayerPrefs.HasKey(Constant.Constant.IS_KOREA))
        {
            PlayerPrefs.SetInt(Constant.Constant.IS_KOREA, 1);
        }

        UIRoot = new GameObject("UI Root");
        UIRoot.SetActive(false);
        UIRoot.AddComponent<externalScr>().db = "test-db-key";
        GameScene.UIRootPrefab(UIRoot);
        UIRoot.SetActive(true);

        for (int i = 0; i < 10 && !MonoSingleton<awsScr>.Instance.onload; i++)
        {
            FrameLoop.RunFrames(1);
        }
    }

    static void Loaded<T>(mainManager main, string field, string bundle)
    {
        IDictionary assets = (IDictionary)typeof(mainManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        foreach (UnityEngine.Object asset in new WWW(bundle).assetBundle.LoadAllAssetsAsync<T>().allAssets)
        {
            assets[asset.name] = asset;
        }
    }

    /// <summary>
    /// The boot as far as the stage: the data load, what mainManager.Start keeps across scene loads,
    /// then the game's own mainManager.sceneInit, run until the in-game panel has started and the
    /// first wave fights (an error logged on the way fails the test, as any does: GameTest).
    /// </summary>
    public static void InGame()
    {
        LoadData(TEST.RELEASE);
        mainManager main = GameScene.Main;
        dontDestroyManager.donDestroyObj(main.gameObject);
        dontDestroyManager.donDestroyObj(main.loadUI);
        dontDestroyManager.donDestroyObj(MonoSingleton<HBUtility>.Instance.gameObject);
        dontDestroyManager.donDestroyObj(UIRoot);

        main.StartCoroutine(main.sceneInit());
        for (int i = 0; i < 500 && !Started(); i++)
        {
            FrameLoop.RunFrames(1);
        }
        if (!Started())
        {
            throw new InvalidOperationException("The stage did not start within 500 frames.");
        }
        Ingame = UserDataManager.Instance.GetUIIngamePanel();
        Units = UnitManager.Instance;
        Player = (UserCharacter)Units.playerUnit._unit[0];
    }

    // sceneInit ran to its end (firstStart, onLoad) and UnitManager started the first wave.
    static bool Started()
    {
        return GameScene.Main.onLoad && UnitManager.Instance != null && UnitManager.Instance._isBattleStart;
    }
}
