/*
 * Tests the rebirth, quest, auto-quest and trophy flows by booting the in-game scene with
 * TestScene.InGame and building the UI objects the game code reads (popups, grid rows, the
 * auto-quest offer) with GameScene helpers. Each test then sets user data through dataScr or
 * PlayerPrefs, acts through scene methods or TestScene.Tap, and advances game time with FrameLoop.
 * It asserts on label texts, user data rows, PlayerPrefs keys and BoxCollider states. Most
 * expected numbers are worked out from the FORMULA and QUEST tables at run time rather than
 * written in.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Rebirth, quests and auto-quests, trophies: through the in-game panel, the quest tab's cells,
/// the auto-quest offer and the trophy list, on the shipped data.
/// </summary>
public class ProgressTests : GameTest
{
    /// <summary>
    /// Expression-bodied accessors, so every use reads the singleton again; after FrameLoop.Reset
    /// and a fresh TestScene.InGame the tests see the current instances.
    /// </summary>
    static dataScr Data => MonoSingleton<dataScr>.Instance;
    static UserDataManager User => UserDataManager.Instance;
    static BasicCalculator Calc => BasicCalculator.Instance;

    /// <summary>
    /// Reads column 1 of the FORMULA table at the given row; the tests pass plain row numbers such
    /// as 21 to 25, 43 and 52.
    /// </summary>
    static double Formula(int row) => Data.getGameDataDouble(DATA_TABLE.FORMULA, 1, row);
    /// <summary>
    /// Returns the text of a label found under the in-game scene object by its path.
    /// </summary>
    static string Shown(string path) => TestScene.Label(TestScene.Ingame.gameObject, path).text;
    /// <summary>
    /// Runs one frame at a time until the condition holds or max frames pass, then asserts the
    /// condition, so a timeout fails the test. The condition is evaluated once more after the loop,
    /// so one with side effects, like the gold recorder in the quest test, runs an extra time.
    /// </summary>
    static void Frames(Func<bool> until, int max = 1000)
    {
        for (int i = 0; i < max && !until(); i++)
        {
            FrameLoop.RunFrames(1);
        }
        Assert.True(until());
    }

    // ---- the objects the code names ----

    /// <summary>The rebirth popup (popup child 0, closed) and the boot scene's rebirth tip.</summary>
    static GameObject RebirthPopup(out GameObject tip)
    {
        // The children are built before UIPopUpPlayerRebirth is added, so they already exist when
        // the component is attached; the popup is then closed so a test can see the rebirth button
        // open it.
        GameObject popup = GameScene.Path(TestScene.Ingame.gameObject, "PanelPopUp/#0");
        GameScene.Build(popup, "LabelInfo:UILabel", "LabelPlayerLv:UILabel", "LabelHeroLv:UILabel", "LabelStage:UILabel", "LabelTotal:UILabel", "RebirthEffect:Animator");
        GameScene.Add<UIPopUpPlayerRebirth>(popup);
        popup.SetActive(false);

        // The tip is wired into HBPopUpManager's title, content and button labels and registered
        // as HBUtility's rebirthTipPopUp; ConfirmRebirth treats its becoming active as the end of
        // a rebirth.
        tip = GameScene.Path(HBUtility.Instance.gameObject, "RebirthTip");
        HBPopUpManager tipPopUp = GameScene.Add<HBPopUpManager>(tip);
        tipPopUp.title = TestScene.Label(tip, "Title");
        tipPopUp.content = TestScene.Label(tip, "Content");
        tipPopUp.buttonLabel = TestScene.Label(tip, "Button");
        tip.SetActive(false);
        HBUtility.Instance.rebirthTipPopUp = tipPopUp;
        return popup;
    }

    /// <summary>
    /// Creates count children named name plus an index and adds T to each, e.g. "Cost0", "Cost1"
    /// and "Cost2" for count 3.
    /// </summary>
    static T[] Widgets<T>(GameObject cell, string name, int count) where T : Component
    {
        T[] widgets = new T[count];
        for (int i = 0; i < count; i++)
        {
            widgets[i] = GameScene.Add<T>(GameScene.Path(cell, name + i));
        }
        return widgets;
    }

    /// <summary>A reuse-grid row with the widgets itemCell reads, of the kind set before it wakes.</summary>
    static itemCell Cell(GameObject grid, int index, ITEM_TYPE type)
    {
        GameObject go = GameScene.Path(grid, "Cell" + index);
        // The object is made inactive before itemCell is added, so type is already set, and all
        // widget fields are already filled, when the cell wakes on reactivation below.
        go.SetActive(false);
        itemCell cell = go.AddComponent<itemCell>();
        cell.type = type;
        GameScene.Build(go, "Icon:UISprite,UIButton", "Bar:UISlider", "Desc2/Sprite:UILabel", "Disable0/Label:UILabel", "Disable1/Label:UILabel", "Disable2/Label:UILabel");
        cell.icon = go.transform.FindChild("Icon").GetComponent<UISprite>();
        cell.name = TestScene.Label(go, "Name");
        cell.lv = TestScene.Label(go, "Lv");
        cell.cost = Widgets<UILabel>(go, "Cost", 3);
        // Five description labels; the second one sits under the Bar slider, and the quest test
        // reads the timer text from it.
        cell.desc = new[] { TestScene.Label(go, "Desc0"), TestScene.Label(go, "Bar/Desc1"), TestScene.Label(go, "Desc2"), TestScene.Label(go, "Desc3"), TestScene.Label(go, "Desc4") };
        cell.buttonText = Widgets<UILabel>(go, "ButtonText", 4);
        cell.weapon = Widgets<UISprite>(go, "Weapon", 2);
        cell.enable = Widgets<UISprite>(go, "Enable", 3);
        cell.disable = Widgets<UISprite>(go, "Disable", 3);
        cell.button = Widgets<UIButton>(go, "Button", 4);
        // Each button gets a BoxCollider because the tests judge whether a button is usable by
        // that collider's enabled flag.
        foreach (UIButton button in cell.button)
        {
            GameScene.Add<BoxCollider>(button.gameObject);
        }
        cell.multiObj = GameScene.Path(go, "Multi");
        // Reactivated only once every field is wired.
        go.SetActive(true);
        return cell;
    }

    /// <summary>The quest tab (the bottom menu's PanelTrophy): its grid of quest rows and the auto-quest offer.</summary>
    static itemCell[] QuestPanel(int rows)
    {
        // The quest panel is left inactive here; the tests open it through QuestTab.
        GameObject panel = MonoSingleton<UIBottomMenu>.Instance.getQuestPanel();
        panel.SetActive(false);
        GameObject grid = GameScene.Path(panel, "Scroll/Grid");
        GameScene.Add<UIReuseGrid>(grid);
        itemCell[] cells = new itemCell[rows];
        for (int i = 0; i < rows; i++)
        {
            cells[i] = Cell(grid, i, ITEM_TYPE.QUEST);
        }

        GameObject auto = GameScene.Path(panel, "AutoQuest");
        // The offer object is inactive while HBAutoQuestManager is added and its labels, buttons
        // and QuestInfo labels are set, then made active at the end.
        auto.SetActive(false);
        GameScene.Build(auto, "QuestIcon:UISprite", "RewardIcon:UISprite", "Buy:BoxCollider", "Buy/On", "Buy/Off", "Offer");
        HBAutoQuestManager offer = auto.AddComponent<HBAutoQuestManager>();
        offer.questIcon = auto.transform.FindChild("QuestIcon").GetComponent<UISprite>();
        offer.rewardIcon = auto.transform.FindChild("RewardIcon").GetComponent<UISprite>();
        offer.labelTitle = TestScene.Label(auto, "Title");
        offer.labelQuestName = TestScene.Label(auto, "QuestName");
        offer.labelRewardValue = TestScene.Label(auto, "Cost");
        // Index 0 is the Buy object carrying the BoxCollider the auto-quest test checks; On and
        // Off follow.
        offer.button = new[] { GameScene.Path(auto, "Buy"), GameScene.Path(auto, "Buy/On"), GameScene.Path(auto, "Buy/Off") };
        offer.enableObj = new[] { GameScene.Path(auto, "Offer") };
        offer.diableObj = GameScene.Path(auto, "Info");
        offer.questInfo = new QuestInfo
        {
            totalLv = TestScene.Label(auto, "Info/Lv"),
            unlockQuestNum = TestScene.Label(auto, "Info/Unlocked"),
            totalGold = TestScene.Label(auto, "Info/Gold"),
            totalGarnet = TestScene.Label(auto, "Info/Garnet"),
            totalJewel = TestScene.Label(auto, "Info/Jewel"),
        };
        auto.SetActive(true);
        return cells;
    }

    /// <summary>The quest tab's button in the bottom menu.</summary>
    static void QuestTab()
    {
        // Clicks the bottom menu's trophy button, which the tests use to show the quest tab.
        MonoSingleton<UIPanelBottomButton>.Instance.ClickTrophy();
    }

    /// <summary>A list popup (closed) of rows of one kind under its list component T.</summary>
    static itemCell[] ListPopup<T>(string path, int rows, ITEM_TYPE type) where T : Component
    {
        // Same scheme as the quest panel: a closed popup, a UIReuseGrid with rows of one item
        // type, and the list component T added last, after its rows exist.
        GameObject popup = GameScene.Path(TestScene.Ingame.gameObject, "PanelPopUp/" + path);
        popup.SetActive(false);
        GameObject grid = GameScene.Path(popup, "Scroll/Grid");
        GameScene.Add<UIReuseGrid>(grid);
        itemCell[] cells = new itemCell[rows];
        for (int i = 0; i < rows; i++)
        {
            cells[i] = Cell(grid, i, type);
        }
        GameScene.Add<T>(popup);
        return cells;
    }

    /// <summary>The trophy list (popup child 5): one TROPHY row per trophy group.</summary>
    static itemCell[] TrophyPopup() => ListPopup<UIPopUpTrophyList>("#5", Data.achieveList.Count, ITEM_TYPE.TROPHY);

    // ---- 8. rebirth ----

    /// <summary>The rebirth popup's confirm: the animation, then the reset and the stage scene
    /// loaded again, until the rebirth tip shows.</summary>
    static void ConfirmRebirth(GameObject tip, bool twice = false)
    {
        // Starts a normal or a double rebirth, runs 4.3 s of game time for the animation, then
        // runs frames until the rebirth tip is active.
        if (twice)
        {
            TestScene.Ingame.PlayerRebirthDouble();
        }
        else
        {
            TestScene.Ingame.PlayerRebirth();
        }
        FrameLoop.RunFor(4.3f);
        Frames(() => tip.activeSelf);
    }

    [Fact]
    public void Rebirth_pays_garnets_for_stage_player_and_hero_levels_and_starts_again_from_stage_1()
    {
        TestScene.InGame();
        GameObject popup = RebirthPopup(out GameObject tip);
        // Stage 25 and player level 70; hero user data rows are 1-based, so heroes 1 to 3 get
        // levels 9, 7 and 4.
        Data.setUserData(USER_ROW.STAGE, USER_COLUMN.VALUE, "25");
        Data.setUserData(USER_ROW.LV, USER_COLUMN.VALUE, "70");
        Data.setUserData(USER_ROW.SKILL1, USER_COLUMN.VALUE, "3");
        string[] heroLevels = { "9", "7", "4" };
        for (int i = 0; i < heroLevels.Length; i++)
        {
            Data.setUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, "2", i + 1);
            Data.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE, heroLevels[i], i + 1);
        }
        // Quest 1 levelled and its auto-quest enabled so the reset of both can be checked after
        // the rebirth.
        Calc.QuestLvUp(1, 1);
        Calc.EnableAutoQuest(1);

        TestScene.Ingame.ClickPlayerRebirth();

        // Stage 25: 25 * row 21 * (1 + row 23 * 25 / row 22), rounded; the player level divided
        // by row 24 (REBIRTH_POINT_PLAYER_LV_WEIGHT), the hero levels by row 25 (…_HERO_LV_WEIGHT).
        double stagePart = Math.Round(25 * Formula(21) * (1 + Formula(23) * 25 / Formula(22)));
        // If rows 21 to 25 hold 1, 10, 0.1, 10 and 10, as the double-rebirth test's arithmetic
        // implies, this gives round(25 * 1.25) = 31, 70 / 10 = 7 and 20 / 10 = 2, 40 garnets in
        // all.
        double playerPart = 70 / Formula(24);
        double heroPart = (9 + 7 + 4) / Formula(25);
        Assert.True(popup.activeSelf);
        Assert.Equal("Rebirth: start again from stage 1 and get garnets.", TestScene.Label(popup, "LabelInfo").text);
        // The labels are formatted with "#0", so unrounded parts such as the player and hero parts
        // show as whole numbers.
        Assert.Equal(playerPart.ToString("#0"), TestScene.Label(popup, "LabelPlayerLv").text);
        Assert.Equal(heroPart.ToString("#0"), TestScene.Label(popup, "LabelHeroLv").text);
        Assert.Equal(stagePart.ToString("#0"), TestScene.Label(popup, "LabelStage").text);
        Assert.Equal((stagePart + playerPart + heroPart).ToString("#0"), TestScene.Label(popup, "LabelTotal").text);

        ConfirmRebirth(tip);
        Assert.False(popup.activeSelf);
        // The garnet balance is compared to 5 decimal places because the player and hero parts are
        // unrounded doubles.
        Assert.Equal(stagePart + playerPart + heroPart, User.getGarnet(), 5);
        Assert.Equal("1", Data.getUserData(USER_ROW.PRESTIGE, USER_COLUMN.VALUE));
        Assert.Equal("Rebirth tip", tip.GetComponent<HBPopUpManager>().title.text);
        Assert.Equal("1", Shown("PanelResource/stageUIParent/stageWaveBack/LabelStage"));
        Assert.Equal("-1", Shown("PanelResource/stageUIParent/stageWaveBack/LabelWave"));
        Assert.Equal("0", TestScene.Ingame._goldLabel.text);
        Assert.True(TestScene.Units._isBattleStart);
        // Level 1, no skill, no quest, only the first hero active (at its base level + 1) and
        // the second one for hire.
        Assert.Equal("1", Data.getUserData(USER_ROW.LV, USER_COLUMN.VALUE));
        Assert.Equal("0", Data.getUserData(USER_ROW.SKILL1, USER_COLUMN.VALUE));
        Assert.Equal(0, Calc.GetCurrentQuestLV(1));
        Assert.Equal(0, Calc.GetEnabledAutoQuest(1));
        // Hero 1 goes back to GetHeroAddBasicLvValue(0) + 1; hero 2 becomes hireable (ACTIVE "1",
        // level 0) and hero 3 inactive.
        Assert.Equal((Calc.GetHeroAddBasicLvValue(0) + 1).ToString(), Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, 1));
        Assert.Equal("1", Data.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, 2));
        Assert.Equal("0", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, 2));
        Assert.Equal("0", Data.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, 3));
        // The first rebirth reaches the rebirth trophy's first tier.
        Assert.Equal("1", Data.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE2, (int)TROPHY_LIST.REBIRTH + 1));
        Assert.True(GameScene.Path(TestScene.Ingame.gameObject, "PanelResource/TrophyButton/#1").activeSelf);
    }

    [Fact]
    public void Rebirth_ends_every_running_boost_and_its_rows_in_the_boost_list()
    {
        TestScene.InGame();
        RebirthPopup(out GameObject tip);
        Data.setUserData(USER_ROW.LV, USER_COLUMN.VALUE, "50");
        // Two boosts, the gold boost twice (from two shop items), with the boost list open.
        effectBottom strip = User.effBottom;
        itemCell[] boostRows = ListPopup<UIPopUpEffectList>("PanelEffectList", 4, ITEM_TYPE.EFFECT);
        strip.insert(EFFECT_ITEM.SHOP_ALL_HERO_ATTACK, 600, 0);
        strip.insert(EFFECT_ITEM.SHOP_GOLD, 600, 2);
        strip.insert(EFFECT_ITEM.SHOP_GOLD, 600, 6);
        FrameLoop.RunFrames(1);
        // After one frame for the inserts, itemClick opens the boost list: the strip holds two
        // entries, yet three rows are active in the list, one per insert.
        strip.itemClick();
        Assert.Equal(2, strip.list.Count);
        Assert.Equal(3, Array.FindAll(boostRows, row => row.gameObject.activeSelf).Length);
        // A running gold boost shows as a positive first value in relicOption._EnemyGold.
        Assert.True(Data.relicOption._EnemyGold[0] > 0);

        TestScene.Ingame.ClickPlayerRebirth();
        ConfirmRebirth(tip);

        // No icon on the strip, no row in the list, the shop items for sale again, no bonus.
        Assert.Empty(strip.list);
        // Only the strip's own effectBottom is left, so no boost icon remains beneath it.
        Assert.Single(strip.GetComponentsInChildren<effectBottom>());
        Assert.All(boostRows, row => Assert.False(row.gameObject.activeSelf));
        Assert.False(User.shopBuy[0] || User.shopBuy[2] || User.shopBuy[6]);
        Assert.Equal(0, Data.relicOption._EnemyGold[0]);
    }

    [Fact]
    public void Rebirth_opens_only_from_the_level_in_FORMULA_REBIRTH_MIN_LEVEL()
    {
        TestScene.InGame();
        GameObject popup = RebirthPopup(out _);
        // The minimum level is read through the FORMULA enums and pinned to 50, so a change in the
        // data fails here first.
        double minLevel = Data.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_MIN_LEVEL);
        Assert.Equal(50, minLevel);

        Data.setUserData(USER_ROW.LV, USER_COLUMN.VALUE, (minLevel - 1).ToString());
        TestScene.Ingame.ClickPlayerRebirth();
        // Level 49 does not open the popup; level 50 does, and opening alone leaves the rebirth
        // count PRESTIGE at 0.
        Assert.False(popup.activeSelf);

        Data.setUserData(USER_ROW.LV, USER_COLUMN.VALUE, minLevel.ToString());
        TestScene.Ingame.ClickPlayerRebirth();
        Assert.True(popup.activeSelf);
        Assert.Equal("0", Data.getUserData(USER_ROW.PRESTIGE, USER_COLUMN.VALUE));
    }

    [Fact]
    public void Double_rebirth_spends_its_topaz_and_pays_twice_the_garnets_but_counts_them_once()
    {
        TestScene.InGame();
        RebirthPopup(out GameObject tip);
        User.addJewel(20);
        Data.setUserData(USER_ROW.STAGE, USER_COLUMN.VALUE, "10");
        Data.setUserData(USER_ROW.LV, USER_COLUMN.VALUE, "50");
        TestScene.Ingame.ClickPlayerRebirth();
        // Stage 10: 10 * (1 + 0.1 * 10 / 10) = 11; level 50 / 10 = 5; hero 1 at level 1: 0.1.
        double total = Math.Round(10 * Formula(21) * (1 + Formula(23) * 10 / Formula(22))) + 50 / Formula(24) + 1 / Formula(25);

        // 20 topaz do not cover the cost: the server refuses and no rebirth starts.
        TestScene.Ingame.PlayerRebirthDouble();
        FrameLoop.RunFor(4.3f);
        Assert.Equal(20, User.GetJewel());
        Assert.Equal(0, User.getGarnet());
        Assert.Equal("10", Data.getUserData(USER_ROW.STAGE, USER_COLUMN.VALUE));

        User.addJewel(80);
        ConfirmRebirth(tip, twice: true);
        // Starting from 100 topaz, the cost is FORMULA row 43, and the jewel label shows the same
        // balance.
        Assert.Equal(100 - Formula(43), User.GetJewel());
        Assert.Equal((100 - Formula(43)).ToString(), Shown("PanelResource/SpriteJewel/LabelJewel"));

        Assert.Equal(2 * total, User.getGarnet(), 5);
        // The double pays twice the garnets, but TOTAL_REBIRTH_POINT grows by the single total
        // only.
        Assert.Equal(total, Data.getUserDataDouble(USER_ROW.TOTAL_REBIRTH_POINT, USER_COLUMN.VALUE), 5);
        Assert.Equal("1", Data.getUserData(USER_ROW.PRESTIGE, USER_COLUMN.VALUE));
    }

    // ---- 9. quests and auto-quests ----

    [Fact]
    public void Quest_1_opens_with_hero_1_levels_up_runs_its_timer_and_pays_its_own_gold_reward()
    {
        TestScene.InGame();
        itemCell[] cells = QuestPanel(3);
        User.SetGold(100);
        QuestTab();

        // Only hero 1 is hired: one row, quest 1, locked, its unlock price on the button.
        itemCell quest = cells[0];
        Assert.False(cells[1].gameObject.activeSelf);
        Assert.Equal("Patrol", quest.name.text);
        Assert.Equal("Lv. 0", quest.lv.text);
        Assert.Equal("Unlock", quest.buttonText[0].text);
        double price = Calc.GetQuestIncreaseValue(1, 0);
        Assert.Equal(Constant.Constant.GetTextUnit(price), quest.cost[0].text);

        TestScene.Tap(quest.button[0]);
        Assert.Equal("Lv. 1", quest.lv.text);
        Assert.Equal(100 - price, User.GetGold(), 5);
        // PlayerPrefs quest keys use a 0-based index, so quest 1 is stored under "QuestLV_0".
        Assert.Equal(1, PlayerPrefs.GetInt("QuestLV_0"));
        // Hero 1 is at level 1, so the quest cannot go past it.
        Assert.Equal("MaxLv", quest.buttonText[0].text);
        Assert.False(quest.button[0].GetComponent<BoxCollider>().enabled);

        // TAP starts the timer; a gold quest pays its reward for its level (QUEST row 1:
        // INCREASE_VALUE times hero 1's cost at level 0), not the stage's kill reward.
        Assert.Equal("TAP", quest.buttonText[3].text);
        // Button 3 is the TAP button; after 2 s the timer reads 3 s left, so this cycle lasts 5 s,
        // as the later "00:00:05" confirms.
        TestScene.Tap(quest.button[3]);
        Assert.True(Calc.GetIsStartQuest(1));
        FrameLoop.RunFor(2f);
        Assert.Equal("00:00:03", quest.desc[1].text);
        double reward = Data.getGameDataDouble(DATA_TABLE.QUEST, 6, 1) * Calc.GetHeroCost(1, 0);
        // The quest reward must differ from the stage's kill reward, or the gold check below could
        // not tell the two apart.
        Assert.NotEqual(User.getRewardGold(), reward);
        double before = 0;
        // Records the gold on each frame while the quest runs; the first frame after it stops ends
        // the wait, so before is the balance just ahead of the payout.
        Frames(() =>
        {
            if (Calc.GetIsStartQuest(1))
            {
                before = User.GetGold();
                return false;
            }
            return true;
        });
        Assert.Equal(before + reward, User.GetGold(), 5);
        Assert.Equal(Constant.Constant.GetTextUnit(User.GetGold(), false), TestScene.Ingame._goldLabel.text);
        // Without auto-quest it waits for the next TAP with a full timer.
        FrameLoop.RunFor(1f);
        Assert.False(Calc.GetIsStartQuest(1));
        Assert.True(quest.buttonText[3].gameObject.activeSelf);
        Assert.Equal("00:00:05", quest.desc[1].text);
    }

    [Fact]
    public void Auto_quest_is_refused_without_the_gold_then_bought_restarts_its_quest_and_survives_a_restart()
    {
        TestScene.InGame();
        itemCell quest = QuestPanel(1)[0];
        // Gold exactly covers the unlock price, so it is 0 after the tap; the offer then shows
        // quest 1's auto-quest price.
        User.SetGold(Calc.GetQuestIncreaseValue(1, 0));
        QuestTab();
        TestScene.Tap(quest.button[0]);
        // Quest 1 unlocked: the offer is its auto-quest, for the QUEST row's price.
        HBAutoQuestManager offer = MonoSingleton<HBAutoQuestManager>.Instance;
        double price = Calc.GetAutoQuestCost(1);
        Assert.Equal("Patrol", offer.labelQuestName.text);
        Assert.Equal(Constant.Constant.GetTextUnit(price, false), offer.labelRewardValue.text);

        // Too little gold: the buy button is off and a purchase spends nothing.
        User.SetGold(price - 1);
        Assert.False(offer.button[0].GetComponent<BoxCollider>().enabled);
        offer.PurchaseAutoQuest();
        Assert.Equal(0, Calc.GetEnabledAutoQuest(1));
        // Compared to 2 decimal places because the price is a double and may carry a fraction.
        Assert.Equal(price - 1, User.GetGold(), 2);

        User.SetGold(price + 10);
        Assert.True(offer.button[0].GetComponent<BoxCollider>().enabled);
        offer.PurchaseAutoQuest();
        Assert.Equal(10, User.GetGold(), 2);
        // The auto-quest flag is stored under a 0-based PlayerPrefs key, like the quest level.
        Assert.Equal(1, PlayerPrefs.GetInt("EnabledAutoQuest_0"));
        // Quest 2 is not open, so the offer gives way to the quest totals.
        Assert.True(offer.diableObj.activeSelf);

        // It starts by itself and starts again after each payout.
        FrameLoop.RunFrames(2);
        Assert.True(Calc.GetIsStartQuest(1));
        // Runs past one full cycle (QUEST column 4, row 1) plus 0.5 s, so a payout has happened
        // and the quest must have started again by itself.
        FrameLoop.RunFor(Data.getGameDataFloat(DATA_TABLE.QUEST, 4, 1) + 0.5f);
        Assert.True(Calc.GetIsStartQuest(1));

        // Sends the quit event and resets the frame loop before booting again, which acts as a
        // restart; level, auto-quest and running state must come back from storage.
        FrameLoop.SendApplicationQuit();
        FrameLoop.Reset();
        TestScene.InGame();
        Assert.Equal(1, Calc.GetCurrentQuestLV(1));
        Assert.Equal(1, Calc.GetEnabledAutoQuest(1));
        Assert.True(Calc.GetIsStartQuest(1));
    }

    [Fact]
    public void A_new_hero_opens_its_quest_in_the_quest_tab()
    {
        TestScene.InGame();
        itemCell[] cells = QuestPanel(3);
        QuestTab();
        Assert.False(cells[1].gameObject.activeSelf);
        // Called a second time before the hire, so the call after setting hero 2's level is the
        // one that opens the tab again.
        QuestTab();

        // Hero 2 hired: the tab shows quest 2 when opened again.
        Data.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE, "1", 2);
        QuestTab();
        Assert.True(cells[1].gameObject.activeSelf);
        Assert.Equal("Hunt", cells[1].name.text);
        Assert.False(cells[2].gameObject.activeSelf);
    }

    [Fact]
    public void Saved_quest_timers_resume_at_start_except_the_topaz_quest_whose_cycle_follows_its_level()
    {
        // Quest 11 (garnets) was left with 3 s to go; quest 12 (topaz) at level 359 too, but its
        // cycle is rebuilt from its level: 3600 - 359 * FORMULA row 52 (10) = 10 s.
        PlayerPrefs.SetInt("QuestLV_10", 1);
        // The saved remaining time is a string under the 0-based key, so "ProgressTimeQuest_10"
        // belongs to quest 11.
        PlayerPrefs.SetString("ProgressTimeQuest_10", "3");
        PlayerPrefs.SetInt("QuestLV_11", 359);
        PlayerPrefs.SetString("ProgressTimeQuest_11", "3");
        PlayerPrefs.Save();
        TestScene.InGame();
        Assert.True(Calc.GetIsStartQuest(11));
        Assert.True(Calc.GetIsStartQuest(12));

        // After 3 s quest 11 has paid its QUEST column 6 garnets, while quest 12's 10 s cycle has
        // not yet paid any topaz.
        FrameLoop.RunFor(3f);
        Assert.Equal(Data.getGameDataDouble(DATA_TABLE.QUEST, 6, 11), User.getGarnet());
        Assert.Equal(0, User.GetJewel());
        // At 10 s in total quest 12 pays, and its next cycle is again 3600 - 359 * row 52.
        FrameLoop.RunFor(7f);
        Assert.Equal(Data.getGameDataDouble(DATA_TABLE.QUEST, 6, 12), User.GetJewel());
        Assert.Equal(3600 - 359 * Formula(52), Calc.GetCurrentProgressTime(12), 5);
        // A level-up takes row 52 seconds off the cycle that is running.
        Calc.QuestStartAndStop(12, true);
        Calc.QuestLvUp(12, 1);
        Assert.Equal(3600 - 360 * Formula(52), Calc.GetCurrentProgressTime(12), 5);
    }

    // ---- 10. trophies ----

    [Fact]
    public void Trophy_tier_passed_by_taps_shows_the_notice_and_its_topaz_is_claimed_once()
    {
        TestScene.InGame();
        itemCell[] cells = TrophyPopup();
        GameObject notice = GameScene.Path(TestScene.Ingame.gameObject, "PanelResource/TrophyButton/#1");
        notice.SetActive(false);
        // VALUE3 of the tap trophy's row holds the tap count; 99 means one more tap reaches tier
        // I's goal of 100.
        Data.setUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, "99", (int)TROPHY_LIST.TAP_COUNT + 1);

        TestScene.Units.ClickUserTap();
        Assert.True(notice.activeSelf);

        TestScene.Ingame.ClickTrophyList();
        Assert.False(notice.activeSelf);
        itemCell tapper = cells[(int)TROPHY_LIST.TAP_COUNT];
        Assert.Equal("Tapper I", tapper.name.text);
        Assert.Equal("(100/100)", tapper.lv.text);
        Assert.Equal("5", tapper.cost[0].text);
        Assert.True(tapper.button[0].GetComponent<BoxCollider>().enabled);

        TestScene.Tap(tapper.button[0]);
        Assert.Equal(5, User.GetJewel());
        Assert.Equal("5", Shown("PanelResource/SpriteJewel/LabelJewel"));
        // The row moves on to the next tier, not yet reached; a second tap pays nothing.
        Assert.Equal("Tapper II", tapper.name.text);
        Assert.Equal("(100/500)", tapper.lv.text);
        Assert.Equal("Tap 500 times", tapper.desc[0].text);
        Assert.False(tapper.button[0].GetComponent<BoxCollider>().enabled);
        TestScene.Tap(tapper.button[0]);
        Assert.Equal(5, User.GetJewel());
        // VALUE holds the number of claimed tiers; after a claim the row moves to the next tier,
        // which is not reached, so its button is off and a second tap pays nothing.
        Assert.Equal("1", Data.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, (int)TROPHY_LIST.TAP_COUNT + 1));
    }

    [Fact]
    public void A_claimed_trophy_counts_toward_the_collector_trophy_and_claiming_that_one_does_not()
    {
        TestScene.InGame();
        itemCell[] cells = TrophyPopup();
        // A count of 100 reaches the gold trophy's first tier; the collector trophy has nothing to
        // claim until that tier is claimed.
        User.CheckTrophyCount(TROPHY_LIST.GOLD, 100);
        TestScene.Ingame.ClickTrophyList();
        itemCell collector = cells[(int)TROPHY_LIST.ACHIEVEMENT];
        Assert.False(collector.button[0].GetComponent<BoxCollider>().enabled);

        TestScene.Tap(cells[(int)TROPHY_LIST.GOLD].button[0]);
        Assert.Equal("(1/1)", collector.lv.text);
        Assert.True(collector.button[0].GetComponent<BoxCollider>().enabled);

        // Claiming the collector pays another 5, but its VALUE3 stays 1, so its own claim does not
        // count, and its next goal is 3.
        TestScene.Tap(collector.button[0]);
        Assert.Equal(5 + 5, User.GetJewel());
        Assert.Equal("1", Data.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.ACHIEVEMENT + 1));
        Assert.Equal("(1/3)", collector.lv.text);
    }

    [Fact]
    public void Trophy_tiers_passed_at_once_are_claimed_in_turn_until_all_are_done()
    {
        TestScene.InGame();
        itemCell[] cells = TrophyPopup();
        // A count of 100 passes all nine rebirth tiers at once; each tap claims the next tier, and
        // the cost label always shows that tier's reward.
        User.CheckTrophyCount(TROPHY_LIST.REBIRTH, 100);
        TestScene.Ingame.ClickTrophyList();

        itemCell reborn = cells[(int)TROPHY_LIST.REBIRTH];
        double paid = 0;
        foreach (AchieveOption tier in Data.achieveList[(int)TROPHY_LIST.REBIRTH].options)
        {
            Assert.Equal(tier._rwdValue.ToString(), reborn.cost[0].text);
            TestScene.Tap(reborn.button[0]);
            paid += tier._rwdValue;
        }
        Assert.Equal(paid, User.GetJewel());
        // All nine claimed: the button is gone and the row shows the trophy done.
        Assert.False(reborn.button[0].gameObject.activeSelf);
        Assert.True(reborn.multiObj.activeSelf);
        Assert.Equal("9", Data.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, (int)TROPHY_LIST.REBIRTH + 1));
    }

    [Fact]
    public void Gold_trophy_keeps_the_tier_of_its_biggest_gain_after_a_smaller_one()
    {
        TestScene.InGame();
        itemCell[] cells = TrophyPopup();
        int row = (int)TROPHY_LIST.GOLD + 1;
        // 1,000 gold at once (tier II), then a gain of 150 (tier I only).
        User.addGold(1000, true, 0);
        User.addGold(150, true, 0);
        Assert.Equal("1000", Data.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, row));
        Assert.Equal("2", Data.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE2, row));

        TestScene.Ingame.ClickTrophyList();
        itemCell rich = cells[(int)TROPHY_LIST.GOLD];
        TestScene.Tap(rich.button[0]);
        Assert.Equal("(1.00A/1.00A)", rich.lv.text);
        Assert.True(rich.button[0].GetComponent<BoxCollider>().enabled);
    }
}
