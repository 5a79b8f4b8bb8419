using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The player panel (level-up and skills), the skill buttons and the gold paid for time away.
/// </summary>
public class PlayerTests : GameTest
{
    static dataScr Data { get { return MonoSingleton<dataScr>.Instance; } }
    static UserDataManager User { get { return UserDataManager.Instance; } }
    static double Gold { get { return User.GetGold(); } }
    static int Level { get { return int.Parse(Data.getUserData(USER_ROW.LV, USER_COLUMN.VALUE)); } }

    // The shipped formulas (FORMULA rows 1-2, 5-6, 7): tap damage 5·L·1.05^L, level cost
    // 5·L·1.07^L, skill step cost 1.1^L·GOLD_UNLOCK·L.
    static double TapDamage(int level) { return 5 * level * Math.Pow(1.05, level); }
    static double LevelCost(int level) { return 5 * level * Math.Pow(1.07, level); }
    static double SkillStepCost(int level, double unlock) { return Math.Pow(1.1, level) * unlock * level; }

    static double LevelCosts(int from, int count)
    {
        double sum = 0;
        for (int i = 0; i < count; i++) sum += LevelCost(from + i);
        return sum;
    }

    // The save keeps gold to 7 significant digits (dataScr.setUserDataDouble writes "G7").
    static void AssertGold(double expected)
    {
        Assert.Equal(expected, Gold, Math.Abs(expected) * 1e-6);
    }

    static GameObject Bottom(string path)
    {
        return TestScene.UIRoot.transform.FindChild("IngamePanel/PanelBottom/" + path).gameObject;
    }

    static GameObject SkillButton(int skill)
    {
        return Bottom("PanelSkill_State/PanelSkillBundle").transform.GetChild(skill).gameObject;
    }

    static bool Open(GameObject button)
    {
        return button.activeInHierarchy && button.GetComponent<BoxCollider>().enabled;
    }

    /// <summary>
    /// The in-game scene with the player panel's grid as the scene holds it: six itemCell rows of
    /// type PLAYER (the player, then the five skills) with their Inspector widgets, the +10/+100
    /// buttons on the bulk panel (multiObj), and the bottom panels closed.
    /// </summary>
    static itemCell[] PlayerPanel()
    {
        PastTheTutorial();
        TestScene.InGame();
        foreach (string panel in new[] { "PanelPlayerUpGrade", "PanelHeroUpGrade", "PanelRelic", "PanelJewel", "PanelTrophy", "PanelItem" })
        {
            Bottom(panel).SetActive(false);
        }
        GameObject grid = GameScene.Path(Bottom("PanelPlayerUpGrade"), "ScrollView/Grid");
        GameScene.Add<UIReuseGrid>(grid);
        itemCell[] cells = new itemCell[6];
        for (int i = 0; i < cells.Length; i++)
        {
            GameObject row = GameScene.Path(grid, "Cell" + i);
            itemCell cell = cells[i] = GameScene.Add<itemCell>(row);
            cell.type = ITEM_TYPE.PLAYER;
            cell.icon = GameScene.Add<UISprite>(GameScene.Path(row, "Icon"));
            GameScene.Add<UIButton>(cell.icon.gameObject);
            cell.name = TestScene.Label(row, "Name");
            cell.lv = TestScene.Label(row, "Lv");
            cell.desc = new UILabel[5];
            for (int d = 0; d < 5; d++) cell.desc[d] = TestScene.Label(row, "Desc" + d);
            cell.multiObj = GameScene.Path(row, "Multi");
            TestScene.Label(cell.multiObj, "#5");
            cell.cost = new UILabel[3];
            cell.buttonText = new UILabel[3];
            cell.enable = new UISprite[3];
            cell.disable = new UISprite[3];
            cell.button = new UIButton[4];
            for (int b = 0; b < 4; b++)
            {
                // +1 and the info button (3) sit on the row, +10 and +100 on the bulk panel.
                GameObject button = GameScene.Path(b == 1 || b == 2 ? cell.multiObj : row, "Button" + b);
                cell.button[b] = GameScene.Add<UIButton>(button);
                GameScene.Add<BoxCollider>(button);
                if (b == 3) continue;
                cell.cost[b] = TestScene.Label(button, "Cost");
                cell.buttonText[b] = TestScene.Label(button, "Text");
                cell.enable[b] = GameScene.Add<UISprite>(GameScene.Path(button, "Enable"));
                cell.disable[b] = GameScene.Add<UISprite>(GameScene.Path(button, "Disable"));
            }
        }
        return cells;
    }

