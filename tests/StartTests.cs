using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void A_new_save_shows_the_prologue_and_the_next_start_goes_through_the_title_to_the_first_wave()
    {
        // mainManager's own Start: a new save plays the prologue (English, child 7), whose first
        // chapter page waits for the player's tap; no bundle or data is loaded.
        mainManager main = GameScene.StartScene(TEST.RELEASE);
        FrameLoop.RunFor(6f);
        Transform pages = main.prologuePanel.transform.GetChild(7).GetChild(0);
        Assert.True(pages.GetChild(0).gameObject.activeInHierarchy);
        Assert.False(pages.GetChild(1).gameObject.activeInHierarchy);
        Assert.False(main.titlePanel.activeSelf);
        Assert.Null(GameObject.Find("UI Root(Clone)"));
        FrameLoop.SendApplicationQuit();
        FrameLoop.Reset();

        // The next start: title, the bundles (the UI Root among them) and the data, then Stage_01.
        main = GameScene.StartScene(TEST.RELEASE);
        FrameLoop.RunFor(6f);
        Assert.False(main.prologuePanel.activeSelf);
        Assert.True(main.onLoad);
        Assert.False(main.titlePanel.activeSelf);
        Assert.NotNull(GameObject.Find("UI Root(Clone)"));
        Assert.Equal("Stage_01", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(UnitManager.Instance._isBattleStart);
        Assert.Equal("1", MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.STAGE, USER_COLUMN.VALUE));
    }
}
