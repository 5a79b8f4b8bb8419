// Stand-in for the engine's scenes and the asset bundles' prefabs: what the start scene and the
// stage scenes hold and what the bundles bring, built from code where the engine would load them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds what the game's scenes would hold and the code names (objects by name or path, with the
/// game's own components). The asset bundles are not here: the prefabs the code loads by name are
/// blank placeholders kept where the bundle stand-in hands them out ("bundle/name"), carrying the
/// components the code reads from them.
/// </summary>
public static class GameScene
{
    public static mainManager Main;

    /// <summary>
    /// The object at path ("a/b/c") below parent, made where it is missing; a part "#n" is the
    /// child at index n.
    /// </summary>
    public static GameObject Path(GameObject parent, string path)
    {
        Transform current = parent.transform;
        foreach (string name in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            if (name.StartsWith("#"))
            {
                current = Child(current.gameObject, int.Parse(name.Substring(1))).transform;
                continue;
            }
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

    public static Component Add(GameObject go, Type type)
    {
        Component component = go.GetComponent(type);
        return component != null ? component : go.AddComponent(type);
    }

    /// <summary>
    /// Makes each entry "path" or "path:Component,Component" below root, with those components (the
    /// game's own or the engine's, by class name).
    /// </summary>
    public static void Build(GameObject root, params string[] entries)
    {
        foreach (string entry in entries)
        {
            string[] parts = entry.Split(':');
            GameObject go = Path(root, parts[0]);
            if (parts.Length > 1)
            {
                foreach (string type in parts[1].Split(','))
                {
                    Add(go, typeof(mainManager).Assembly.GetType(type) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + type, true));
                }
            }
        }
    }

    /// <summary>
    /// The placeholder prefab of that name in the default bundle (or the stage's instance bundle):
    /// the bundle stand-in hands out the placeholder kept at "bundle/name".
    /// </summary>
    static GameObject Prefab(string name, bool stageInstance = false)
    {
        return Resources.Load<GameObject>((stageInstance ? "bundleinstance/" : "bundledef/") + name);
    }

    /// <summary>
    /// A default bundle's prefab made after the bundle load (named by the data), put where the load
    /// puts the bundle's prefabs.
    /// </summary>
    static GameObject Loaded(GameObject prefab)
    {
        Dictionary<string, GameObject> assets = (Dictionary<string, GameObject>)typeof(mainManager)
            .GetField("gameObj", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
        assets[prefab.name] = prefab;
        return prefab;
    }

    // ---- the UI Root of the default bundle ----

    /// <summary>What the UI Root prefab holds that the code names.</summary>
    static readonly string[] UIRootContent =
    {
        // Child 0 the UI camera (UIManager, sceneInit), child 1 the in-game panel (externalScr).
        "Camera:Camera,UICamera",
        "IngamePanel",
        "IngamePanel/PanelBattleBar:UIBattlePage",
        "IngamePanel/PanelBattleBar/CenterPivot",
        "IngamePanel/PanelBattleBar/SpriteHp:UISprite",
        "IngamePanel/PanelResource/stageUIParent:stageManager,Animator",
        "IngamePanel/PanelResource/stageUIParent/networkError:UILabel",
        "IngamePanel/PanelResource/stageUIParent/bossTitle:Animator",
        "IngamePanel/PanelResource/stageUIParent/itemImg:UISprite,spriteAni",
        "IngamePanel/PanelResource/stageUIParent/chanceLabel:UILabel",
        "IngamePanel/PanelResource/stageUIParent/timeLabel:UILabel,TweenScale,TweenAlpha",
        "IngamePanel/PanelResource/stageUIParent/xLabel:UILabel",
        "IngamePanel/PanelResource/stageUIParent/resultLabel0:UILabel,TweenScale,TweenAlpha",
        "IngamePanel/PanelResource/stageUIParent/resultLabel1:UILabel,TweenScale,TweenAlpha",
        "IngamePanel/PanelResource/stageUIParent/stageWaveBack/LabelStage:UILabel",
        "IngamePanel/PanelResource/stageUIParent/stageWaveBack/LabelWave:UILabel",
        "IngamePanel/PanelResource/SpriteGoldBar/LabelGold:UILabel",
        "IngamePanel/PanelResource/SpriteJewel/LabelJewel:UILabel",
        "IngamePanel/PanelResource/ToggleBossButton:UIBossButton",
        "IngamePanel/PanelResource/ToggleBossButton/SpriteBattleOn",
        "IngamePanel/PanelResource/ToggleBossButton/SpriteBattleExit/BossWarning:Animator",
        "IngamePanel/PanelResource/Defeated:Animator",
        "IngamePanel/PanelResource/PanelStageStart:Animator",
        "IngamePanel/PanelResource/PanelStageStart/#0:UILabel",
        "IngamePanel/PanelResource/PanelBossName/#1:UILabel",
        "IngamePanel/PanelResource/PanelBossName/#0:UILabel",
        "IngamePanel/PanelResource/PPLBoxButton",
        "IngamePanel/PanelResource/PPLBoxButton2/icon:UISprite",
        "IngamePanel/PanelResource/TrophyButton/#1",
        "IngamePanel/PanelResource/PostButton/#1",
        "IngamePanel/PanelResource/effectParent/#8",
        "IngamePanel/PanelBottom:UIBottomMenu",
        "IngamePanel/PanelBottom/PanelBottomButton:UIPanelBottomButton",
        "IngamePanel/PanelBottom/PanelBottomButton/#0/#1",
        "IngamePanel/PanelBottom/PanelBottomButton/#1/#1",
        "IngamePanel/PanelBottom/PanelBottomButton/#2/#1",
        "IngamePanel/PanelBottom/PanelBottomButton/#3/#1",
        "IngamePanel/PanelBottom/PanelBottomButton/#4/#1",
        "IngamePanel/PanelBottom/PanelPlayerUpGrade",
        "IngamePanel/PanelBottom/PanelHeroUpGrade",
        "IngamePanel/PanelBottom/PanelRelic/#4:UILabel",
        "IngamePanel/PanelBottom/PanelJewel",
        "IngamePanel/PanelBottom/PanelTrophy",
        "IngamePanel/PanelBottom/PanelItem",
        "IngamePanel/PanelBottom/PanelSkill_State:UISkillAndState",
        "IngamePanel/PanelBottom/PanelSkill_State/PanelState/#2:UILabel",
        "IngamePanel/PanelBottom/PanelSkill_State/PanelState/#1:UILabel",
        "IngamePanel/PanelBottom/PanelSkill_State/PanelState/#0:UILabel",
        "IngamePanel/PanelBottom/PanelSkill_State/#2",
        "IngamePanel/FrameLabel",
        "IngamePanel/PanelDamageBundle:UILabelBundlePanel",
        // The tutorial steps by child index (0 name, 2-10 steps with their pages, 11 title).
        "IngamePanel/PanelTutorial:UITutorialSystem",
        "IngamePanel/PanelTutorial/#2/#4",
        "IngamePanel/PanelTutorial/#3/#3",
        "IngamePanel/PanelTutorial/#4/#7",
        "IngamePanel/PanelTutorial/#5/#9",
        "IngamePanel/PanelTutorial/#6/#3",
        "IngamePanel/PanelTutorial/#7/#3",
        "IngamePanel/PanelTutorial/#8/#3",
        "IngamePanel/PanelTutorial/#9/#5",
        "IngamePanel/PanelTutorial/#10/#3",
        "IngamePanel/PanelTutorial/#11:TweenPosition",
        "IngamePanel/PanelTutorial/#11/#1:UILabel",
        "IngamePanel/PanelPopUp/#27",
        "IngamePanel/PanelPopUp/PanelHeroInfoNew:heroInfo",
    };

    /// <summary>The five skill buttons: a cool-time sprite, timer label and back frame each.</summary>
    static IEnumerable<string> SkillButtons()
    {
        for (int i = 0; i < 5; i++)
        {
            string button = "IngamePanel/PanelBottom/PanelSkill_State/PanelSkillBundle/#" + i;
            yield return button + ":UIButton,BoxCollider";
            yield return button + "/#1:UISprite";
            yield return button + "/#2:UILabel";
            yield return button + "/#3:UISprite";
        }
    }

    /// <summary>The managers on the UI Root itself (beside externalScr, dataScr and awsScr).</summary>
    static readonly Type[] UIRootManagers = { typeof(UIManager), typeof(UserDataManager), typeof(UISkillManager), typeof(SoundManager) };

    /// <summary>
    /// The content of the bundle's UI Root (built before it wakes): the objects of UIRootContent,
    /// the in-game panel closed until the stage opens it, the managers and the Inspector
    /// references the code reads.
    /// </summary>
    public static void UIRootPrefab(GameObject root)
    {
        Build(root, UIRootContent);
        Build(root, new List<string>(SkillButtons()).ToArray());
        root.transform.FindChild("IngamePanel").gameObject.SetActive(false);
        foreach (Transform step in root.transform.FindChild("IngamePanel/PanelTutorial"))
        {
            step.gameObject.SetActive(false);
        }
        Add<UIIngamePanel>(root.transform.FindChild("IngamePanel").gameObject);
        foreach (Type type in UIRootManagers)
        {
            Add(root, type);
        }
        // Inspector references: the boost strip and the icon prefab it spawns.
        effectBottom strip = Add<effectBottom>(Path(root, "IngamePanel/PanelResource/effectParent"));
        strip.effectPref = Resources.Load<GameObject>("effectBottomIcon");
        Build(strip.effectPref, ":effectBottom,TweenAlpha,TweenPosition", "#0/#1/#0:UILabel", "Background:UISprite");
        root.GetComponent<UserDataManager>().effBottom = strip;
        // The stage display's Inspector references (boss timer, reward, result texts).
        Transform stageUI = root.transform.FindChild("IngamePanel/PanelResource/stageUIParent");
        stageManager stage = stageUI.GetComponent<stageManager>();
        stage.networkError = stageUI.FindChild("networkError").gameObject;
        stage.bossTitle = stageUI.FindChild("bossTitle").gameObject;
        stage.itemImg = stageUI.FindChild("itemImg").GetComponent<spriteAni>();
        stage.chanceLabel = stageUI.FindChild("chanceLabel").GetComponent<UILabel>();
        stage.timeLabel = stageUI.FindChild("timeLabel").GetComponent<UILabel>();
        stage.xLabel = stageUI.FindChild("xLabel").GetComponent<UILabel>();
        stage.resultLabel = new[] { stageUI.FindChild("resultLabel0").GetComponent<UILabel>(), stageUI.FindChild("resultLabel1").GetComponent<UILabel>() };
        // NGUI draws the UI layer with the UI Root's camera.
        root.transform.GetChild(0).GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("UI");
    }

    // ---- the start scene ----

    /// <summary>
    /// The start scene: mainManager (on "manager", with its AudioSource) in the given mode, its
    /// panels below loadUI, closed until it opens each, and HBUtility; then what the bundles hold,
    /// and what each stage scene holds as it loads (subscribed before the UI Root's externalScr, so
    /// that the scene's objects are there before it hears of the load).
    /// </summary>
    public static mainManager StartScene(TEST mode)
    {
        SceneManager.sceneLoaded += StageScene;
        GameObject main = new GameObject("manager");
        main.AddComponent<AudioSource>();
        Main = main.AddComponent<mainManager>();
        Main.test = mode;

        GameObject loadUI = new GameObject("loadUI");
        Main.loadUI = loadUI;
        Main.logoPanel = Child(loadUI, 0);
        Main.titlePanel = Child(loadUI, 1);
        Main.titleEffectPanel = Child(loadUI, 2);
        Main.loadingPanel = Child(loadUI, 3);
        Main.prologuePanel = Child(loadUI, 4);
        Main.systemPopPanel = Child(loadUI, 5);
        foreach (Transform panel in loadUI.transform)
        {
            panel.gameObject.SetActive(false);
        }
        Build(Main.titlePanel, "#2:UISprite", "#4:UILabel");
        Build(Main.loadingPanel, "#1:UISprite");
        // The prologue's blank widgets, which showPrologue turns off but for those of the chapter it
        // shows: children 0-7, the two languages' roots at 6 and 7 with children 0-2, child 0 tweened
        // in and holding the four chapters' pages.
        for (int child = 0; child < 8; child++)
        {
            Build(Main.prologuePanel, "#" + child + ":UISprite");
        }
        foreach (string language in new[] { "#6/", "#7/" })
        {
            Build(Main.prologuePanel, language + "#0:TweenPosition", language + "#1:UISprite", language + "#2:UISprite");
            for (int page = 0; page < 4; page++)
            {
                Build(Main.prologuePanel, language + "#0/#" + page + ":UISprite");
            }
        }
        new GameObject("HBUtility").AddComponent<HBUtility>();

        Bundles();
        return Main;
    }

    /// <summary>
    /// The prefabs of the default bundle that the start loads by name, each "name[/path inside]" with
    /// the components the code reads from it.
    /// </summary>
    static readonly string[] BundlePrefabs =
    {
        "DamageLabel:UILabel,PopUpLabel,TweenAlpha",
        "CoinLabel:UILabel,PopUpLabel,TweenAlpha",
        "LevelUpLabel:UILabel,PopUpLabel,TweenAlpha",
        "GameCommonObject:UnitManager,EffectManager",
        "ObjectPool:MarchingBytes.EasyObjectPool",
        "RangeBound",
        "UnitRangeBound:UnitRangeBound,SphereCollider",
        "coin",
        // The player's avatar: its copy plays the attacks with the animator of child 1.
        "Hero_1004:Animator",
        "Hero_1004/#1:Animator",
        "Hero_1004/#1/Hero_1004_body:SkinnedMeshRenderer",
        "Hero_1004/Effect_Body",
        "Hero_1004/Hero1004_Skill3_ready",
        "Hero_1004/Hero1004_Skill3_loop",
        "Hero_1004/Hero1004_Skill3_end",
        "Hero_1004/Hero1004_Skill4_ready",
        "Hero_1004/Hero1004_Skill4_loop",
        "Hero_1004/Hero1004_Skill4_end",
        "Monster_Dead",
        "Hero_dead",
        "Monster_Summon",
        "Hero1004_Start",
        "Hero1004_Skill1",
        // Shadow Clone: the clone below the root, with its ready and end effects.
        "Test_Hero_1004_skill2/#0:PlayerSkillManager,Animator",
        "Test_Hero_1004_skill2/#0/Hero1004_Skill2_ready",
        "Test_Hero_1004_skill2/#0/Hero1004_Skill2_end",
        "Hit_effect",
        "Skill2_Hit_effect",
        "Hero_Summon",
        "Hero_Upgrade",
    };

    /// <summary>The prefabs and sounds of the bundles that the start loads by name.</summary>
    static void Bundles()
    {
        // The UI Root, which the boot instantiates from the default bundle.
        GameObject uiRoot = Prefab("UI Root");
        uiRoot.AddComponent<externalScr>().db = "ui-root-db-key";
        UIRootPrefab(uiRoot);

        foreach (string entry in BundlePrefabs)
        {
            int slash = entry.IndexOfAny(new[] { '/', ':' });
            string name = slash < 0 ? entry : entry.Substring(0, slash);
            Build(Prefab(name), slash < 0 ? "" : entry.Substring(slash).TrimStart('/'));
        }

        // The floating labels are UI, placed through the camera that draws their layer.
        foreach (string label in new[] { "DamageLabel", "CoinLabel", "LevelUpLabel" })
        {
            Prefab(label).layer = LayerMask.NameToLayer("UI");
        }

        // The ranged units' range bound is a trigger sphere.
        Prefab("UnitRangeBound").GetComponent<SphereCollider>().isTrigger = true;

        // Every effect prefab of the effect table.
        string[] effects = File.ReadAllLines(System.IO.Path.Combine(Application.streamingAssetsPath, "DATA_EFFECT.csv"));
        string[] columns = effects[0].Split(',');
        for (int line = 1; line < effects.Length; line++)
        {
            string[] cells = effects[line].Split(',');
            for (int i = 0; i < columns.Length && i < cells.Length; i++)
            {
                if (columns[i].EndsWith("_EFFECT_PREFAB") && cells[i] != "")
                {
                    Prefab(cells[i]);
                }
            }
        }

        // The sounds by the names SoundManager plays.
        foreach (FieldInfo field in typeof(SoundManager.SoundList).GetFields())
        {
            Resources.Load<AudioClip>("bundlesound/" + field.GetValue(new SoundManager.SoundList()));
        }
        for (int skill = 1; skill <= 5; skill++)
        {
            Resources.Load<AudioClip>("bundlesound/" + new SoundManager.SoundList()._startSkill + skill);
        }
    }

    /// <summary>What a stage scene holds that the code names.</summary>
    static void StageScene(Scene scene, LoadSceneMode mode)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        new GameObject("StartPoint");
        new GameObject("DummyStartPoint");
        DataPrefabs();
    }

    /// <summary>
    /// The prefabs that the data names, put in place once the data is loaded: the heroes, the
    /// enemies and the troops' start points.
    /// </summary>
    static void DataPrefabs()
    {
        // The heroes of the HEROES table (PREFAB column) with their animator, mesh and the bone
        // effects hit.
        dataScr data = MonoSingleton<dataScr>.Instance;
        for (int row = 1; row <= data.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; row++)
        {
            Build(Loaded(Prefab(data.getGameData(DATA_TABLE.HEROES, 2, row))), ":Animator", "Mesh:SkinnedMeshRenderer", "Effect_Body");
        }

        // The enemies of the ENEMY table (PREFAB column), which the stage's instance bundle holds,
        // but for the gold monster (UnitManager.MakeEnemyUnit's list 600501006): no stage's
        // instance load brings it, so it is the default bundle's.
        List<string> gold = data.getGameDataQuery(DATA_TABLE.STAGE_ENEMY_RANDOM, (int)STAGE_ENEMY_RANDOM_COLUMN.RND_ID, "600501006").ConvertAll(listed => listed["Enemy_ID"].ToString());
        for (int row = 1; row <= data.getGameDataTable(DATA_TABLE.ENEMY).Rows.Count; row++)
        {
            bool instance = !gold.Contains(data.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.ID, row));
            GameObject enemy = Prefab(data.getGameData(DATA_TABLE.ENEMY, 2, row), instance);
            Build(instance ? enemy : Loaded(enemy), "Mesh:SkinnedMeshRenderer", "Effect_Body");
        }

        // The start points of the troops (children "player"+row, "enemy"0-5, "userPosition"),
        // inside the path-finding grid (centre 31, 0, 28), the heroes facing the enemies.
        GameObject startPoint = Loaded(Prefab("StartPoint"));
        for (int i = 0; i < data.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
        {
            Path(startPoint, "player" + i).transform.position = new Vector3(25 + (i % 4) * 4, 0, 14 + (i / 4) * 4);
        }
        for (int i = 0; i < 6; i++)
        {
            Path(startPoint, "enemy" + i).transform.position = new Vector3(27 + (i % 3) * 4, 0, 36 + (i / 3) * 4);
        }
        Path(startPoint, "userPosition").transform.position = new Vector3(31, 0, 10);
    }
}