    /// <summary>
    /// A player past the tutorial: its steps open on gold and level thresholds and close the
    /// bottom panels and popups (UITutorialSystem.SetTutorialNum), each once, marked by its
    /// "chapN" key.
    /// </summary>
    static void PastTheTutorial()
    {
        for (int chapter = 2; chapter <= 10; chapter++) PlayerPrefs.SetInt("chap" + chapter, 1);
    }

    /// <summary>The player tab at the bottom (UIPanelBottomButton.ClickPlayer).</summary>
    static void OpenPlayerPanel()
    {
        Bottom("PanelBottomButton").GetComponent<UIPanelBottomButton>().ClickPlayer();
    }

    /// <summary>The player panel open with that much gold.</summary>
    static itemCell[] PlayerPanelWithGold(double gold)
    {
        itemCell[] cells = PlayerPanel();
        User.SetGold(gold);
        OpenPlayerPanel();
        return cells;
    }

    // ---- 4. player level-up ----

    [Fact]
    public void Player_level_up_by_1_10_and_100_spends_the_price_shown_and_raises_the_level_and_tap_damage()
    {
        itemCell player = PlayerPanelWithGold(1000)[0];
        Assert.Equal("5", player.cost[0].text);
        Assert.StartsWith("Lv.1/1000", player.lv.text);

        TestScene.Tap(player.button[0]);

        AssertGold(1000 - LevelCost(1));
        Assert.Equal(2, Level);
        Assert.StartsWith("Lv.2/1000", player.lv.text);
        Assert.Equal(TapDamage(2), TestScene.Player._tapDamage, 6);
        Assert.Equal("11", player.desc[0].text);

        // Four more taps (five within the tap window) open the +10/+100 panel.
        for (int i = 0; i < 4; i++) TestScene.Tap(player.button[0]);
        Assert.Equal(6, Level);
        Assert.True(player.multiObj.activeSelf);
        User.SetGold(10000);
        Assert.Equal(Constant.Constant.GetTextUnit(LevelCosts(6, 10)), player.cost[1].text);

        TestScene.Tap(player.button[1]);

        AssertGold(10000 - Math.Round(LevelCosts(6, 10)));
        Assert.Equal(16, Level);
        Assert.Equal(TapDamage(16), TestScene.Player._tapDamage, 6);

        User.SetGold(1e8);
        Assert.Equal(Constant.Constant.GetTextUnit(LevelCosts(16, 100)), player.cost[2].text);

        TestScene.Tap(player.button[2]);

        AssertGold(1e8 - Math.Round(LevelCosts(16, 100)));
        Assert.Equal(116, Level);
        Assert.StartsWith("Lv.116/1000", player.lv.text);
        Assert.Equal(TapDamage(116), TestScene.Player._tapDamage, 6);
        Assert.Equal(Constant.Constant.GetTextUnit(TapDamage(116)), player.desc[0].text);
    }

    [Fact]
    public void Player_level_up_buttons_close_when_the_gold_does_not_cover_the_price_and_a_tap_then_changes_nothing()
    {
        itemCell player = PlayerPanelWithGold(1000)[0];
        for (int i = 0; i < 5; i++) TestScene.Tap(player.button[0]);
        double gold = Gold;

        // +10 from level 6 costs the levels 6-15 together, more than the gold left.
        Assert.True(gold < LevelCosts(6, 10) && gold > LevelCost(6));
        Assert.False(player.button[1].GetComponent<BoxCollider>().enabled);
        Assert.True(player.disable[1].gameObject.activeSelf);
        Assert.False(player.button[2].GetComponent<BoxCollider>().enabled);
        TestScene.Tap(player.button[1]);
        TestScene.Tap(player.button[2]);
        Assert.Equal(6, Level);
        Assert.Equal(gold, Gold);

        User.SetGold(Math.Floor(LevelCost(6)));
        Assert.False(player.button[0].GetComponent<BoxCollider>().enabled);
        Assert.True(player.disable[0].gameObject.activeSelf);
        Assert.False(player.enable[0].gameObject.activeSelf);
        TestScene.Tap(player.button[0]);
        Assert.Equal(6, Level);
        Assert.Equal(Math.Floor(LevelCost(6)), Gold);
        Assert.Equal(TapDamage(6), TestScene.Player._tapDamage, 6);
    }

