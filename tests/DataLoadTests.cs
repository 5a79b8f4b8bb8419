using UnityEngine;
using Xunit;

public class DataLoadTests : GameTest
{
    [Fact]
    public void The_game_and_save_data_load_at_start_and_a_saved_value_survives_a_reload()
    {
        GameScene.LoadData();
        dataScr data = MonoSingleton<dataScr>.Instance;

        Assert.True(MonoSingleton<awsScr>.Instance.onload);
        Assert.Equal("Hero_1004", data.getGameData(DATA_TABLE.PLAYER, 2));
        Assert.Equal(12, data.getGameDataTable(DATA_TABLE.HEROES).Rows.Count);
        Assert.Equal("1", data.getUserData(USER_ROW.STAGE, USER_COLUMN.VALUE));

        data.setUserData(USER_ROW.GOLD, USER_COLUMN.VALUE, "12345");
        FrameLoop.SendApplicationQuit();
        FrameLoop.Reset();

        GameScene.LoadData();
        Assert.Equal("12345", MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.GOLD, USER_COLUMN.VALUE));
    }
}
