using System;
using UnityEngine;
using Xunit;

/// <summary>
/// What the in-game scene holds for the hero and relic jobs beyond the fixture: bottom-panel grids
/// of itemCell rows (with the cell's Inspector widgets), the hero cue, the skill notices and the
/// hero stats popup.
/// </summary>
static class HeroScene
{
    public static dataScr Data { get { return MonoSingleton<dataScr>.Instance; } }
    public static UserDataManager User { get { return MonoSingleton<UserDataManager>.Instance; } }

    public static GameObject Ingame { get { return TestScene.Ingame.gameObject; } }

    /// <summary>A (closed) bottom panel's grid of four cells, given their widgets before they wake.</summary>
    public static UIReuseGrid Grid(string panel, ITEM_TYPE type)
    {
        GameObject panelObj = GameScene.Path(Ingame, "PanelBottom/" + panel);
        GameObject grid = GameScene.Path(panelObj, "#1");
        for (int c = 0; c < 4; c++)
        {
            GameObject go = GameScene.Path(grid, "Cell" + c);
            go.SetActive(false);
            Cell(go, type);
        }
        panelObj.SetActive(false);
        return GameScene.Add<UIReuseGrid>(grid);
    }

    static void Cell(GameObject go, ITEM_TYPE type)
    {
        itemCell cell = go.AddComponent<itemCell>();
        cell.type = type;
        cell.icon = GameScene.Add<UISprite>(GameScene.Path(go, "Icon"));
        GameScene.Add<UIButton>(cell.icon.gameObject);
        cell.name = TestScene.Label(go, "Name");
        cell.lv = TestScene.Label(go, "Lv");
        cell.cost = Widgets<UILabel>(go, "Cost", 3);
        cell.desc = Widgets<UILabel>(go, "Desc", 6);
        cell.buttonText = Widgets<UILabel>(go, "ButtonText", 4);
        cell.weapon = Widgets<UISprite>(go, "Weapon", 3);
        foreach (UISprite weapon in cell.weapon)
        {
            TestScene.Label(weapon.gameObject, "Count");
        }
        cell.disable = Widgets<UISprite>(go, "Disable", 3);
        cell.enable = Widgets<UISprite>(go, "Enable", 4);
        GameScene.Build(cell.enable[3].gameObject, ":HBTransStepIndicator", "#3");
        cell.button = Widgets<UIButton>(go, "Button", 4);
        foreach (UIButton button in cell.button)
        {
            GameScene.Add<BoxCollider>(button.gameObject);
        }
        cell.multiObj = GameScene.Path(go, "Multi");
        GameScene.Build(cell.multiObj, "#5:UILabel");
    }

    static T[] Widgets<T>(GameObject go, string name, int count) where T : Component
    {
        T[] widgets = new T[count];
        for (int i = 0; i < count; i++)
        {
            widgets[i] = GameScene.Add<T>(GameScene.Path(go, name + i));
        }
        return widgets;
    }

    /// <summary>The cell that shows row `row` of the grid.</summary>
    public static itemCell Row(UIReuseGrid grid, int row)
    {
        foreach (GameObject cell in grid.saveObj)
        {
            itemCell c = cell.GetComponent<itemCell>();
            if (cell.activeSelf && c.item != null && c.item.Index == row)
            {
                return c;
            }
        }
        throw new InvalidOperationException("No cell shows row " + row);
    }

    /// <summary>The hero recruit/transcend cue (HeroesEnableEffect) with its two labelled cues.</summary>
    public static void HeroEffect()
    {
        GameScene.Build(Ingame, "HeroesEffect/EnableEffect/#0:UILabel", "HeroesEffect/TranscendEffect/#0:UILabel",
            "HeroesEffect:HeroesEnableEffect");
    }