    [Fact]
    public void Player_level_up_prices_are_the_level_costs_divided_once_by_the_level_gold_bonus()
    {
        itemCell player = PlayerPanel()[0];
        // No shipped relic, hero skill or item gives the player's level-gold bonus (relic option
        // 3018 and hero skill 5014 are for heroes), so the relic total is set where
        // RelicOption.SetState puts it: 2500 (hundredths of a percent) divides the costs by 1.25.
        Data.relicOption._LvGold[0] = 2500;
        User.updateUnitPower(-1);
        User.SetGold(1000);
        OpenPlayerPanel();

        double spent = 0;
        for (int level = 1; level <= 5; level++)
        {
            TestScene.Tap(player.button[0]);
            spent += LevelCost(level) / 1.25;
        }
        AssertGold(1000 - spent);

        User.SetGold(10000);
        TestScene.Tap(player.button[1]);
        AssertGold(10000 - Math.Round(LevelCosts(6, 10) / 1.25));
        Assert.Equal(16, Level);

        // The +100 price is the sum of the 100 levels' costs divided once (itemCell:1152 keeps
        // the +10 price apart from that sum).
        User.SetGold(5e7);
        Assert.Equal(Constant.Constant.GetTextUnit(LevelCosts(16, 100) / 1.25), player.cost[2].text);
        TestScene.Tap(player.button[2]);
        AssertGold(5e7 - Math.Round(LevelCosts(16, 100) / 1.25));
        Assert.Equal(116, Level);
    }

    [Fact]
    public void Player_bulk_panel_opens_on_the_fifth_tap_within_3_seconds_of_each_other_and_closes_after_3_idle_seconds()
    {
        itemCell player = PlayerPanelWithGold(10000)[0];
        for (int i = 0; i < 4; i++)
        {
            TestScene.Tap(player.button[0]);
            FrameLoop.RunFor(2);
        }
        Assert.False(player.multiObj.activeSelf);

        TestScene.Tap(player.button[0]);
        Assert.True(player.multiObj.activeSelf);
        Assert.Equal("+10", player.buttonText[1].text);
        Assert.Equal("+100", player.buttonText[2].text);

        FrameLoop.RunFor(3.1f);
        Assert.False(player.multiObj.activeSelf);
        // The tap count starts again.
        TestScene.Tap(player.button[0]);
        Assert.False(player.multiObj.activeSelf);
        Assert.Equal(7, Level);
    }

    [Fact]
    public void Player_level_stops_at_the_cap_of_1000_and_the_bulk_buttons_close_when_they_would_pass_it()
    {
        itemCell player = PlayerPanelWithGold(1e40)[0];
        for (int i = 0; i < 5; i++) TestScene.Tap(player.button[0]);
        for (int i = 0; i < 9; i++) TestScene.Tap(player.button[2]);
        for (int i = 0; i < 9; i++) TestScene.Tap(player.button[1]);
        Assert.Equal(996, Level);
        Assert.Equal("MaxLv", player.buttonText[1].text);
        Assert.False(player.button[1].GetComponent<BoxCollider>().enabled);
        Assert.Equal("MaxLv", player.buttonText[2].text);
        Assert.False(player.button[2].GetComponent<BoxCollider>().enabled);

        for (int i = 0; i < 4; i++) TestScene.Tap(player.button[0]);
        Assert.Equal(1000, Level);
        Assert.StartsWith("Lv.1000/1000", player.lv.text);
        Assert.Equal("MaxLv", player.buttonText[0].text);
        Assert.False(player.button[0].GetComponent<BoxCollider>().enabled);
        Assert.False(player.multiObj.activeSelf);
        double gold = Gold;
        TestScene.Tap(player.button[0]);
        Assert.Equal(1000, Level);
        Assert.Equal(gold, Gold);
    }

    // ---- 5. player skills ----

