using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The shop: topaz bought from the store, boosts bought with topaz (and their run on the boost
/// strip), the rewarded-ad box and the free topaz video.
/// </summary>
public class ShopTests : GameTest
{
    static dataScr Data { get { return MonoSingleton<dataScr>.Instance; } }
    static UserDataManager User { get { return MonoSingleton<UserDataManager>.Instance; } }

    static double Topaz { get { return User.GetJewel(); } }
    static string JewelLabel { get { return TestScene.Label(TestScene.Ingame.gameObject, "PanelResource/SpriteJewel/LabelJewel").text; } }
    static double UserValue(USER_ROW row) { return Data.getUserDataDouble(row, USER_COLUMN.VALUE, 1); }

    // The gold of a kill against the stage's base reward (the stage moves on while a boost runs).
    static double GoldFactor()
    {
        return User.getRewardGold() / MonoSingleton<BasicCalculator>.Instance.GetEnemyReward(UserValue(USER_ROW.STAGE), UserValue(USER_ROW.WAVE));
    }

    public override void Dispose()
    {
        Advertisement.SetReady("rewardedVideo", false);
        base.Dispose();
    }

    /// <summary>
    /// The stage with a player who has seen the tutorials (so no step closes the shop), the shop's
    /// two scroll grids, the popups the shop opens and the boost icon as the bundle's prefab holds it.
    /// </summary>
    static void Stage()
    {
        foreach (string chap in new[] { "chap2", "chap3", "chap4", "chap5", "chap7", "chap8", "chap9", "chap10" })
        {
            PlayerPrefs.SetInt(chap, 1);
        }
        TestScene.InGame();
        ShopGrid("PanelJewel", ITEM_TYPE.JEWEL, 5);
        ShopGrid("PanelItem", ITEM_TYPE.ITEM, 9);
        GameObject popups = GameScene.Path(TestScene.Ingame.gameObject, "PanelPopUp");
        // Popup 20: the reward notice with its label (child 3) and its button (child 2).
        TestScene.Label(GameScene.Child(popups, 20), "#3");
        GameScene.Add<UIButton>(GameScene.Child(GameScene.Child(popups, 20), 2));
        foreach (string box in new[] { "PanelPPLBox2", "PanelPPLReward2" })
        {
            GameScene.Build(popups, box + "/adsIcon:UISprite", box + "/effectDesc:UILabel", box + "/Image Button:UIButton", box + "/CloseButton:UIButton");
        }
        foreach (Transform popup in popups.transform)
        {
            popup.gameObject.SetActive(false);
        }
        // The shop's panels closed until its tab opens them.
        GameScene.Path(TestScene.Ingame.gameObject, "PanelBottom/PanelItem").SetActive(false);
        GameScene.Path(TestScene.Ingame.gameObject, "PanelBottom/PanelJewel").SetActive(false);
    }

    /// <summary>A shop panel's scroll grid with its cells, each as the cell prefab holds it.</summary>
    static void ShopGrid(string panel, ITEM_TYPE type, int cells)
    {
        GameObject grid = GameScene.Path(TestScene.Ingame.gameObject, "PanelBottom/" + panel + "/Scroll/Grid");
        GameScene.Add<UIReuseGrid>(grid);
        for (int i = 0; i < cells; i++)
        {
            GameObject go = GameScene.Path(grid, "Cell" + i);
            go.SetActive(false);
            itemCell cell = go.AddComponent<itemCell>();
            cell.type = type;
            GameScene.Build(go, "Icon:UISprite,UIButton", "Button:UIButton,BoxCollider", "Button2:UIButton", "Button/On:UISprite", "Button/Off:UISprite");
            cell.icon = go.transform.FindChild("Icon").GetComponent<UISprite>();
            cell.name = TestScene.Label(go, "Name");
            cell.cost = new[] { TestScene.Label(go, "Cost") };
            cell.desc = new[] { TestScene.Label(go, "Desc") };
            cell.buttonText = new[] { TestScene.Label(go, "Button/Text") };
            cell.button = new[] { go.transform.FindChild("Button").GetComponent<UIButton>(), go.transform.FindChild("Button2").GetComponent<UIButton>() };
            cell.enable = new[] { go.transform.FindChild("Button/On").GetComponent<UISprite>() };
            cell.disable = new[] { go.transform.FindChild("Button/Off").GetComponent<UISprite>() };
        }
    }

    static itemCell Cell(string panel, int index)
    {
        return GameScene.Path(TestScene.Ingame.gameObject, "PanelBottom/" + panel + "/Scroll/Grid/Cell" + index).GetComponent<itemCell>();
    }

    static void Press(UIButton button)
    {
        button.gameObject.SendMessage("OnClick");
    }

    static GameObject Popup(string name)
    {
        return TestScene.Ingame.getPopup(0, name);
    }

    /// <summary>Runs the frame loop for a span of game time in frames of one second.</summary>
    static void RunSeconds(float seconds)
    {
        float frame = FrameLoop.FrameSeconds;
        FrameLoop.FrameSeconds = 1f;
        try
        {
            FrameLoop.RunFor(seconds);
        }
        finally
        {
            FrameLoop.FrameSeconds = frame;
        }
    }

    [Fact]
    public void Shop_topaz_product_bought_credits_its_topaz_only_when_the_store_has_paid()
    {
        Stage();
        MonoSingleton<UIPanelBottomButton>.Instance.ClickItem();
        // Its topaz page.
        MonoSingleton<UIPanelBottomButton>.Instance.ClickCategoryJewel();
        itemCell first = Cell("PanelJewel", 0);
        Assert.Equal("$0.99", first.cost[0].text);
        Assert.Equal("100 topaz", first.desc[0].text);

        // The store answers unpaid: nothing changes.
        Press(first.button[0]);
        Assert.Equal(0, Topaz);
        Assert.Equal(0, UserValue(USER_ROW.TOTAL_TOPAZ_BUY));

        try
        {
            StoreStandIn.ApproveNext("topaz_01");
            Press(first.button[0]);
        }
        finally
        {
            // Takes back an approval the press did not use.
            StoreStandIn.Purchase("topaz_01");
        }
        Assert.Equal(100, Topaz);
        Assert.Equal("100", JewelLabel);
        Assert.Equal(100, UserValue(USER_ROW.TOTAL_TOPAZ_BUY));
        Assert.Equal(100, UserValue(USER_ROW.TOTAL_TOPAZ));
        // The server holds the same balance: a re-sync keeps it.
        MonoSingleton<awsScr>.Instance.getCurrency();
        Assert.Equal(100, Topaz);
    }

    [Fact]
    public void Shop_gold_boost_bought_with_topaz_spends_on_the_server_doubles_gold_and_ends_after_its_retention_time()
    {
        Stage();
        User.addJewel(100);
        Assert.Equal(1, GoldFactor(), 6);
        MonoSingleton<UIPanelBottomButton>.Instance.ClickItem();
        itemCell goldRush = Cell("PanelItem", 5);
        Assert.Equal("Gold Rush", goldRush.name.text);
        Assert.Equal("30", goldRush.cost[0].text);
        Assert.Equal("BUY", goldRush.buttonText[0].text);

        Press(goldRush.button[0]);
        FrameLoop.RunFrames(1);

        // The spend went through modifyTopaz: the client, the label and the server are all lower,
        // and the use total grew by the amount spent (UserDataManager:1220).
        Assert.Equal(70, Topaz);
        Assert.Equal("70", JewelLabel);
        Assert.Equal(30, UserValue(USER_ROW.TOTAL_TOPAZ_USE));
        MonoSingleton<awsScr>.Instance.getCurrency();
        Assert.Equal(70, Topaz);
        // Gold Rush (+100 %) is on: one icon on the strip, rewards doubled, no second copy for sale.
        Assert.Single(User.effBottom.list);
        Assert.Equal(EFFECT_ITEM.SHOP_GOLD, User.effBottom.list[0].eff);
        Assert.Equal(2, GoldFactor(), 6);
        Assert.False(goldRush.button[0].GetComponent<BoxCollider>().enabled);
        Press(goldRush.button[0]);
        Assert.Equal(70, Topaz);

        // RETENTION_TIME 1800 s.
        RunSeconds(1790);
        Assert.Equal(2, GoldFactor(), 6);
        RunSeconds(15);
        Assert.Empty(User.effBottom.list);
        Assert.Equal(1, GoldFactor(), 6);
        Assert.False(User.shopBuy[2]);
    }

    [Fact]
    public void Shop_boost_copies_expire_one_by_one_and_the_expired_copy_is_the_one_removed()
    {
        Stage();
        effectBottom strip = User.effBottom;
        double bonus = Data.relicOption._EnemyGold[0];

        // Gold Rush from its own cell (slot 2, 4 s left) and from the Boost Pack (shop slot 6,
        // 10 s left), stacked on one icon.
        strip.insert(EFFECT_ITEM.SHOP_GOLD, 4, 2);
        strip.insert(EFFECT_ITEM.SHOP_GOLD, 10, 6);
        FrameLoop.RunFrames(1);
        Assert.Single(strip.list);
        Assert.Equal(bonus + 20000, Data.relicOption._EnemyGold[0]);
        Assert.Equal("2", strip.list[0].obj.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UILabel>().text);

        // The first copy runs out first: its shop id and time go, the other copy's stay together
        // (effectBottom:661), and that second counts for it too: 6 s left.
        BattleTests.RunUntil(() => strip.list[0].repList.Count == 1, 5f);
        FrameLoop.RunFrames(1);
        Assert.Single(strip.list);
        Assert.Equal(new[] { 6 }, strip.list[0].shopIdList);
        Assert.Equal(6, Assert.Single(strip.list[0].repList));
        Assert.False(User.shopBuy[2]);
        Assert.True(User.shopBuy[6]);
        Assert.Equal(bonus + 10000, Data.relicOption._EnemyGold[0]);

        FrameLoop.RunFor(6.5f);
        Assert.Empty(strip.list);
        Assert.False(User.shopBuy[6]);
        Assert.Equal(bonus, Data.relicOption._EnemyGold[0]);
    }

    [Fact]
    public void Shop_boost_list_shows_the_remaining_time_in_whole_minutes()
    {
        Stage();
        // The boost list popup with its grid of EFFECT cells (scene content).
        GameObject list = GameScene.Path(TestScene.Ingame.gameObject, "PanelPopUp/PanelEffectList");
        list.SetActive(false);
        list.AddComponent<UIPopUpEffectList>();
        GameObject grid = GameScene.Path(list, "Scroll/Grid");
        grid.AddComponent<UIReuseGrid>();
        GameObject go = GameScene.Path(grid, "Cell0");
        go.SetActive(false);
        itemCell cell = go.AddComponent<itemCell>();
        cell.type = ITEM_TYPE.EFFECT;
        cell.name = TestScene.Label(go, "Name");
        cell.desc = new[] { TestScene.Label(go, "Time"), TestScene.Label(go, "Effect") };

        // 90 min 30 s of Tap Fury; the player taps its icon on the strip.
        User.effBottom.insert(EFFECT_ITEM.SHOP_TAP_ATTACK, 5430, 1);
        FrameLoop.RunFrames(1);
        User.effBottom.list[0].obj.GetComponent<effectBottom>().itemClick();

        Assert.True(list.activeSelf);
        Assert.Equal("Tap Fury", cell.name.text);
        Assert.Equal("Tap damage +100%", cell.desc[1].text);
        Assert.StartsWith("90 min ", cell.desc[0].text);

        // The strip's timer rewrites it every second (effectBottom:635).
        FrameLoop.RunFor(2f);
        Assert.StartsWith("90 min ", cell.desc[0].text);
        Assert.EndsWith(" sec", cell.desc[0].text);
    }

    [Fact]
    public void Shop_ad_box_shows_only_when_an_ad_is_ready_and_its_video_opens_the_reward_whose_boost_keeps_its_time_over_a_restart()
    {
        Stage();
        GameObject box = TestScene.Ingame.getResource("PPLBoxButton2");
        // The box waits hidden in the scene until the game shows it.
        box.SetActive(false);

        // AD_POP_TERM (FORMULA row 30) is 120 s.
        FrameLoop.RunFor(125f);
        Assert.False(box.activeSelf);

        Advertisement.SetReady("rewardedVideo", true);
        FrameLoop.RunFor(160f);
        Assert.True(box.activeSelf);
        Assert.StartsWith("icon_ad_", box.transform.FindChild("icon").GetComponent<UISprite>().spriteName);

        // The player opens the box (the Gold ad) and plays its video.
        User.currentAD = AD_ROW.GOLD_INCREASE;
        TestScene.Ingame.ClickPPIBox2();
        Assert.True(Popup("PanelPPLBox2").activeSelf);
        Assert.Equal("100% more gold,\n300 sec", Popup("PanelPPLBox2").transform.FindChild("effectDesc").GetComponent<UILabel>().text);
        Press(Popup("PanelPPLBox2").transform.FindChild("Image Button").GetComponent<UIButton>());
        FrameLoop.RunFor(0.2f);

        Assert.False(box.activeSelf);
        Assert.False(Popup("PanelPPLBox2").activeSelf);
        Assert.Equal(1, UserValue(USER_ROW.TOTAL_ADS_VIEW));
        Assert.True(Popup("PanelPPLReward2").activeSelf);

        // Taking the reward starts the ad's gold boost.
        Press(Popup("PanelPPLReward2").transform.FindChild("Image Button").GetComponent<UIButton>());
        FrameLoop.RunFrames(1);
        Assert.Equal(EFFECT_ITEM.AD_GOLD, Assert.Single(User.effBottom.list).eff);

        // 100 of its 300 s run; the game leaves (the pause saves the boost) and starts again.
        RunSeconds(100);
        FrameLoop.SendApplicationPause(true);
        FrameLoop.SendApplicationQuit();
        FrameLoop.Reset();
        TestScene.InGame();
        effectBottom.effectItem boost = Assert.Single(User.effBottom.list);
        Assert.Equal(EFFECT_ITEM.AD_GOLD, boost.eff);
        Assert.Equal(200, Assert.Single(boost.repList));
    }

    [Fact]
    public void Shop_free_topaz_video_is_off_without_a_ready_ad_and_grants_its_topaz_once_however_often_its_popup_opened()
    {
        Stage();
        MonoSingleton<UIPanelBottomButton>.Instance.ClickItem();
        itemCell free = Cell("PanelItem", 0);
        Assert.Equal("FREE", free.buttonText[0].text);
        Assert.True(free.disable[0].gameObject.activeSelf);
        Press(free.button[0]);
        Assert.False(TestScene.Ingame.getPopup(20).activeSelf);

        Advertisement.SetReady("rewardedVideo", true);
        User.ClickBottomMenu(4);
        Assert.True(free.enable[0].gameObject.activeSelf);

        // Two videos watched: the reward popup (20) opened twice (UIIngamePanel:877).
        Press(free.button[0]);
        Advertisement.SetReady("rewardedVideo", true);
        Press(free.button[0]);
        GameObject popup = TestScene.Ingame.getPopup(20);
        Assert.True(popup.activeSelf);
        Assert.Equal("5 Topaz", popup.transform.GetChild(3).GetComponent<UILabel>().text);

        Press(popup.transform.GetChild(2).GetComponent<UIButton>());
        Assert.Equal(5, Topaz);
        Assert.Equal("5", JewelLabel);
        Assert.Equal(1, UserValue(USER_ROW.TOTAL_ADS_VIEW));
        Assert.False(popup.activeSelf);
    }
}
