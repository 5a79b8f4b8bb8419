/*
 * Runs the service features through the in-game scene. Stage marks chosen tutorial steps as seen
 * in PlayerPrefs before the scene starts. Each test then builds the popup objects it needs under
 * PanelPopUp, drives them through their own handlers and checks labels, balances and saved values.
 * Coupon codes come from a text file whose path is handed to ServerStandIn, and Dispose clears it
 * again. The tutorial tests leave some steps out of Stage so those steps can open when gold rises.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The service client's coupons and mail, the ranking popup, the tutorial steps and the language
/// of the texts and fonts.
/// </summary>
public class ServiceTests : GameTest
{
    static dataScr Data { get { return MonoSingleton<dataScr>.Instance; } }
    static UserDataManager User { get { return MonoSingleton<UserDataManager>.Instance; } }
    /// <summary>
    /// The path is looked up on each use, so it follows the current scene's Ingame object.
    /// </summary>
    static GameObject Popups { get { return GameScene.Path(TestScene.Ingame.gameObject, "PanelPopUp"); } }

    public override void Dispose()
    {
        // Cleared before the base teardown, so a later test starts without the coupon table.
        ServerStandIn.CouponFile = null;
        base.Dispose();
    }

    /// <summary>The stage, with the tutorial steps given as done (the rest not yet seen).</summary>
    static void Stage(params int[] chaptersDone)
    {
        foreach (int chap in chaptersDone)
        {
            // The marks are set before InGame, so the scene starts with those steps already seen.
            PlayerPrefs.SetInt("chap" + chap, 1);
        }
        TestScene.InGame();
    }

    /// <summary>
    /// Every step that the tests treat as done. Passing all of them keeps tutorials from opening
    /// during a test.
    /// </summary>
    static readonly int[] AllChapters = { 2, 3, 4, 5, 7, 8, 9, 10 };

    /// <summary>
    /// The coupon popup (21: title child 2, code field child 4) and the success (23) and failure
    /// (24) popups with their message labels (child 2), closed as the scene holds them.
    /// </summary>
    static UICouPon CouponPopups()
    {
        GameObject coupon = GameScene.Child(Popups, 21);
        TestScene.Label(coupon, "#2");
        UIInput input = GameScene.Add<UIInput>(GameScene.Child(coupon, 4));
        // This label is where SendCoupon writes the code.
        input.label = TestScene.Label(input.gameObject, "Label");
        TestScene.Label(GameScene.Child(Popups, 23), "#2");
        GameScene.Add<UICouponButton>(GameScene.Child(Popups, 23));
        TestScene.Label(GameScene.Child(Popups, 24), "#2");
        // The popups are closed after building, so the test can see which popup the answer opened.
        foreach (int i in new[] { 21, 23, 24 })
        {
            GameScene.Child(Popups, i).SetActive(false);
        }
        // UICouPon is added last, after every popup and label it uses exists.
        return GameScene.Add<UICouPon>(coupon);
    }

    static string Message(int popup)
    {
        // Child 2 holds the message label on both result popups.
        return GameScene.Child(Popups, popup).transform.GetChild(2).GetComponent<UILabel>().text;
    }

    /// <summary>The player opens the coupon popup, types the code and sends it.</summary>
    static void SendCoupon(UICouPon coupon, string code)
    {
        TestScene.Ingame.ClickCoupon();
        // The code is written straight into the input's label text, in place of typing.
        coupon.transform.GetChild(4).GetComponent<UIInput>().label.text = code;
        coupon.ClickButton();
        // 0.3 s of frames pass before the test checks the answer.
        FrameLoop.RunFor(0.3f);
    }

    [Fact]
    public void Coupon_code_sent_gives_its_topaz_once_and_a_wrong_or_empty_code_shows_the_failure()
    {
        Stage(AllChapters);
        string table = Path.Combine(persistentPath, "coupons.txt");
        Directory.CreateDirectory(persistentPath);
        // One coupon line: the code CODE, worth 30 topaz.
        File.WriteAllText(table, "CODE 30\n");
        ServerStandIn.CouponFile = table;
        UICouPon coupon = CouponPopups();

        // First send: the coupon popup closes, the success popup opens and the balance goes from 0
        // to 30.
        SendCoupon(coupon, "CODE");
        Assert.Equal("Coupon", coupon.transform.GetChild(2).GetComponent<UILabel>().text);
        Assert.False(coupon.gameObject.activeSelf);
        Assert.True(GameScene.Child(Popups, 23).activeSelf);
        Assert.Equal("You've got 30 Topaz", Message(23));
        Assert.Equal(30, User.GetJewel());
        Assert.Equal("30", TestScene.Label(TestScene.Ingame.gameObject, "PanelResource/SpriteJewel/LabelJewel").text);
        Assert.False(GameScene.Child(Popups, 24).activeSelf);

        // The same code sent again opens the failure popup with the used-code message.
        SendCoupon(coupon, "CODE");
        Assert.True(GameScene.Child(Popups, 24).activeSelf);
        Assert.Equal("This coupon has already been used.", Message(24));
        SendCoupon(coupon, "CODE2");
        Assert.Equal("Invalid coupon code.", Message(24));
        SendCoupon(coupon, "");
        Assert.Equal("Please enter a coupon code.", Message(24));
        // None of the refused codes changed the balance.
        Assert.Equal(30, User.GetJewel());
    }

    [Fact]
    public void Mail_list_reads_the_server_mail_box_which_starts_empty()
    {
        Stage(AllChapters);
        List<string> log = new List<string>();
        // Every log line is collected so the exact messages can be compared.
        Application.logMessageReceived += (text, stack, type) => log.Add(text);

        TestScene.Ingame.ClickMailList();
        Assert.Empty(MonoSingleton<awsScr>.Instance.mDic);
        // The mail box is empty, and the click logs exactly these two lines in this order.
        Assert.Equal(new[] { "click mail list", "0" }, log);

        // The mail popup (its grid under child 4) lists numbered rows, Id from 1.
        GameObject popup = GameScene.Path(Popups, "PanelMailList");
        // The popup is closed while the grid and list are attached, then opened again.
        popup.SetActive(false);
        UIReuseGrid grid = GameScene.Add<UIReuseGrid>(GameScene.Child(GameScene.Child(popup, 4), 0));
        UIPopUpMailList mail = popup.AddComponent<UIPopUpMailList>();
        popup.SetActive(true);
        mail.ClickMailButton();
        // The grid gets twenty rows, Id "1" to "20", even though the server mail box was empty.
        Assert.Equal(20, grid.DataList.Count);
        Assert.Equal("1", ((itemCellData)grid.DataList[0]).Id);
        Assert.Equal("20", ((itemCellData)grid.DataList[19]).Id);
    }

    [Fact]
    public void Ranking_popup_opens_on_tab_1_and_a_tab_button_switches_the_page()
    {
        Stage(AllChapters);
        // The ranking popup's tabs (child 1 the selected mark), pages and texts the code names.
        GameObject pop = GameScene.Path(Popups, "PanelRanking");
        GameScene.Build(pop, "tab1:UIButton", "tab2:UIButton", "tab3:UIButton", "tab1/#1", "tab2/#1", "tab3/#1",
            "back/title:UILabel", "back/timeLimitText:UILabel", "rebirthText:UILabel", "tab3Parent",
            "tab1Parent/info:UILabel", "tab1Parent/ranking1/rewardText:UILabel", "tab2Parent/info:UILabel");
        for (int i = 1; i <= 6; i++)
        {
            GameScene.Build(pop, "tab2Parent/ranking" + i + "/rewardText:UILabel");
        }
        rankingManager ranking = TestScene.UIRoot.AddComponent<rankingManager>();
        // The manager sits on the UI root and is given the popup before init runs.
        ranking.pop = pop;

        ranking.init();
        // init opens tab 1: its page shows and tab 2's page stays hidden.
        Assert.Equal("Ranking", TestScene.Label(pop, "back/title").text);
        Assert.Equal("Ranking text in progress and not attend 1", TestScene.Label(pop, "back/timeLimitText").text);
        Assert.True(pop.transform.FindChild("tab1Parent").gameObject.activeSelf);
        Assert.False(pop.transform.FindChild("tab2Parent").gameObject.activeSelf);
        Assert.Equal("Ranking tab rules", TestScene.Label(pop, "tab1Parent/info").text);
        Assert.Equal("Ranking tab rules reward", TestScene.Label(pop, "tab1Parent/ranking1/rewardText").text);

        // A tap on tab 2 through NGUI runs the handler init wired (once, after a second init).
        ranking.init();
        pop.transform.FindChild("tab2").gameObject.SendMessage("OnClick");
        Assert.True(pop.transform.FindChild("tab2Parent").gameObject.activeSelf);
        Assert.False(pop.transform.FindChild("tab1Parent").gameObject.activeSelf);
        Assert.True(pop.transform.FindChild("tab2").GetChild(1).gameObject.activeSelf);
        Assert.False(pop.transform.FindChild("tab1").GetChild(1).gameObject.activeSelf);
        Assert.Equal("Ranking tab reward text1", TestScene.Label(pop, "tab2Parent/info").text);
        Assert.Equal("Ranking tab reward text2", TestScene.Label(pop, "tab2Parent/ranking6/rewardText").text);
        // A single onClick entry after two init calls shows that init does not add the handler
        // twice.
        Assert.Single(pop.transform.FindChild("tab2").GetComponent<UIButton>().onClick);
    }

    [Fact]
    public void Tutorial_step_starts_when_gold_passes_its_mark_and_ends_with_its_last_button()
    {
        // Step 2 is left out, so it is the step that can open.
        Stage(3, 4, 5, 7, 8, 9, 10);
        UITutorialSystem tutorial = MonoSingleton<UITutorialSystem>.Instance;
        GameObject step = tutorial.transform.GetChild(2).gameObject;
        GameObject title = tutorial.transform.GetChild(11).gameObject;
        Assert.False(step.activeSelf);

        // Gold of 7 is enough to open step 2 (child 2) with its title (child 11).
        User.SetGold(7);
        Assert.True(step.activeSelf);
        Assert.True(title.activeSelf);
        Assert.Equal("Level up your hero", title.transform.GetChild(1).GetComponent<UILabel>().text);
        // The step's mark is written as the step opens.
        Assert.Equal(1, PlayerPrefs.GetInt("chap2"));

        // The step's last hint button: the player's tap, and the step is over.
        double taps = Data.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, 2);
        // The tap counter in ACHIEVE row 2, VALUE3 was read first, so this final button can be
        // shown to add exactly one.
        tutorial.TapUpgradeChap_3();
        Assert.False(step.activeSelf);
        Assert.False(title.activeSelf);
        Assert.False(tutorial._isIngTutorial);
        Assert.Equal(taps + 1, Data.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, 2));
    }

    [Fact]
    public void Tutorial_gold_steps_open_one_at_a_time_in_the_order_2_4_3_and_only_once()
    {
        // Steps 2, 3 and 4 are left out, so gold can open each of them.
        Stage(5, 7, 8, 9, 10);
        UITutorialSystem tutorial = MonoSingleton<UITutorialSystem>.Instance;

        User.SetGold(200);
        Assert.True(tutorial.transform.GetChild(2).gameObject.activeSelf);
        // While a step runs no other opens, and its mark stays unset.
        User.SetGold(300);
        Assert.False(tutorial.transform.GetChild(4).gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("chap4"));

        // AllCloseTutorial ends the running step, so the next gold change can open another.
        tutorial.AllCloseTutorial();
        User.SetGold(400);
        Assert.True(tutorial.transform.GetChild(4).gameObject.activeSelf);
        tutorial.AllCloseTutorial();
        User.SetGold(500);
        Assert.True(tutorial.transform.GetChild(3).gameObject.activeSelf);
        tutorial.AllCloseTutorial();

        // With steps 2, 4 and 3 done, no step is left for gold to open.
        User.SetGold(600);
        Assert.False(tutorial._isIngTutorial);
    }

    [Fact]
    public void Language_texts_follow_IS_KOREA_column_by_column_and_so_does_the_font()
    {
        TestScene.LoadData();
        GameObject root = new GameObject("labels");
        UILabel label = TestScene.Label(root, "a/b");
        // The label is inactive, yet ChangeFont still sets its font.
        label.gameObject.SetActive(false);

        // SHOP_TOPAZ COST_VALUE_K (column 11) and COST_VALUE_E (column 12) differ in the shipped data.
        PlayerPrefs.SetInt(Constant.Constant.IS_KOREA, 0);
        // With IS_KOREA at 0, column 12 gives "1200".
        Assert.Equal("1200", Data.getLanguageGameData(DATA_TABLE.SHOP_TOPAZ, 12, 1));
        Constant.Constant.ChangeFont(root);
        // IS_KOREA 0 selects the first of the scene's fonts.
        Assert.Same(GameScene.Main.fonts[0], label.trueTypeFont);

        PlayerPrefs.SetInt(Constant.Constant.IS_KOREA, 1);
        // With IS_KOREA at 1, the same column-12 request gives "$0.99", so the flag picks which
        // cost column is read.
        Assert.Equal("$0.99", Data.getLanguageGameData(DATA_TABLE.SHOP_TOPAZ, 12, 1));
        Constant.Constant.ChangeFont(root);
        // IS_KOREA 1 selects the second font.
        Assert.Same(GameScene.Main.fonts[1], label.trueTypeFont);
    }
}