    /// <summary>A relic bought, as UIPopUpRelicList.ClickBuyRelic records it.</summary>
    internal static void OwnRelic(int seq)
    {
        Data.setUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, "2", seq);
        Data.setUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, "1", seq);
        User.SetRelicBuff(seq);
        User.updateUnitPower(0, true);
    }

    static UILabel TapDpsLabel()
    {
        return Bottom("PanelSkill_State/PanelState").transform.GetChild(0).GetComponent<UILabel>();
    }

    [Fact]
    public void Skill_unlocked_on_the_player_panel_shows_its_button_and_its_use_buffs_tap_damage_for_its_hold_time()
    {
        // Power Up: the third skill, row 3 of the grid; GOLD_UNLOCK 50000, +50% tap damage for 30 s.
        itemCell powerUp = PlayerPanelWithGold(60000)[3];
        GameObject button = SkillButton(2);
        Assert.Equal("50.00A", powerUp.cost[0].text);
        Assert.Equal("Unlock", powerUp.buttonText[0].text);
        Assert.False(button.activeSelf);

        TestScene.Tap(powerUp.button[0]);

        AssertGold(10000);
        Assert.Equal("1", Data.getUserData(USER_ROW.SKILL3, USER_COLUMN.VALUE));
        Assert.Equal("Lv.1", powerUp.lv.text);
        Assert.Equal("55.00A", powerUp.cost[0].text);
        Assert.True(button.activeSelf);
        Assert.Equal("5", TapDpsLabel().text);

        TestScene.Tap(button.GetComponent<UIButton>());

        UILabel timer = button.transform.GetChild(2).GetComponent<UILabel>();
        Assert.False(Open(button));
        Assert.True(timer.gameObject.activeSelf);
        Assert.Equal("00:30", timer.text);
        Assert.Equal(1f, button.transform.GetChild(1).GetComponent<UISprite>().fillAmount);
        Assert.True(TestScene.Player._isSkill3);
        Assert.Equal(Constant.Constant.GetTextUnit(TapDamage(1) * 1.5), TapDpsLabel().text);

        FrameLoop.RunFor(29.5f);
        Assert.True(TestScene.Player._isSkill3);
        Assert.False(Open(button));

        FrameLoop.RunFor(1);
        Assert.False(TestScene.Player._isSkill3);
        Assert.Equal("5", TapDpsLabel().text);
    }

    [Fact]
    public void Critical_eye_adds_its_crit_points_to_taps_on_every_cast()
    {
        // Critical Eye: the fourth skill, row 4 of the grid; GOLD_UNLOCK 500000, +10 points for 30 s.
        itemCell criticalEye = PlayerPanelWithGold(500000)[4];
        TestScene.Tap(criticalEye.button[0]);
        UIButton button = SkillButton(3).GetComponent<UIButton>();

        // The first use after the start has no cooldown (see below), so it casts again after the hold.
        TestScene.Tap(button);
        Assert.Equal(10, TestScene.Player.skill4Per);
        FrameLoop.RunFor(31);
        Assert.False(TestScene.Player._isSkill4);
        TestScene.Tap(button);

        Assert.True(TestScene.Player._isSkill4);
        Assert.Equal(10, TestScene.Player.skill4Per);
    }

    [Fact]
    public void War_cry_adds_its_value_to_a_heros_hit_once_even_when_the_hero_levels_up_during_it()
    {
        // War Cry: the fifth skill, row 5 of the grid; GOLD_UNLOCK 5000000, VALUE 5000 = +50% hero attack.
        itemCell warCry = PlayerPanelWithGold(5000100)[5];
        UIReuseGrid heroes = HeroScene.Grid("PanelHeroUpGrade", ITEM_TYPE.HERO);
        TestScene.Tap(warCry.button[0]);
        TestScene.Tap(SkillButton(4).GetComponent<UIButton>());

        // The Knight levels up on the hero panel while it lasts.
        MonoSingleton<UIPanelBottomButton>.Instance.ClickHero();
        TestScene.Tap(HeroScene.Row(heroes, 0).button[0]);
        Assert.Equal("2", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, 1));
        UnitAttribute knight = BattleTests.Hero()._attribute;
        UnitBase enemy = BattleTests.Enemy();
        enemy._attribute._hp = 1000;
        BattleTests.RunUntil(() => enemy._attribute._hp < 1000, 5f);

        // Lv.2 attacks 4 * 2 * 1.05^2 = 8.82, and 50% more (times its crit power on a critical hit).
        double attack = 8.82 * 1.5;
        Assert.Contains(Math.Round(1000 - enemy._attribute._hp, 6), new[] { Math.Round(attack, 6), Math.Round(attack * knight._nowCriticalPower, 6) });
    }

    [Fact]
    public void Shadow_clone_cast_strikes_an_enemy_with_the_tap_damage_raised_by_the_skill_value()
    {
        // Shadow Clone: the second skill, row 2 of the grid; GOLD_UNLOCK 5000, VALUE 5000 = +50%.
        itemCell clone = PlayerPanelWithGold(5000)[2];
        TestScene.Tap(clone.button[0]);
        UnitBase enemy = BattleTests.Enemy();
        enemy._attribute._hp = 1000;

        TestScene.Tap(SkillButton(1).GetComponent<UIButton>());
        BattleTests.RunUntil(() => enemy._attribute._hp < 1000, 1f);

        Assert.Equal(1000 - TapDamage(1) * 1.5, enemy._attribute._hp, 6);
    }

    [Fact]
    public void Skill_button_stays_closed_for_the_cool_time_after_the_hold_then_opens_again()
    {
        itemCell strike = PlayerPanelWithGold(500)[1];
        TestScene.Tap(strike.button[0]);
        GameObject button = SkillButton(0);
        UILabel timer = button.transform.GetChild(2).GetComponent<UILabel>();

        // The start (mainManager.sceneInit) marks every cooldown -1 through
        // UISkillManager.ReStartSkillTime(false), so the first use after it has no cooldown;
        // Heavy Strike holds 1 s.
        TestScene.Tap(button.GetComponent<UIButton>());
        FrameLoop.RunFor(1.2f);
        Assert.True(Open(button));

        // From the next use on, COOL_TIME (60 s) follows the hold.
        TestScene.Tap(button.GetComponent<UIButton>());
        FrameLoop.RunFor(1.2f);
        Assert.False(Open(button));
        Assert.Equal("01:00", timer.text);
        Assert.Equal(Color.white, timer.color);

        FrameLoop.RunFor(58);
        Assert.False(Open(button));
        Assert.True(button.transform.GetChild(1).GetComponent<UISprite>().fillAmount < 0.05f);

        FrameLoop.RunFor(2);
        Assert.True(Open(button));
        Assert.False(timer.gameObject.activeSelf);
        Assert.Equal(0f, button.transform.GetChild(1).GetComponent<UISprite>().fillAmount);
    }

    [Fact]
    public void Skill_cooldown_counts_the_time_the_game_was_away()
    {
        itemCell strike = PlayerPanelWithGold(500)[1];
        TestScene.Tap(strike.button[0]);
        GameObject button = SkillButton(0);
        // The first use after the start is free (see above); the second starts the 60 s cooldown.
        TestScene.Tap(button.GetComponent<UIButton>());
        FrameLoop.RunFor(1.2f);
        TestScene.Tap(button.GetComponent<UIButton>());
        FrameLoop.RunFor(11.2f);

        // About 50 s left; 30 s away leave about 20.
        AwayFor(TimeSpan.FromSeconds(30));
        FrameLoop.RunFor(17);
        Assert.False(Open(button));

        // About 3 s left; 10 s away end it.
        AwayFor(TimeSpan.FromSeconds(10));
        FrameLoop.RunFor(0.2f);
        Assert.True(Open(button));
    }

    [Fact]
    public void Skill_button_is_hidden_while_the_skill_is_locked_and_ignores_taps_outside_battle()
    {
        itemCell strike = PlayerPanelWithGold(500)[1];
        GameObject button = SkillButton(0);
        Assert.False(button.activeSelf);
        TestScene.Tap(strike.button[0]);
        Assert.True(button.activeSelf);

        // UnitManager closes the skills when a battle stops (restart, defeat).
        MonoSingleton<UISkillManager>.Instance.DisableSkillButton();
        TestScene.Tap(button.GetComponent<UIButton>());
        Assert.True(Open(button));
        Assert.False(button.transform.GetChild(2).gameObject.activeSelf);

        MonoSingleton<UISkillManager>.Instance.EnableSkillButton();
        TestScene.Tap(button.GetComponent<UIButton>());
        Assert.False(Open(button));
    }

    [Fact]
    public void Skill_level_up_prices_take_each_step_at_its_own_level_and_the_relic_skill_discount()
    {
        // Sage Stone (relic 12) lowers skill costs by 300 hundredths of a percent: / 1.03.
        itemCell strike = PlayerPanel()[1];
        OwnRelic(12);
        User.SetGold(10000);
        OpenPlayerPanel();
        TestScene.Tap(strike.button[0]);
        AssertGold(10000 - 500);

        // +1 at level L: round(1.1^L · 500 · L) / 1.03, rounded (itemCell:640).
        double spent = 500;
        for (int level = 1; level <= 4; level++)
        {
            Assert.Equal(Constant.Constant.GetTextUnit(Math.Round(Math.Round(SkillStepCost(level, 500)) / 1.03)), strike.cost[0].text);
            TestScene.Tap(strike.button[0]);
            spent += Math.Round(Math.Round(SkillStepCost(level, 500)) / 1.03);
        }
        AssertGold(10000 - spent);
        Assert.Equal("5", Data.getUserData(USER_ROW.SKILL1, USER_COLUMN.VALUE));

        // +10 and +100: step i costs 1.1^(L+i) · 500 · (L+i), the sum divided by 1.03.
        double ten = 0, hundred = 0;
        for (int i = 0; i < 100; i++)
        {
            if (i < 10) ten += SkillStepCost(5 + i, 500);
            hundred += SkillStepCost(15 + i, 500);
        }
        User.SetGold(1e6);
        Assert.Equal(Constant.Constant.GetTextUnit(Math.Round(ten / 1.03)), strike.cost[1].text);
        TestScene.Tap(strike.button[1]);
        AssertGold(1e6 - Math.Round(ten / 1.03));
        Assert.Equal("15", Data.getUserData(USER_ROW.SKILL1, USER_COLUMN.VALUE));

        User.SetGold(1e11);
        Assert.Equal(Constant.Constant.GetTextUnit(Math.Round(hundred / 1.03)), strike.cost[2].text);
        TestScene.Tap(strike.button[2]);
        AssertGold(1e11 - Math.Round(hundred / 1.03));
        Assert.Equal("115", Data.getUserData(USER_ROW.SKILL1, USER_COLUMN.VALUE));
    }

    // ---- 12. offline gold ----

    /// <summary>
    /// The in-game scene of the FLIGHT build (UserDataManager.SetSleepGold pays in no other) with
    /// the away-gold popup as the scene holds it: PanelPopUp child 26 (ClickEvent(26)), closed,
    /// its text on children 2 and 3.
    /// </summary>
    static GameObject InGameWithSleepPopup()
    {
        PastTheTutorial();
        TestScene.InGame();
        GameScene.Main.test = TEST.FLIGHT;
        GameObject popup = GameScene.Path(TestScene.Ingame.gameObject, "PanelPopUp/#26");
        TestScene.Label(popup, "#2");
        TestScene.Label(popup, "#3");
        GameScene.Add<UISleepGold>(popup);
        popup.SetActive(false);
        return popup;
    }

    /// <summary>
    /// The game leaves (the pause saves TIME_QUIT, UISkillManager.SaveData), the quit time is put
    /// back by away in the form SaveData writes (Y-M-D-h-m-s), and the game comes back.
    /// </summary>
    static void AwayFor(TimeSpan away)
    {
        FrameLoop.SendApplicationPause(true);
        DateTime quit = DateTime.Now - away;
        Data.setUserData(USER_ROW.TIME_QUIT, USER_COLUMN.VALUE, quit.Year + "-" + quit.Month + "-" + quit.Day + "-" + quit.Hour + "-" + quit.Minute + "-" + quit.Second);
        FrameLoop.SendApplicationPause(false);
    }

    [Fact]
    public void Offline_gold_pays_the_stage_reward_per_minute_away_a_second_after_coming_back_and_shows_it_in_the_popup()
    {
        GameObject popup = InGameWithSleepPopup();
        double reward = User.getRewardGold();
        double gold = Gold;

        AwayFor(TimeSpan.FromHours(2));
        FrameLoop.RunFor(0.9f);
        Assert.False(popup.activeSelf);
        Assert.Equal(gold, Gold);

        FrameLoop.RunFor(0.2f);
        // SLEEP_GOLD_TERM 1: the reward once a minute, 120 minutes (plus the second of the clock).
        Assert.InRange(Gold - gold, reward * 120, reward * (120 + 2 / 60.0));
        Assert.True(popup.activeSelf);
        Assert.StartsWith(Constant.Constant.GetTextUnit(reward * 120, false) + " ", popup.transform.GetChild(3).GetComponent<UILabel>().text);
    }

    [Fact]
    public void Offline_gold_is_not_paid_under_the_minimum_time_away_and_stops_growing_at_the_maximum()
    {
        GameObject popup = InGameWithSleepPopup();
        double reward = User.getRewardGold();
        double gold = Gold;

        // SLEEP_GOLD_MIN 300 s.
        AwayFor(TimeSpan.FromSeconds(290));
        FrameLoop.RunFor(1.5f);
        Assert.False(popup.activeSelf);
        Assert.Equal(gold, Gold);

        // SLEEP_GOLD_MAX 43200 s: a day away pays 720 minutes.
        AwayFor(TimeSpan.FromDays(1));
        FrameLoop.RunFor(1.1f);
        Assert.True(popup.activeSelf);
        Assert.Equal(gold + reward * 720, Gold, 6);
    }
}
