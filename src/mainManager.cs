/*
 * Boots the game. It sets the screen resolution and fonts, plays a four-chapter prologue on first
 * launch, then reads the UI and sound asset bundles from cache or downloads them, fills name-keyed
 * prefab and clip dictionaries, and loads the stage scene. Start goes either through showPrologue,
 * changePrologue and endPrologue, or straight to init. init ends by starting sceneInit once the
 * awsScr singleton reports onload. sceneInit runs first as the initial load and again on later
 * reloads, with the onLoad flag choosing which setup steps and progress updates run. Every stage
 * load calls initAssetInstance to rebuild the stage's enemy prefab dictionary, and Load searches
 * both dictionaries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Text;

public class mainManager : MonoSingleton<mainManager>
{
    /// <summary>
    /// Holds the UI prefab bundle read in init; it is unloaded with false as soon as its prefabs
    /// are copied into gameObj.
    /// </summary>
    AssetBundle assets;
    AssetBundle assetsSound;
    AssetBundle assetsInstance;
    /// <summary>
    /// Enemy prefabs for the current stage, keyed by prefab name. Each initAssetInstance call
    /// clears and refills it, so entries from an earlier stage are gone after a reload.
    /// </summary>
    Dictionary<string, GameObject> gameInstanceObj = new Dictionary<string, GameObject>();
    public GameObject loadUI;
    [HideInInspector]
    public bool onLoad = false;
    public GameObject logoPanel, prologuePanel, titlePanel, loadingPanel, systemPopPanel, titleEffectPanel;
    /// <summary>
    /// BundleVersion is passed as the cache version to every LoadFromCacheOrDownload call, so
    /// raising it makes the cached bundles miss and download again.
    /// </summary>
    public int BundleVersion = 128, dbVersion = 38;
    /// <summary>
    /// Prefabs from the default bundle, keyed by asset name; Load checks this dictionary before
    /// gameInstanceObj.
    /// </summary>
    Dictionary<string, GameObject> gameObj = new Dictionary<string, GameObject>();
    Dictionary<string, AudioClip> audioObj = new Dictionary<string, AudioClip>();
    public bool encrypted = true;
    public TEST test = TEST.DEBUG;
    public Font[] fonts;
    public float resolutionScale = 1.5f;
    public bool firstLoad = false;
    private int currentChapter = 0;
    private int whatLanguage = 6;
    /// <summary>
    /// Frame counter for the loading logo animation. initAssetInstance advances it toward 60 and
    /// sceneInit resets it to 30; for example, frame 30 gives the sprite name gamelogo_00030.
    /// </summary>
    int frame = 30;

    /// <summary>
    /// Bundle folder URL for each platform. Android reads from inside the APK through a jar: URL,
    /// iOS reads from the Raw folder, and every other platform, the editor included, reads from
    /// StreamingAssets/Android.
    /// </summary>
    string path
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android)
                return "jar:file://" + Application.dataPath + "!/assets/Android/";
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
                return "file://" + Application.dataPath + "/Raw/IOS/";
            else
                return "file:///" + Application.dataPath + "/StreamingAssets/Android/";
        }
    }

    int version
    {
        get
        {
            return BundleVersion;
        }
    }

    /// <summary>
    /// Strips any folder prefix before the lookup, so "Sound/hit" and "hit" give the same clip. A
    /// name missing from audioObj throws KeyNotFoundException from the dictionary indexer.
    /// </summary>
    public AudioClip LoadAudio(string name)
    {
        name = name.Substring(name.LastIndexOf("/") + 1);

        return audioObj[name];

    }

    /// <summary>
    /// Keeps only the text after the last slash; with no slash, LastIndexOf returns -1 and the
    /// whole name is kept. It prefers the UI prefabs and falls back to the current stage's enemy
    /// prefabs, and a name in neither throws KeyNotFoundException.
    /// </summary>
    public GameObject Load(string name)
    {
        name = name.Substring(name.LastIndexOf("/") + 1);

        if (gameObj.ContainsKey(name))
        {
            return gameObj[name];
        }
        else
        {
            return gameInstanceObj[name];
        }

    }

    /// <summary>
    /// Unload(true) also destroys the clips already loaded from the sound bundle, so audioObj
    /// entries no longer work after this call.
    /// </summary>
    public void UnloadAssets()
    {
        assetsSound.Unload(true);
    }

    /// <summary>
    /// Rebuilds gameInstanceObj for the current stage while animating the loading logo. It queries
    /// dataScr tables for the stage's enemy lists, so the data must be initialised before this
    /// runs.
    /// </summary>
    public IEnumerator initAssetInstance(int stageNum)
    {
        gameInstanceObj.Clear();

        WWW asset;


        if (Caching.IsVersionCached(path + "bundleinstance", version))
        {
            asset = WWW.LoadFromCacheOrDownload(path + "bundleinstance", version);

            // When the bundle is cached, the logo frames play up to 59 however fast the load is,
            // so the animation always completes.
            while (frame < 60)
            {
                loadingPanel.transform.GetChild(1).GetComponent<UISprite>().spriteName = "gamelogo_000" + frame++;
                yield return null;
            }
        }
        else
        {
            asset = WWW.LoadFromCacheOrDownload(path + "bundleinstance", version);

            // When not cached, it keeps yielding until the download is done and the counter has
            // reached 60. The frame <= 60 guard stops the sprite at gamelogo_00060 while the
            // download finishes.
            while (asset.isDone == false || frame < 60)
            {
                if (frame <= 60)
                {
                    loadingPanel.transform.GetChild(1).GetComponent<UISprite>().spriteName = "gamelogo_000" + frame++;
                }
                yield return null;
            }
        }

        yield return asset;

        assetsInstance = asset.assetBundle;

        int stage = Constant.Constant.GetStage();
        List<DataRow> rows = null;

        // Looks up the stage's regular and boss enemy list ids, then selects every
        // STAGE_ENEMY_RANDOM row whose RND_ID matches either one.
        string regularArrayId = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.STAGE_MAP,(int)STAGE_MAP_COLUMN.EN_RND_ID, stage);
        string bossArrayId = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.STAGE_MAP, (int)STAGE_MAP_COLUMN.BOSS_ID, stage);
        rows = MonoSingleton<dataScr>.Instance.getGameDataQuery("select * from " + MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.STAGE_ENEMY_RANDOM] + " where "
               + MonoSingleton<dataScr>.Instance.dataTable[MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.STAGE_ENEMY_RANDOM]].Columns[(int)STAGE_ENEMY_RANDOM_COLUMN.RND_ID] + "='" + regularArrayId + "'" + " or "
               + MonoSingleton<dataScr>.Instance.dataTable[MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.STAGE_ENEMY_RANDOM]].Columns[(int)STAGE_ENEMY_RANDOM_COLUMN.RND_ID] + "='" + bossArrayId + "'");


        // Each enemy-list row is replaced by the first ENEMY table row matching its Enemy_ID. That
        // row's Enemy_Prefab names the prefab to load, and a prefab used by several rows is stored
        // under one key.
        for (int i = 0; i < rows.Count; i++)
        {
            object obj;
            rows[i].TryGetValue("Enemy_ID", out obj);
            rows[i] = MonoSingleton<dataScr>.Instance.getGameDataQuery(DATA_TABLE.ENEMY,(int)ENEMY_COLUMN.ID, obj.ToString())[0];
            rows[i].TryGetValue("Enemy_Prefab", out obj);
            gameInstanceObj[obj.ToString()] = assetsInstance.LoadAsset<GameObject>(obj.ToString());
        }

        gameInstanceObj["Boss_1044"] = assetsInstance.LoadAsset<GameObject>("Boss_1044");

        // Unload(false) frees the bundle but keeps the prefabs already loaded, so gameInstanceObj
        // stays usable.
        assetsInstance.Unload(false);

        asset.Dispose();

        yield return null;
    }

	/// <summary>
	/// Loads the bundles and uses the title panel's fill bar to show progress: the default bundle
	/// takes it to 0.2, its prefabs to about 0.4, the sound bundle to 0.5 and the clips to 0.6.
	/// sceneInit then carries the bar to 1.
	/// </summary>
	private IEnumerator init()
	{
        // UI development mode skips all bundle loading and only initialises data, buffs and the
        // ranking popup. Even that happens only when a UI Root already exists in the scene.
        if(test == TEST.UIDEV)
        {
            if(GameObject.Find("UI Root")==null)
            {
                yield break;
            }

            MonoSingleton<dataScr>.Instance.dataInit();
            MonoSingleton<UserDataManager>.Instance.SetBuffSetting();
            MonoSingleton<UserDataManager>.Instance.buffSet(false);

            MonoSingleton<rankingManager>.Instance.init();
            yield break;
        }

        if(test == TEST.DEBUG)
        {
            // DEBUG mode wipes the bundle cache on every launch, so bundles are always fetched
            // fresh.
            Caching.CleanCache();
            
        }

        // Clears the cache once per app version. The PlayerPrefs key includes Application.version,
        // so a new build finds no key and starts from an empty cache.
        if (!PlayerPrefs.HasKey("version_" + Application.version.ToString()))
        {
            Caching.CleanCache();
            Debug.Log("clear cache");
            PlayerPrefs.SetInt("version_" + Application.version.ToString(), 1);
        }
        else
        {
            Debug.Log("version cached");
        }
        yield return new WaitForSeconds(0.1f);


		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Sound/mainBGM");
		GetComponent<AudioSource>().Play();

        // Applies a saved BGM volume; without the key, the AudioSource keeps its current volume.
        if(PlayerPrefs.HasKey("bgm"))
        {
            GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("bgm");
        }

        WWW asset;
        float progress;
        if (Caching.IsVersionCached(path + "bundledef", version))
        {
            Debug.Log("cached=" + version.ToString());
            asset = WWW.LoadFromCacheOrDownload(path + "bundledef", version);

            // A cached load finishes almost at once, so the bar is advanced by 0.01 per frame
            // until it reaches 0.2, which takes about 20 frames.
            while (titlePanel.transform.GetChild(2).GetComponent<UISprite>().fillAmount < 0.2f)
            {
                progress = titlePanel.transform.GetChild(2).GetComponent<UISprite>().fillAmount += 0.01f;
                setLoadingProgress(progress);
                yield return null;
            }

        }
        else
        {
            Debug.Log("None cached=" + version.ToString());
            asset = WWW.LoadFromCacheOrDownload(path + "bundledef", version);

            while (asset.isDone == false)
            {
                // Scales the download progress of 0 to 1 onto the first 20 percent of the bar.
                setLoadingProgress(asset.progress * 0.2f);
                yield return null;
            }

        }

        yield return asset;


        assets = asset.assetBundle;
        if (asset.error == null)
        {
            Debug.Log("assets load succeed");
        }
        else
        {
            Debug.LogError("assets load error=" + asset.error);
        }

        // Reads back the bar's current value so the prefab phase continues from where the download
        // phase stopped, for example 0.2 plus up to 0.2.
        progress = titlePanel.transform.GetChild(2).GetComponent<UISprite>().fillAmount;

        AssetBundleRequest prefabRequest = assets.LoadAllAssetsAsync<GameObject>();
        while (prefabRequest.isDone == false)
        {
            setLoadingProgress(progress + prefabRequest.progress * 0.2f);
            yield return null;
        }

        yield return prefabRequest;

        // A later asset with the same name overwrites an earlier one in gameObj.
        foreach (UnityEngine.Object obj in prefabRequest.allAssets)
        {
            gameObj[obj.name] = obj as GameObject;
        }

        // The bundle's UI Root takes the place of the one Start destroyed and is kept across scene
        // loads.
        GameObject tempObj = Instantiate(gameObj["UI Root"]) as GameObject;
        tempObj.SetActive(true);
        dontDestroyManager.donDestroyObj(tempObj);

        // Unload(false) keeps the instantiated UI Root and the stored prefabs alive.
        assets.Unload(false);
        asset.Dispose();

        progress = 0.4f;
        setLoadingProgress(progress);
        WWW assetSound;
        if (Caching.IsVersionCached(path + "bundlesound", version))
        {
            assetSound = WWW.LoadFromCacheOrDownload(path + "bundlesound", version);

            while (titlePanel.transform.GetChild(2).GetComponent<UISprite>().fillAmount < 0.5f)
            {
                progress = titlePanel.transform.GetChild(2).GetComponent<UISprite>().fillAmount += 0.01f;
                setLoadingProgress(progress);
                yield return null;
            }

        }
        else
        {
            assetSound = WWW.LoadFromCacheOrDownload(path + "bundlesound", version);

            while (assetSound.isDone == false)
            {
                // The sound download fills the bar from 0.4 to 0.5; for example, half the download
                // shows 0.45.
                setLoadingProgress(progress + assetSound.progress * 0.1f);
                yield return null;
            }

        }

        yield return assetSound;


        // The sound bundle stays loaded in assetsSound so UnloadAssets can later free it together
        // with its clips.
        assetsSound = assetSound.assetBundle;
        progress = 0.5f;
        setLoadingProgress(progress);

        AssetBundleRequest clipRequest = assetsSound.LoadAllAssetsAsync<AudioClip>();
        while (clipRequest.isDone == false)
        {
            setLoadingProgress(progress + clipRequest.progress * 0.1f);
            yield return null;
        }

        yield return clipRequest;

        progress = 0.6f;
        setLoadingProgress(progress);

        foreach (UnityEngine.Object obj in clipRequest.allAssets)
        {
            audioObj[obj.name] = obj as AudioClip;
        }

        assetSound.Dispose();

        while(!MonoSingleton<awsScr>.Instance.onload)
        {
            yield return null;
        }

        StartCoroutine(sceneInit());
	}

    /// <summary>
    /// Sets the fill bar (child 2) and the label (child 4) of titlePanel. {0:P0} shows the fraction
    /// as a whole percent, so 0.4 reads as 40 percent.
    /// </summary>
    public void setLoadingProgress(float percent)
    {
        titlePanel.transform.GetChild(2).GetComponent<UISprite>().fillAmount = percent;
        titlePanel.transform.GetChild(4).GetComponent<UILabel>().text = new StringBuilder("Loading.. ").Append(string.Format("{0:P0}",percent)).ToString();
    }

    /// <summary>
    /// Runs on scene start. It scales the resolution, sets the Korean-language flag once, loads
    /// fonts and keeps core objects across scenes, then plays the prologue on first launch or goes
    /// to the title and init.
    /// </summary>
    IEnumerator Start()
    {
        Debug.Log("new game");

        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iPhone the scale becomes 1.5 * 0.8 = 1.2, so the screen is divided by less and
            // keeps more resolution.
            resolutionScale *= 0.8f;
        }

        // For example, a 1920x1080 screen with scale 1.5 becomes 1280x720.
        Screen.SetResolution((int)(Screen.width / resolutionScale), (int)(Screen.height / resolutionScale), true);
        Application.targetFrameRate = 60;

        Debug.Log ("resolution=" + ((int)(Screen.width / resolutionScale)).ToString() + ":" + ((int)(Screen.height / resolutionScale)).ToString());

        // IS_KOREA is written only once: 0 when the system language is Korean, 1 otherwise.
        // showPrologue reads it to choose the prologue language.
        if (!PlayerPrefs.HasKey(Constant.Constant.IS_KOREA))
        {
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                PlayerPrefs.SetInt(Constant.Constant.IS_KOREA, 0);
            }
            else
            {
                PlayerPrefs.SetInt(Constant.Constant.IS_KOREA, 1);
            }
        }

        fonts = new Font[2];
        fonts[0] = Resources.Load<Font>("Font/GodoB");
        fonts[1] = Resources.Load<Font>("Font/NotoSansB");

        dontDestroyManager.donDestroyObj(gameObject);
        dontDestroyManager.donDestroyObj(loadUI);
        dontDestroyManager.donDestroyObj(MonoSingleton<HBUtility>.Instance.gameObject);

        loadUI.SetActive(test != TEST.UIDEV ? true : false);

        if (test != TEST.UIDEV)
        {
            // Outside UI development mode the scene's own UI Root is removed, and init
            // instantiates one from the bundle instead.
            Destroy(GameObject.Find("UI Root"));
        }

        logoPanel.SetActive(true);

        firstLoad = true;
        // DEBUG marks the prologue as seen, so it is always skipped.
        if (test == TEST.DEBUG)
        {
            PlayerPrefs.SetInt("prologue", 1);
        }

        // On first launch the flag is set before chapter 1 is shown, so the prologue plays only
        // once. init then starts from endPrologue after chapter 4.
        if (!PlayerPrefs.HasKey("prologue"))
        {
            PlayerPrefs.SetInt("prologue", 1);
            StartCoroutine(showPrologue(++currentChapter,1f));
        }
        else
        {
            yield return new WaitForSeconds(2f);

            this.titleEffectPanel.SetActive(true);
            
            yield return new WaitForSeconds(2f);
            
            titlePanel.SetActive(true);
            
            yield return StartCoroutine(init());
        }
    }

    /// <summary>
    /// Shows one prologue chapter after sec seconds. It hides every object in the panel that holds
    /// a MonoBehaviour, then reactivates the language group, its first three children, the chapter
    /// page, and panel children 0, 5 and the chapter number.
    /// </summary>
    public IEnumerator showPrologue(int chapter,float sec)
    {

        // Restarts this TweenPosition before everything is hidden, so it plays from the beginning
        // when its object is shown again.
        prologuePanel.transform.GetChild(whatLanguage).GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
        prologuePanel.transform.GetChild(whatLanguage).GetChild(0).GetComponent<TweenPosition>().enabled = true;
        MonoBehaviour[] behaviours = prologuePanel.GetComponentsInChildren<MonoBehaviour>(true);


        for (int i = 0; i < behaviours.Length; i++)
        {
            behaviours[i].gameObject.SetActive(false);
        }
        


        yield return new WaitForSeconds(sec);

        prologuePanel.SetActive(true);

        // Child 7 is used when IS_KOREA is nonzero, or, with no saved flag, when the system
        // language isn't Korean; otherwise the current value stays.
        if (PlayerPrefs.HasKey(Constant.Constant.IS_KOREA))
        {
            if (PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) != 0)
            {
                whatLanguage = 7;
            }
        }
        else
        {
            if (Application.systemLanguage != SystemLanguage.Korean)
            {
                whatLanguage = 7;
            } 
        }

        this.currentChapter = chapter;
        prologuePanel.transform.GetChild(whatLanguage).gameObject.SetActive(true);
        prologuePanel.transform.GetChild(whatLanguage).GetChild(0).gameObject.SetActive(true);
        prologuePanel.transform.GetChild(whatLanguage).GetChild(1).gameObject.SetActive(true);
        prologuePanel.transform.GetChild(whatLanguage).GetChild(2).gameObject.SetActive(true);
        // Chapter pages are indexed from 0 under the first child, so chapter 1 activates child 0.
        prologuePanel.transform.GetChild(whatLanguage).GetChild(0).GetChild(chapter-1).gameObject.SetActive(true);
        prologuePanel.transform.GetChild(0).gameObject.SetActive(true);
        prologuePanel.transform.GetChild(5).gameObject.SetActive(true);

        prologuePanel.transform.GetChild(chapter).gameObject.SetActive(true);
        
    }

    /// <summary>
    /// Moves to the next chapter with no delay. After chapter 4 it resets the counter to 0, hides
    /// panel child 5 and ends the prologue.
    /// </summary>
    public void changePrologue()
    {
        if(currentChapter != 4)
        {
            StartCoroutine(showPrologue(++this.currentChapter, 0f));
        }
        else
        {
            this.currentChapter = 0;
            this.prologuePanel.transform.GetChild(5).gameObject.SetActive(false);
            StartCoroutine(endPrologue());
        }
    }

    /// <summary>
    /// Hides the prologue and shows the title effect, shows the title panel two seconds later, then
    /// starts bundle loading.
    /// </summary>
    IEnumerator endPrologue()
    {
        yield return new WaitForSeconds(1f);

        prologuePanel.SetActive(false);
        titleEffectPanel.SetActive(true);

        yield return new WaitForSeconds(2f);

        titlePanel.SetActive(true);
        
        yield return StartCoroutine(init());
    }

    /// <summary>
    /// Hides every popup variant, then shows the one matching what: service, client, clientForce,
    /// block and upgrade map to children 0 to 4. With pass set, it hides the whole panel and
    /// returns null. An unmatched key returns null and leaves the panel open with nothing shown.
    /// </summary>
    public GameObject showSystemPop(string what,bool pass = false)
    {
        systemPopPanel.SetActive(true);

        foreach(Transform tr in systemPopPanel.transform.GetChild(0))
        {
            tr.gameObject.SetActive(false);
        }

        if(pass)
        {
            systemPopPanel.SetActive(false);
            return null;
        }

        if(what == "service")
        {
            systemPopPanel.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            return systemPopPanel.transform.GetChild(0).GetChild(0).gameObject;
        }
        else if(what == "client")
        {
            systemPopPanel.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            return systemPopPanel.transform.GetChild(0).GetChild(1).gameObject;
        }
        else if(what == "clientForce")
        {
            systemPopPanel.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            return systemPopPanel.transform.GetChild(0).GetChild(2).gameObject;
        }
        else if(what == "block")
        {
            systemPopPanel.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
            return systemPopPanel.transform.GetChild(0).GetChild(3).gameObject;
        }
        else if(what == "upgrade")
        {
            systemPopPanel.transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
            return systemPopPanel.transform.GetChild(0).GetChild(4).gameObject;
        }

        return null;
    }
    


    public IEnumerator sceneInit()
    {
        // Input through the UI camera stays off until the last step of this method.
        UIManager.Instance.transform.GetChild(0).gameObject.GetComponent<UICamera>().enabled = false;

        // On a reload, the loading panel is shown and skills are saved before the scene changes.
        // The bar is updated only on the first load.
        if (onLoad)
        {
            loadingPanel.gameObject.SetActive(true);

            UISkillManager.Instance.SaveData();
        }

        float progress = 0.6f;
        setLoadingProgress(progress);

        AsyncOperation scene = SceneManager.LoadSceneAsync(UserDataManager.Instance.GetStageName());
        while (!scene.isDone)
        {
            if(onLoad ==false)
            {
                setLoadingProgress(progress + scene.progress * 0.1f);
            }

            yield return null;
        }
        yield return scene;
        
        UIManager.Instance.OpenPanel(PANEL_LIST.INGAME_PANEL);

        // One-time setup on the first load. Each step advances the bar by 0.1 and yields briefly
        // so the bar can redraw.
        if (onLoad == false)
        {
            UILabelBundlePanel.Instance.init();
            UserDataManager.Instance.SetBuffSetting();
            dataScr.Instance.initAchieve();
            Singleton<DataManager>.Instance.ReadData("DATA_EFFECT");

            
            progress = 0.7f;
            setLoadingProgress(progress);
            yield return new WaitForSeconds(0.02f);
            
            
            UserDataManager.Instance.LoadEnemyData();
            progress = 0.8f;
            setLoadingProgress(progress);
            yield return new WaitForSeconds(0.02f);
            
            UserDataManager.Instance.SettingSkill();
            progress = 0.9f;
            setLoadingProgress(progress);
            yield return new WaitForSeconds(0.02f);


			Constant.Constant.ChangeFont(UserDataManager.Instance.GetUIIngamePanel().gameObject);

            UserDataManager.Instance.buffSet (false);
        }

        // Rebuilds the stage's enemy prefabs on every load, both the first load and reloads.
        yield return mainManager.Instance.initAssetInstance((int)dataScr.Instance.getUserDataDouble(USER_ROW.STAGE,USER_COLUMN.VALUE,1));

        UserDataManager.Instance.GetUIIngamePanel().InitGameScene();

        UnitManager.Instance.restoreHp();

        if (UserDataManager.Instance.heroGrid != null)
        {
            UserDataManager.Instance.heroGrid.UpdateAllCellData();
        }
        
        UserDataManager.Instance.updateUnitPower(-1);

        progress = 1f;
        setLoadingProgress(progress);
        yield return new WaitForSeconds(0.02f);

        UserDataManager.Instance.GetUIIngamePanel().firstStart();
        // From here on, later calls to this method run as reloads.
        onLoad = true;

        titleEffectPanel.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
		// Resets the logo animation so the next reload starts again from frame 30.
		loadingPanel.transform.GetChild(1).GetComponent<UISprite>().spriteName = "gamelogo_00030";
        frame = 30;
        UISkillManager.Instance.ReStartSkillTime();

        UIManager.Instance.transform.GetChild(0).gameObject.GetComponent<UICamera>().enabled = true;

        if (HBUtility.Instance.IsRebirthSceneInit)
        {
            HBUtility.Instance.PopUpRebirthTip();
        }
    }

    public void getMessage(string message)
    {
        Debug.Log(message);
    }

}
