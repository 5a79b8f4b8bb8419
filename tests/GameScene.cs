using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds what the game's scenes would hold and the code names (objects by name or path, with the
/// game's own components), and loads the shipped data as the boot does. The asset bundles are not
/// here: the prefabs the code loads by name are blank placeholders put where the bundle load puts
/// them, carrying the components the code reads from them.
/// </summary>
public static class GameScene
{
    public static mainManager Main;
    public static GameObject UIRoot;

    /// <summary>The object at path ("a/b/c") below parent, made where it is missing.</summary>
    public static GameObject Path(GameObject parent, string path)
    {
        Transform current = parent.transform;
        foreach (string name in path.Split('/'))
        {
            Transform next = current.FindChild(name);
            if (next == null)
            {
                GameObject made = new GameObject(name);
                made.transform.SetParent(current, false);
                next = made.transform;
            }
            current = next;
        }
        return current.gameObject;
    }

    /// <summary>The child at index below parent, made (with the children before it) where missing.</summary>
    public static GameObject Child(GameObject parent, int index)
    {
        while (parent.transform.childCount <= index)
        {
            new GameObject(parent.name + "_" + parent.transform.childCount).transform.SetParent(parent.transform, false);
        }
        return parent.transform.GetChild(index).gameObject;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        return component != null ? component : go.AddComponent<T>();
    }

    /// <summary>A label at path below parent.</summary>
    public static UILabel Label(GameObject parent, string path)
    {
        return Add<UILabel>(Path(parent, path));
    }

    /// <summary>
    /// The boot scene's managers and the UI Root with externalScr (which adds dataScr and awsScr),
    /// then frames until awsScr reports the data load done. mainManager stays disabled: its own
    /// boot (bundles, prologue, title) is not run here.
    /// </summary>
    public static void LoadData(TEST mode = TEST.RELEASE)
    {
        GameObject main = new GameObject("mainManager");
        main.AddComponent<AudioSource>();
        Main = main.AddComponent<mainManager>();
        Main.enabled = false;
        Main.test = mode;
        Main.fonts = new Font[] { Resources.Load<Font>("Font/GodoB"), Resources.Load<Font>("Font/NotoSansB") };
        if (!PlayerPrefs.HasKey(Constant.Constant.IS_KOREA))
        {
            PlayerPrefs.SetInt(Constant.Constant.IS_KOREA, 1);
        }

        UIRoot = new GameObject("UI Root");
        UIRoot.SetActive(false);
        UIRoot.AddComponent<externalScr>().db = "test-db-key";
        UIRoot.SetActive(true);

        for (int i = 0; i < 10 && !MonoSingleton<awsScr>.Instance.onload; i++)
        {
            FrameLoop.RunFrames(1);
        }
    }

    /// <summary>Puts a placeholder prefab where the bundle load would put the asset of that name.</summary>
    public static GameObject Prefab(string name, bool stageInstance = false)
    {
        GameObject prefab = Resources.Load<GameObject>("bundle/" + name);
        string field = stageInstance ? "gameInstanceObj" : "gameObj";
        Dictionary<string, GameObject> assets = (Dictionary<string, GameObject>)typeof(mainManager)
            .GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
        assets[name] = prefab;
        return prefab;
    }

    /// <summary>A placeholder sound clip where the sound bundle load would put it.</summary>
    public static void Sound(string name)
    {
        Dictionary<string, AudioClip> clips = (Dictionary<string, AudioClip>)typeof(mainManager)
            .GetField("audioObj", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
        clips[name] = Resources.Load<AudioClip>("Sound/" + name);
    }
}
