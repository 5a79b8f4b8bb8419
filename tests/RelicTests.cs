/*
 * Drives the relic feature end to end on a hero stage. Stage builds the relic panel and the
 * catalogue popup and sets the garnet balance. Each test then opens them through the game's own
 * click handlers and checks labels, saved relic rows and hero stats. Stage must run before Row,
 * BuyButton or Shown, because it assigns the panel and catalogue fields they read. SavedRelics
 * writes owned relics straight into the save and rebuilds the buffs, so a test can start from any
 * mix of levels without buying.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RelicTests : HeroStageTest
{
    /// <summary>
    /// Set by Stage: the relic panel under the bottom menu, read for its empty-list message, its
    /// garnet label and its total text.
    /// </summary>
    GameObject panel;
    /// <summary>
    /// Set by Stage: the catalogue popup, whose rows Row, BuyButton and Shown read.
    /// </summary>
    GameObject catalogue;

    /// <summary>
    /// The stage with the closed relic panel (empty-list message 0/0, grid 1, garnets 4, total 5 with
    /// HBTotalRelicInfo) and the closed catalogue popup (PanelPopUp child 2) with its six rows.
    /// </summary>
    UIReuseGrid Stage(double garnet)
    {
        StartStage();
        panel = GameScene.Path(HeroScene.Ingame, "PanelBottom/PanelRelic");
        GameScene.Build(panel, "#0/#0:UILabel", "#4:UILabel", "#5/LabelTotalInfo:UILabel");
        UIReuseGrid grid = HeroScene.Grid("PanelRelic", ITEM_TYPE.RELIC);
        GameScene.Add<HBTotalRelicInfo>(panel);

        catalogue = GameScene.Path(HeroScene.Ingame, "PanelPopUp/#2");
        // The catalogue starts closed, so an open catalogue in a test shows that ClickRelicList
        // opened it.
        catalogue.SetActive(false);
        GameScene.Build(catalogue, "LabelRefreshTime:UILabel", "LabelRelicCount:UILabel", "ButtonRefresh:UIButton,BoxCollider",
            "ButtonRefresh/#1:UILabel");
        // Six rows are built, though a draw fills at most four of them (Shown reads four slots).
        // The rows past the draw stay hidden, as the first and fifth tests check.
        for (int r = 0; r < 6; r++)
        {
            string row = "RelicParent/#" + r + "/";
            GameScene.Build(catalogue, row + "SpriteIcon:UISprite", row + "LabelName:UILabel", row + "LabelInfo_1:UILabel",
                row + "LabelInfo_2:UILabel", row + "ButtonBuy:UIButton,BoxCollider", row + "ButtonBuy/LabelCost:UILabel", row + "Cover");
        }
        // The popup's component is added only after all its rows exist, while the popup is still
        // inactive.
        GameScene.Add<UIPopUpRelicList>(catalogue);

        // The balance is written after the scene is built; Stage(20) gives the 20 garnets the
        // panel shows once opened.
        Data.setUserDataDouble(USER_ROW.GARNET, USER_COLUMN.VALUE, garnet, 1);
        return grid;
    }

    /// <summary>The relic tab of the bottom menu.</summary>
    static void OpenRelicPanel()
    {
        MonoSingleton<UIPanelBottomButton>.Instance.ClickRelic();
    }

    /// <summary>Relics owned at a level in the save, rebuilt as the load rebuilds relic buffs.</summary>
    internal static void SavedRelics(int level, params int[] seqs)
    {
        foreach (int seq in seqs)
        {
            // ACTIVE "2" is the value a purchase writes (see the first test), so the relic counts
            // as owned; VALUE holds its level.
            Data.setUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, "2", seq);
            Data.setUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, level.ToString(), seq);
        }
        // Both calls run in this order: buffSet rebuilds the relic options from the save, and
        // updateUnitPower(-1) recomputes hero stats from them. The third test runs the same pair
        // to compare with buying level by level.
        User.buffSet();
        User.updateUnitPower(-1);
    }

    GameObject Row(int r)
    {
        // Rows are named "#0" to "#5" under RelicParent, as Stage built them.
        return GameScene.Path(catalogue, "RelicParent/#" + r);
    }

    UIButton BuyButton(int r)
    {
        return GameScene.Path(Row(r), "ButtonBuy").GetComponent<UIButton>();
    }

    [Fact]
    public void Relic_catalogue_sells_a_relic_for_garnets_and_its_bonus_reaches_the_heroes()
    {
        UIReuseGrid grid = Stage(20);
        OpenRelicPanel();
        // With no relic owned, the panel's empty-list message is showing.
        Assert.True(GameScene.Path(panel, "#0/#0").activeSelf);
        Assert.Equal("20", HeroScene.Text(panel, "#4"));

        TestScene.Ingame.ClickRelicList();

        // Twelve relics to find, four shown from the saved catalogue (relics 1-4).
        NoErrors();
        Assert.True(catalogue.activeSelf);
        Assert.Equal("0/12", HeroScene.Text(catalogue, "LabelRelicCount"));
        // Only four rows are filled, so row 4 stays hidden.
        Assert.False(Row(4).activeSelf);
        Assert.Equal("Banner of Valor", HeroScene.Text(Row(1), "LabelName"));
        Assert.Equal("5% attack of all heroes", HeroScene.Text(Row(1), "LabelInfo_1"));
        Assert.Equal("10% HP of all heroes", HeroScene.Text(Row(1), "LabelInfo_2"));
        Assert.Equal("15", HeroScene.Text(Row(1), "ButtonBuy/LabelCost"));
        Assert.Equal("25", HeroScene.Text(Row(3), "ButtonBuy/LabelCost"));
        Assert.True(BuyButton(2).isEnabled);
        // Row 3 costs 25, more than the 20 garnets held, so its button is off while row 2's is on.
        Assert.False(BuyButton(3).isEnabled);
        double power0 = Hero(1).power0;
        // No relic is owned yet, so attack still equals the hero's base power.
        Assert.Equal(power0, Hero(1)._nowAttackPower, 9);

        // Buying row 1 takes its cost of 15 (20 − 15 leaves the 5 asserted below) and makes relic
        // seq 2 owned at level 1.
        TestScene.Tap(BuyButton(1));

        NoErrors();
        Assert.Equal(5, User.getGarnet());
        Assert.Equal("2", Data.getUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, 2));
        Assert.Equal("1", Data.getUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, 2));
        Assert.Equal("1/12", HeroScene.Text(catalogue, "LabelRelicCount"));
        Assert.True(GameScene.Path(Row(1), "Cover").activeSelf);
        // With 5 garnets left, row 0's button is off as well.
        Assert.False(BuyButton(0).isEnabled);
        // +5% attack and +10% HP for every hero.
        Assert.Equal(power0 * 1.05, Hero(1)._nowAttackPower, 9);
        Assert.Equal(330, Hero(1)._totalHp, 9);
        // The relic panel lists it with its next level's price: 15 * (1 + 0.1) * 1.
        Assert.False(GameScene.Path(panel, "#0/#0").activeSelf);
        Assert.Equal("5", HeroScene.Text(panel, "#4"));
        // The bought relic is the grid's first and only row.
        itemCell row = HeroScene.Row(grid, 0);
        Assert.Equal("Banner of Valor", row.name.text);
        Assert.Equal("Lv.1", row.lv.text);
        Assert.Equal("5% attack of all heroes\n10% HP of all heroes", row.desc[0].text);
        Assert.Equal("17", row.cost[0].text);
        Assert.Equal("5% attack of all heroes\n10% HP of all heroes", HeroScene.Text(panel, "#5/LabelTotalInfo"));
    }

    [Fact]
    public void Relic_level_up_charges_the_level_price_adds_one_step_and_stops_at_level_50()
    {
        UIReuseGrid grid = Stage(3000);
        // Sword of Dawn (seq 1) is at level 49 and War Drum (seq 11) at level 1. The drum's 10%
        // attack gives the starting factor of 1.1, and its next level raises it to 1.12.
        SavedRelics(49, 1);
        SavedRelics(1, 11);
        OpenRelicPanel();
        double power0 = Hero(1).power0;
        Assert.Equal(power0 * 1.1, Hero(1)._nowAttackPower, 9);

        // War Drum Lv.1 to Lv.2: 60 * 1.1 * 1 = 66 garnets, one step of 200 on both options.
        itemCell drum = HeroScene.Row(grid, 1);
        Assert.Equal("66", drum.cost[0].text);
        TestScene.Tap(drum.button[0]);

        NoErrors();
        // 3000 − 66 = 2934 garnets remain after the drum's level-up.
        Assert.Equal(3000 - 66, User.getGarnet(), 6);
        Assert.Equal("2", Data.getUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, 11));
        Assert.Equal("Lv.2", drum.lv.text);
        Assert.Equal("12% tap damage\n12% attack of all heroes", drum.desc[0].text);
        Assert.Equal("108", drum.cost[0].text);
        Assert.Equal(power0 * 1.12, Hero(1)._nowAttackPower, 9);

        // Sword of Dawn Lv.49 to Lv.50: 10 * 5.9 * 25 = 1475 garnets; then it is at its cap.
        itemCell sword = HeroScene.Row(grid, 0);
        Assert.Equal("Level Up", sword.buttonText[0].text);
        TestScene.Tap(sword.button[0]);

        NoErrors();
        // After both level-ups, 3000 − 66 − 1475 = 1459 garnets remain.
        Assert.Equal(3000 - 66 - 1475, User.getGarnet(), 6);
        Assert.Equal("Lv.50", sword.lv.text);
        Assert.Equal("MaxLv", sword.buttonText[0].text);
        Assert.Equal("0", sword.cost[0].text);
        // At level 50 the button's collider is off, so it takes no more taps.
        Assert.False(sword.button[0].GetComponent<BoxCollider>().enabled);
        // The panel's total adds the same option of both relics: 54 + 12 for tap damage.
        Assert.Equal("66% tap damage\n54% tap critical damage\n12% attack of all heroes", HeroScene.Text(panel, "#5/LabelTotalInfo"));
    }

    [Fact]
    public void Relic_bonus_rebuilt_at_load_equals_the_bonus_added_level_by_level()
    {
        UIReuseGrid grid = Stage(1000);
        SavedRelics(1, 2);
        OpenRelicPanel();
        // Three level-ups take relic seq 2 from level 1 to level 4, paid from the 1000 garnets.
        for (int i = 0; i < 3; i++)
        {
            TestScene.Tap(HeroScene.Row(grid, 0).button[0]);
        }
        // Both values are read before the rebuild so they can be compared with its result.
        double added = Data.relicOption._Attack[1];
        double attack = Hero(2)._nowAttackPower;

        // This is the rebuild a load runs; its option sum and hero attack must match what was
        // added one purchase at a time.
        User.buffSet();
        User.updateUnitPower(-1);

        NoErrors();
        // Lv.4: 500 + 3 * 100.
        Assert.Equal(800, added);
        Assert.Equal(800, Data.relicOption._Attack[1]);
        Assert.Equal(attack, Hero(2)._nowAttackPower, 9);
    }

    [Fact]
    public void Race_relic_raises_only_heroes_of_its_race_and_its_level_gold_option_lowers_every_heros_price()
    {
        Stage(100);
        // Hero 2, the archer, joins hero 1, the knight, so two races are on the field.
        HeroScene.SavedHero(2, 1);
        OpenRelicPanel();
        TestScene.Ingame.ClickRelicList();
        double knight = Hero(1)._nowAttackPower, archer = Hero(2)._nowAttackPower;
        double knightCost = Hero(1)._nextLvUpCost, archerCost = Hero(2)._nextLvUpCost;

        // Crown of Men: +10% attack of human heroes, 3% lower hero level-up cost.
        TestScene.Tap(BuyButton(2));

        NoErrors();
        // Only the knight gains the 10%; the archer's attack is unchanged.
        Assert.Equal(knight * 1.1, Hero(1)._nowAttackPower, 9);
        Assert.Equal(archer, Hero(2)._nowAttackPower, 9);
        // The cost option reaches both heroes: each one's next level-up cost is divided by 1.03.
        Assert.Equal(knightCost / 1.03, Hero(1)._nextLvUpCost, 9);
        Assert.Equal(archerCost / 1.03, Hero(2)._nextLvUpCost, 9);
    }

    [Fact]
    public void Relic_catalogue_draws_every_remaining_relic_when_fewer_than_five_are_left_and_none_when_all_are_owned()
    {
        Stage(0);
        // Relics 1 to 8 are owned at level 1, which leaves four of the twelve to draw.
        SavedRelics(1, 1, 2, 3, 4, 5, 6, 7, 8);
        TestScene.Ingame.ClickRelicList();

        NoErrors();
        Assert.Equal("8/12", HeroScene.Text(catalogue, "LabelRelicCount"));
        // The refresh button's collider is off here, so it takes no taps.
        Assert.False(GameScene.Path(catalogue, "ButtonRefresh").GetComponent<BoxCollider>().enabled);
        List<string> shown = Shown();
        Assert.True(Row(3).activeSelf);
        Assert.False(Row(4).activeSelf);
        // Sorted so the check ignores row order and compares only which relics were drawn.
        shown.Sort();
        Assert.Equal(new List<string> { "Phoenix Feather", "Sage Stone", "Treasure Map", "War Drum" }, shown);

        // Relics 9 to 12 make all twelve owned.
        SavedRelics(1, 9, 10, 11, 12);
        TestScene.Ingame.ClickRelicList();

        NoErrors();
        Assert.Equal("12/12", HeroScene.Text(catalogue, "LabelRelicCount"));
        // No relic is left to draw, so even row 0 is hidden.
        Assert.False(Row(0).activeSelf);
    }

    [Fact]
    public void Relic_catalogue_refresh_is_free_when_its_timer_is_out_and_costs_topaz_while_it_runs()
    {
        Stage(0);
        TestScene.Ingame.ClickRelicList();
        // On a freshly opened catalogue the refresh is labelled free.
        Assert.Equal("FREE", HeroScene.Text(catalogue, "ButtonRefresh/#1"));

        TestScene.Ingame.RefreshRelicList();

        // Free: the timer restarts at 600 s and the next refresh costs 20 topaz.
        NoErrors();
        Assert.Equal("00:10:00", HeroScene.Text(catalogue, "LabelRefreshTime"));
        Assert.Equal("20", HeroScene.Text(catalogue, "ButtonRefresh/#1"));
        List<string> drawn = Shown();
        // Four distinct names show that no relic is drawn twice.
        Assert.Equal(4, new HashSet<string>(drawn).Count);

        // While the timer runs a refresh costs 20 topaz, refused without them.
        User.addJewel(30);
        TestScene.Ingame.RefreshRelicList();
        NoErrors();
        // One paid refresh leaves 30 − 20 = 10 topaz.
        Assert.Equal(10, User.GetJewel());
        drawn = Shown();
        // 10 topaz are short of the 20 needed, so this refresh is refused and both the balance and
        // the rows stay as they were.
        TestScene.Ingame.RefreshRelicList();
        Assert.Equal(10, User.GetJewel());
        Assert.Equal(drawn, Shown());
    }

    /// <summary>The relics on the four catalogue rows, checked against the saved catalogue slots.</summary>
    List<string> Shown()
    {
        List<string> shown = new List<string>();
        // Four rows, one for each saved catalogue slot.
        for (int r = 0; r < 4; r++)
        {
            shown.Add(HeroScene.Text(Row(r), "LabelName"));
            // The slot rows follow each other from CATALOG_RELIC_1, so adding r picks slot r; its
            // stored value is the relic's seq.
            int seq = (int)Data.getUserDataDouble((USER_ROW)(USER_ROW.CATALOG_RELIC_1 + r), USER_COLUMN.VALUE, 1);
            // Column 6 of the relic table is the name that the row must show.
            Assert.Equal(Data.getLanguageGameData(DATA_TABLE.RELICS, 6, seq), shown[r]);
        }
        return shown;
    }
}