    /// <summary>The skill notices (HBSlidePopUpManager) and their prefab; a frame makes the pool.</summary>
    public static void SlideNotices()
    {
        GameObject prefab = Resources.Load<GameObject>("slideInfo");
        HBSlidePopUpItem item = GameScene.Add<HBSlidePopUpItem>(prefab);
        item.heroIcon = GameScene.Add<UISprite>(GameScene.Path(prefab, "Hero"));
        item.skillIcon = GameScene.Add<UISprite>(GameScene.Path(prefab, "Skill"));
        item.infoLabel = TestScene.Label(prefab, "Info");
        item.effectLabel = TestScene.Label(prefab, "Effect");
        GameObject go = GameScene.Path(Ingame, "SlidePopUp");
        HBSlidePopUpManager notices = go.AddComponent<HBSlidePopUpManager>();
        notices.slideInfoPrefab = prefab;
        notices.maxSlideNum = 3;
        notices.departPos = GameScene.Path(go, "Depart").transform;
        notices.arrivalPos = GameScene.Path(go, "Arrival").transform;
        FrameLoop.RunFrames(1);
    }

    /// <summary>
    /// The stats popup PanelHeroInfoNew (heroInfo, UIPopUpHeroInfo): faces, tabs, header, skill and
    /// equipment lines, and the tabs' stat blocks (labels by child index).
    /// </summary>
    public static GameObject HeroInfoPopup()
    {
        GameObject popup = GameScene.Path(Ingame, "PanelPopUp/PanelHeroInfoNew");
        GameScene.Build(popup, "SpriteHeroFace/#12", "basicParent/LabelHeroDps:UILabel", "basicParent/LabelHeroHp:UILabel",
            "basicParent/LabelHeroLv:UILabel", "basicParent/LabelHeroName:UILabel", "basicParent/LabelRace:UILabel");
        foreach (string tab in new[] { "tab1", "tab2", "tab3" })
        {
            GameScene.Build(popup, tab + ":UIButton", tab + "/#1", tab + "/#0:UILabel");
        }
        for (int k = 1; k <= 8; k++)
        {
            string skill = "tab2Parent/LabelPassiveSkill_" + k;
            GameScene.Build(popup, skill + ":UILabel", skill + "/#2:UILabel", skill + "/#1:UILabel", skill + "/#0:UISprite", skill + "/#0/#0");
        }
        foreach (string item in new[] { "SpriteAttackItem", "SpriteDefenceItem", "SpriteAccessoryItem" })
        {
            GameScene.Build(popup, "tab3Parent/" + item + ":UISprite", "tab3Parent/" + item + "/#3:UILabel",
                "tab3Parent/" + item + "/#2:UILabel", "tab3Parent/" + item + "/#1:UILabel");
        }
        LabelTree(GameScene.Path(popup, "tab1Parent"), 7, 9, 1);
        LabelTree(GameScene.Path(popup, "tabParentPlayer1"), 6, 9, 1);
        LabelTree(GameScene.Path(popup, "tabParentPlayer2"), 4, 9, 4, 1);
        LabelTree(GameScene.Path(popup, "tabParentPlayer3"), 1, 19, 3, 1);
        GameScene.Add<UIPopUpHeroInfo>(popup);
        return popup;
    }

    static void LabelTree(GameObject parent, params int[] widths)
    {
        for (int i = 0; i < widths[0]; i++)
        {
            GameObject child = GameScene.Child(parent, i);
            GameScene.Add<UILabel>(child);
            if (widths.Length > 1)
            {
                LabelTree(child, widths[1..]);
            }
        }
    }

    /// <summary>The text of the label at path below root.</summary>
    public static string Text(GameObject root, string path)
    {
        return TestScene.Label(root, path).text;
    }

    /// <summary>Equipment row owned at a level, applied as the equipment box applies a piece.</summary>
    public static void OwnEquipment(int row, int level)
    {
        Data.setUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, "2", row);
        Data.setUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, level.ToString(), row);
        User.updateUnitPower((row - 1) / 3, false);
    }

    /// <summary>A hired hero's saved level, with the buffs and attacks recomputed.</summary>
    public static void SavedHero(int seq, int level)
    {
        Data.setUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, "2", seq);
        Data.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE, level.ToString(), seq);
        User.updateUnitPower(-1);
    }

    public static void SetGold(double gold)
    {
        Data.setUserDataDouble(USER_ROW.GOLD, USER_COLUMN.VALUE, gold, 1);
    }
}

/// <summary>The in-game stage.</summary>
public abstract class HeroStageTest : GameTest
{
    /// <summary>The stage, for a player past the tutorial's gold steps (they close the panels).</summary>
    protected void StartStage()
    {
        TestScene.InGame();
        foreach (string chapter in new[] { "chap2", "chap3", "chap4", "chap9", "chap10" })
        {
            PlayerPrefs.SetInt(chapter, 1);
        }
    }

    protected static dataScr Data { get { return HeroScene.Data; } }
    protected static UserDataManager User { get { return HeroScene.User; } }

    protected static UnitAttribute Hero(int seq)
    {
        return TestScene.Units._troopList[0][seq - 1]._unit[0]._attribute;
    }
}

public class HeroTests : HeroStageTest
{
    /// <summary>The stage with the (closed) hero panel's grid of hero cells and the recruit cue.</summary>
    UIReuseGrid Stage()
    {
        StartStage();
        UIReuseGrid grid = HeroScene.Grid("PanelHeroUpGrade", ITEM_TYPE.HERO);
        HeroScene.HeroEffect();
        return grid;
    }

    /// <summary>The hero tab of the bottom menu.</summary>
    static void OpenHeroPanel()
    {
        MonoSingleton<UIPanelBottomButton>.Instance.ClickHero();
    }

    static UILabel HeroDps()
    {
        return TestScene.Label(HeroScene.Ingame, "PanelBottom/PanelSkill_State/PanelState/#1");
    }

    static double Pow(double b, int e)
    {
        return Math.Pow(b, e);
    }

    /// <summary>Equal to nine significant digits.</summary>
    static void Close(double expected, double actual)
    {
        Assert.Equal(expected, actual, Math.Abs(expected) * 1e-9);
    }

    [Fact]
    public void Hero_panel_hires_the_next_hero_and_levels_a_hero_up_for_gold_and_the_hero_dps_label_follows()
    {
        UIReuseGrid grid = Stage();
        HeroScene.SetGold(1000);
        OpenHeroPanel();

        // The Knight (hired, Lv.1) and the Archer (to hire, 250 gold) are listed.
        Assert.Equal(2, grid.MaxCellData);
        itemCell archer = HeroScene.Row(grid, 1);
        Assert.Equal("Archer", archer.name.text);
        Assert.Equal("Unlock", archer.buttonText[0].text);
        Assert.Equal("250", archer.cost[0].text);

        TestScene.Tap(archer.button[0]);

        NoErrors();
        Assert.Equal(750, User.GetGold());
        Assert.Equal("2", Data.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, 2));
        Assert.Equal("1", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, 2));
        Assert.True(TestScene.Units._troopList[0][1]._unit[0].gameObject.activeSelf);
        Assert.True(GameScene.Path(HeroScene.Ingame, "HeroesEffect/EnableEffect").activeSelf);
        Assert.Equal("Archer", HeroScene.Text(HeroScene.Ingame, "HeroesEffect/EnableEffect/#0"));
        // The Healer becomes the next to hire.
        Assert.Equal(3, grid.MaxCellData);
        Assert.Equal("Unlock", HeroScene.Row(grid, 2).buttonText[0].text);
        // Archer Lv.1: attack 12 * 1.05 = 12.6, next level 25 * 1 * 1.07 = 26.75 gold.
        Assert.Equal("Lv.1", archer.lv.text);
        Assert.Equal("Level Up", archer.buttonText[0].text);
        Assert.Equal("13", archer.desc[0].text);
        Assert.Equal("27", archer.cost[0].text);
        // Heroes' DPS: Knight 4 * 1.05 = 4.2 plus Archer 12.6.
        Assert.Equal("17", HeroDps().text);

        itemCell knight = HeroScene.Row(grid, 0);
        TestScene.Tap(knight.button[0]);

        NoErrors();
        // Knight Lv.1 to Lv.2 costs 5 * 1 * 1.07 = 5.35; Lv.2 attacks 4 * 2 * 1.05^2 = 8.82.
        Assert.Equal(750 - 5.35, User.GetGold(), 6);
        Assert.Equal("Lv.2", knight.lv.text);
        Assert.Equal("9", knight.desc[0].text);
        Assert.Equal("21", HeroDps().text);
    }

    [Fact]
    public void Hired_archer_walks_into_range_and_its_arrow_hurts_the_enemy()
    {
        UIReuseGrid grid = Stage();
        HeroScene.SetGold(1000);
        OpenHeroPanel();
        TestScene.Tap(HeroScene.Row(grid, 1).button[0]);
        UnitBase archer = TestScene.Units._troopList[0][1]._unit[0];
        UnitBase enemy = BattleTests.Enemy();
        Vector3 start = archer.transform.position;
        // HP for more than one arrow.
        enemy._attribute._hp = 1000;

        BattleTests.RunUntil(() => enemy._attribute._hp < 1000, 5f);

        // The Archer walked from its start point and shoots from its range; the arrow takes its
        // attack off the enemy (times its crit power on a critical hit), with no War Cry buff.
        Assert.True(Vector3.Distance(start, archer.transform.position) > 1);
        Assert.Equal(UnitBase.UNIT_STATE.ATTACK, archer._state);
        double attack = Hero(2)._nowAttackPower;
        Assert.Contains(Math.Round(1000 - enemy._attribute._hp, 6), new[] { Math.Round(attack, 6), Math.Round(attack * Hero(2)._nowCriticalPower, 6) });

        // The enemy out of the Archer's range is no longer its target; back in range, it is
        // listed once.
        Vector3 inRange = enemy.transform.position;
        enemy.transform.position = inRange + Vector3.forward * 40;
        FrameLoop.RunFrames(1);
        Assert.DoesNotContain(enemy, archer._unitRangeBound._contactUnit);
        enemy.transform.position = inRange;
        FrameLoop.RunFrames(1);
        Assert.Single(archer._unitRangeBound._contactUnit, enemy);
    }

    [Fact]
    public void Hero_row_at_the_level_cap_offers_transcend_for_the_trans_cost_once_gold_covers_it()
    {
        UIReuseGrid grid = Stage();
        HeroScene.SavedHero(1, 1000);
        HeroScene.SetGold(1e33);
        OpenHeroPanel();

        // Knight Lv.1000 of cap 1000: TRANS_COST 1.13e34 is shown, but 1e33 gold does not cover it.
        itemCell knight = HeroScene.Row(grid, 0);
        Assert.Equal("TRANSCEND", knight.buttonText[0].text);
        Assert.Equal("11.30K", knight.cost[0].text);
        Assert.False(knight.button[0].GetComponent<BoxCollider>().enabled);
        TestScene.Tap(knight.button[0]);
        Assert.Equal("0", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, 1));

        User.SetGold(2e34);
        TestScene.Tap(knight.button[0]);

        NoErrors();
        Assert.Equal("1", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, 1));
        Assert.Equal("1001", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, 1));
        Assert.Equal(2e34 - 1.13e34, User.GetGold(), 1e20);
        Assert.Equal("Lv.1001", knight.lv.text);
        Assert.Equal("Level Up", knight.buttonText[0].text);
        Assert.True(knight.enable[3].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(knight.enable[3].transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("Knight +1", HeroScene.Text(HeroScene.Ingame, "HeroesEffect/TranscendEffect/#0"));
        // The next tier: cap 2000 and TRANS_ATK 40 from Lv.1001 on, with the passives' trans
        // values (itself 10000 + 20000, all heroes 2000 + 6000, humans 4000: x5.2).
        Assert.Equal(2000, MonoSingleton<BasicCalculator>.Instance.GetHeroCurrentMaxLv(1));
        Close(40 * 1001 * Pow(1.05, 1001) * 5.2, Hero(1)._nowAttackPower);
    }

    [Fact]
    public void Hero_popup_transcend_button_charges_the_heros_trans_cost_and_starts_the_next_tier()
    {
        UIReuseGrid grid = Stage();
        HeroScene.HeroInfoPopup();
        HeroScene.SavedHero(2, 1000);
        HeroScene.SetGold(1e35);
        OpenHeroPanel();

        // The Archer row's info button, then the popup's transcend button.
        TestScene.Tap(HeroScene.Row(grid, 1).button[3]);
        MonoSingleton<UIPopUpHeroInfo>.Instance.ClickTrancsButton();

        NoErrors();
        // The Archer's TRANS_COST is 5.648e34.
        Assert.Equal(1e35 - 5.648e34, User.GetGold(), 1e21);
        Assert.Equal("1", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, 2));
        Assert.Equal("1001", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, 2));
        // TRANS_ATK 120, with the passives' trans values (x5.2 as for every hero at Lv.1001).
        Close(120 * 1001 * Pow(1.05, 1001) * 5.2, Hero(2)._nowAttackPower);
        Assert.Equal("Lv.1001", HeroScene.Row(grid, 1).lv.text);
    }

    [Fact]
    public void Hero_cost_and_attack_take_the_unlock_and_transcend_values_at_each_thousand_levels()
    {
        TestScene.LoadData();
        BasicCalculator calc = MonoSingleton<BasicCalculator>.Instance;
        FrameLoop.RunFrames(1);

        // Knight: unlock 10, GOLD_LV 5, TRANS_COST 1.13e34, TRANS_GOLD_LV 10, TRANS_COST_2ND 1.094e64.
        Assert.Equal(10, calc.GetHeroCost(1, 0));
        Close(5 * 999 * Pow(1.07, 999), calc.GetHeroCost(1, 999));
        Assert.Equal(1.13e34, calc.GetHeroCost(1, 1000));
        Close(10 * 1001 * Pow(1.07, 1001), calc.GetHeroCost(1, 1001));
        Assert.Equal(1.094e64, calc.GetHeroCost(1, 2000));
        // Knight attack: ATK 4 up to Lv.1000, TRANS_ATK 40 from Lv.1001, TRANS_ATK_2ND 400 from Lv.2001.
        Assert.Equal(0, calc.GetHeroAP(1, 0));
        Close(4 * 1000 * Pow(1.05, 1000), calc.GetHeroAP(1, 1000));
        Close(40 * 1001 * Pow(1.05, 1001), calc.GetHeroAP(1, 1001));
        Close(400 * 2001 * Pow(1.05, 2001), calc.GetHeroAP(1, 2001));
    }

    [Fact]
    public void Hero_row_bulk_prices_sum_the_next_levels_less_the_level_gold_bonus_counted_once()
    {
        UIReuseGrid grid = Stage();
        HeroScene.SlideNotices();
        HeroScene.SetGold(5000);
        OpenHeroPanel();
        itemCell knight = HeroScene.Row(grid, 0);
        // The bulk buttons show from the fifth tap within three seconds: Lv.1 to Lv.6.
        for (int i = 0; i < 4; i++)
        {
            TestScene.Tap(knight.button[0]);
        }
        Assert.False(knight.multiObj.activeSelf);
        TestScene.Tap(knight.button[0]);
        Assert.True(knight.multiObj.activeSelf);

        // No shipped skill or equipment gives a hero a level-gold bonus of its own (THE,
        // LEVELUP_GOLD), so the Knight is given one: 2500, i.e. prices / 1.25.
        User.GetHeroBuff(0).buffValues[(int)BUFF_STATE.LEVELUP_GOLD] = 2500;
        User.ClickBottomMenu(1);

        double ten = 0, hundred = 0;
        for (int lv = 6; lv < 106; lv++)
        {
            double cost = 5 * lv * Pow(1.07, lv);
            hundred += cost;
            if (lv < 16) ten += cost;
        }
        NoErrors();
        Assert.Equal((ten / 1.25).ToString("#0"), knight.item.cost[1]);
        Assert.Equal((hundred / 1.25).ToString("#0"), knight.item.cost[2]);
        Assert.Equal(Constant.Constant.GetTextUnit(Math.Round(ten / 1.25)), knight.cost[1].text);
        Assert.Equal("+10", knight.buttonText[1].text);
        Assert.True(knight.button[1].GetComponent<BoxCollider>().enabled);
        Assert.False(knight.button[2].GetComponent<BoxCollider>().enabled);

        double gold = User.GetGold();
        TestScene.Tap(knight.button[1]);
        NoErrors();
        Assert.Equal("16", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, 1));
        Assert.Equal(gold - Math.Round(ten / 1.25), User.GetGold(), 2);
    }

    [Fact]
    public void Hero_passive_skill_unlocked_at_its_level_raises_that_heros_attack_by_its_value()
    {
        UIReuseGrid grid = Stage();
        HeroScene.SlideNotices();
        HeroScene.SavedHero(2, 9);
        HeroScene.SavedHero(1, 9);
        HeroScene.SetGold(1e6);
        OpenHeroPanel();
        Assert.Equal(0, User.GetHeroBuff(0).buffValues[(int)BUFF_STATE.ATK]);
        Assert.Equal(4 * 9 * Pow(1.05, 9), Hero(1)._nowAttackPower, 9);

        TestScene.Tap(HeroScene.Row(grid, 0).button[0]);

        // The Knight's first passive (UNLOCK_LV 10): "Own Strength", THE ATK 5000 = +50%.
        NoErrors();
        Assert.Equal(5000, User.GetHeroBuff(0).buffValues[(int)BUFF_STATE.ATK]);
        double power0 = 4 * 10 * Pow(1.05, 10);
        Assert.Equal(power0 * 1.5, Hero(1)._nowAttackPower, 9);
        Assert.Equal(Constant.Constant.GetTextUnit(power0 * 1.5), HeroScene.Row(grid, 0).desc[0].text);
        HBSlidePopUpItem notice = GameScene.Path(HeroScene.Ingame, "SlidePopUp/slideInfo0").GetComponent<HBSlidePopUpItem>();
        Assert.Equal("Lv.[6EEEC3FF]10[FFFFFFFF] Own Strength", notice.infoLabel.text);
        Assert.Equal("50% attack of this hero", notice.effectLabel.text);

        // The Archer's Lv.10 brings its notice; the Knight's Lv.11 passes no milestone: two show.
        TestScene.Tap(HeroScene.Row(grid, 1).button[0]);
        TestScene.Tap(HeroScene.Row(grid, 0).button[0]);
        FrameLoop.RunFrames(1);
        NoErrors();
        Assert.Equal(2, GameScene.Path(HeroScene.Ingame, "SlidePopUp").GetComponentsInChildren<HBSlidePopUpItem>().Length);
    }

    [Fact]
    public void Hero_passives_for_all_heroes_raise_the_other_heroes_and_a_transcended_hero_uses_the_trans_values()
    {
        Stage();
        HeroScene.SavedHero(2, 1);
        HeroScene.SavedHero(1, 50);

        // Knight Lv.50: Own Strength 5000 on itself; Battle Order 1000 on every hero, itself too.
        double archer0 = 12 * 1.05;
        Assert.Equal(archer0 * 1.1, Hero(2)._nowAttackPower, 9);
        Assert.Equal(4 * 50 * Pow(1.05, 50) * (1 + 0.5 + 0.1), Hero(1)._nowAttackPower, 9);

        // Transcended, the same skills give VALUE_TRANS: 10000 and 2000.
        Data.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, "1", 1);
        User.updateUnitPower(-1);
        Assert.Equal(archer0 * 1.2, Hero(2)._nowAttackPower, 9);
        Assert.Equal(4 * 50 * Pow(1.05, 50) * (1 + 1 + 0.2), Hero(1)._nowAttackPower, 9);
        NoErrors();
    }

    [Fact]
    public void Hero_passives_of_tap_and_enemy_gold_types_raise_the_players_tap_and_the_gold_enemies_give()
    {
        Stage();
        double tap = TestScene.Player._tapDamage, critical = TestScene.Player._criticalDamage, gold = User.getRewardGold();
        Assert.True(gold > 0);

        // Knight Lv.800: Sharp Blade (tap ATK 1000), Deep Cut (tap CRI 1000), Treasure Hunter
        // (enemy gold 2000).
        HeroScene.SavedHero(1, 800);

        NoErrors();
        Assert.Equal(tap * 1.1, TestScene.Player._tapDamage, 9);
        Assert.Equal(critical * 1.1, TestScene.Player._criticalDamage, 9);
        Assert.Equal(gold * 1.2, User.getRewardGold(), 9);
    }

    [Fact]
    public void Hiring_a_hero_who_owns_equipment_starts_above_level_1_by_the_equipment_count()
    {
        UIReuseGrid grid = Stage();
        // Three Archer weapons (ATK 1000 + 2 * 200).
        HeroScene.OwnEquipment(4, 3);
        HeroScene.SetGold(1000);
        OpenHeroPanel();

        TestScene.Tap(HeroScene.Row(grid, 1).button[0]);

        NoErrors();
        Assert.Equal("4", Data.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, 2));
        Assert.Equal("Lv.4", HeroScene.Row(grid, 1).lv.text);
        Assert.Equal("x3", HeroScene.Text(HeroScene.Row(grid, 1).weapon[0].gameObject, "Count"));
        Assert.Equal(12 * 4 * Pow(1.05, 4) * 1.14, Hero(2)._nowAttackPower, 9);
    }

    [Fact]
    public void Stats_popup_hero_tab_shows_level_attack_crit_speed_and_hp_with_the_equipment_bonus()
    {
        Stage();
        GameObject popup = HeroScene.HeroInfoPopup();
        // The Knight's weapon (ATK +28%) and ring (attack speed 1900) at level 10; its armor
        // (HP, crit chance) is not owned.
        HeroScene.OwnEquipment(1, 10);
        HeroScene.OwnEquipment(3, 10);
        // No stats for a hero not hired yet.
        TestScene.Ingame.ClickHeroInfo(2);
        Assert.False(popup.activeSelf);

        TestScene.Ingame.ClickHeroInfo(1);

        NoErrors();
        Assert.True(popup.activeSelf);
        Assert.Equal("5", HeroScene.Text(popup, "basicParent/LabelHeroDps"));
        Assert.Equal("300", HeroScene.Text(popup, "basicParent/LabelHeroHp"));
        Assert.Equal("Lv.1", HeroScene.Text(popup, "basicParent/LabelHeroLv"));
        Assert.Equal("Knight Weapon [FFCC99]Lv.10", HeroScene.Text(popup, "tab3Parent/SpriteAttackItem/#1"));
        Assert.Equal("[FFCC99]28[FFCC99]% attack of this hero", HeroScene.Text(popup, "tab3Parent/SpriteAttackItem/#2"));
        // Equipment not owned shows its level-1 values.
        Assert.Equal("Knight Armor [FFCC99]Lv.0", HeroScene.Text(popup, "tab3Parent/SpriteDefenceItem/#1"));
        Assert.Equal("[FFCC99]10[FFCC99]% HP of this hero", HeroScene.Text(popup, "tab3Parent/SpriteDefenceItem/#2"));
        Assert.Equal("[FFCC99]50[FFCC99]% attack of this hero", HeroScene.Text(popup, "tab2Parent/LabelPassiveSkill_1"));
        Assert.True(GameScene.Path(popup, "tab2Parent/LabelPassiveSkill_1/#0/#0").activeSelf);

        // Tab 1, by block: level (equipment counts add 20 levels), attack, crit chance, attack
        // speed (equipment counts a tenth: 1 / 1.019 s), HP.
        Assert.True(GameScene.Path(popup, "tab1Parent").activeSelf);
        Assert.Equal("Lv.1/[6EEEC3FF]1000+20", HeroScene.Text(popup, "tab1Parent/#0/#2"));
        Assert.Equal("4 ▶ [6EEEC3FF]5", HeroScene.Text(popup, "tab1Parent/#2/#2"));
        Assert.Equal("[FFAE00FF]Bonus [FFFFFF]28.0%", HeroScene.Text(popup, "tab1Parent/#2/#3"));
        Assert.Equal("28.0%", HeroScene.Text(popup, "tab1Parent/#2/#6/#0"));
        Assert.Equal("5% ▶ [6EEEC3FF]5.0%", HeroScene.Text(popup, "tab1Parent/#3/#2"));
        Assert.Equal("1.00 sec ▶ [6EEEC3FF]0.98 sec", HeroScene.Text(popup, "tab1Parent/#5/#2"));
        Assert.Equal("[FFAE00FF]Bonus [FFFFFF]0.02 sec", HeroScene.Text(popup, "tab1Parent/#5/#3"));
        Assert.Equal("300 ▶ [6EEEC3FF]300.0", HeroScene.Text(popup, "tab1Parent/#6/#2"));
        // The unit attacks at that speed.
        Assert.Equal(1 / 1.019, Hero(1)._attackTerm, 5);
    }

    [Fact]
    public void Stats_popup_player_tab_counts_skill_4_crit_points_while_the_skill_is_active()
    {
        Stage();
        GameObject popup = HeroScene.HeroInfoPopup();
        // The popup's right arrow goes from the last hired hero round to the player.
        TestScene.Ingame.ClickHeroInfo(1);
        MonoSingleton<heroInfo>.Instance.setRight();
        Assert.Equal("PLAYER", HeroScene.Text(popup, "tab1/#0"));
        Assert.Equal("5% ▶ [6EEEC3FF]5.0%", HeroScene.Text(popup, "tabParentPlayer1/#3/#2"));

        // Critical Eye Lv.1 (10 points) cast.
        Data.setUserData(USER_ROW.SKILL4, USER_COLUMN.VALUE, "1", 1);
        TestScene.Units.LevelUpPlayer(4, 1);
        TestScene.Player.SetUserSkill(3, 30);
        TestScene.Ingame.ClickHeroInfo(0);

        NoErrors();
        Assert.Equal("Lv.1", HeroScene.Text(popup, "basicParent/LabelHeroLv"));
        Assert.Equal(Constant.Constant.GetTextUnit(TestScene.Player._tapDamage), HeroScene.Text(popup, "basicParent/LabelHeroDps"));
        Assert.Equal("5% ▶ [6EEEC3FF]15.0%", HeroScene.Text(popup, "tabParentPlayer1/#3/#2"));
        // Its part, under "Etc": the 10 points taps add.
        Assert.Equal("10.0%", HeroScene.Text(popup, "tabParentPlayer1/#3/#8/#0"));
    }

    [Fact]
    public void Stats_popup_records_tab_shows_play_times_in_whole_hours()
    {
        Stage();
        GameObject popup = HeroScene.HeroInfoPopup();
        TestScene.Ingame.ClickHeroInfo(0);
        Data.startTimeRebirth = 90 * 60;
        Data.startTime = 25 * 3600 + 61;

        TestScene.Tap(popup.transform.FindChild("tab3").GetComponent<UIButton>());

        NoErrors();
        Assert.True(GameScene.Path(popup, "tabParentPlayer3").activeSelf);
        Assert.Equal("1hour 30min 0sec", HeroScene.Text(popup, "tabParentPlayer3/#0/#1/#0"));
        Assert.Equal("25hour 1min 1sec", HeroScene.Text(popup, "tabParentPlayer3/#0/#2/#0"));
    }
}
