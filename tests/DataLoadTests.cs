/*
 * Loads the game and save data, checks sample values from the player, heroes and stage save and
 * the first cell of each listed table plus one effect entry, then saves a gold value, quits,
 * resets and loads again to see it kept.
 */
using UnityEngine;
using Xunit;

public class DataLoadTests : GameTest
{
    [Fact]
    public void The_game_and_save_data_load_at_start_and_a_saved_value_survives_a_reload()
    {
        TestScene.LoadData();
        dataScr data = MonoSingleton<dataScr>.Instance;

        Assert.True(MonoSingleton<awsScr>.Instance.onload);
        Assert.Equal("Hero_1004", data.getGameData(DATA_TABLE.PLAYER, 2));
        Assert.Equal(12, data.getGameDataTable(DATA_TABLE.HEROES).Rows.Count);
        Assert.Equal("1", data.getUserData(USER_ROW.STAGE, USER_COLUMN.VALUE));
        // A value from each table that a job reads.
        foreach (DATA_TABLE table in new[] { DATA_TABLE.PLAYER_SKILL, DATA_TABLE.HEROES_SKILL, DATA_TABLE.HEROES_SKILL_INFO,
            DATA_TABLE.RELICS, DATA_TABLE.RELICS_OPTION, DATA_TABLE.EQUIPMENT, DATA_TABLE.EQUIPMENT_OPTION, DATA_TABLE.ENEMY,
            DATA_TABLE.STAGE_ENEMY_RANDOM, DATA_TABLE.STAGE_MAP, DATA_TABLE.ACHIEVE, DATA_TABLE.SHOP_ITEM, DATA_TABLE.SHOP_TOPAZ,
            DATA_TABLE.SYSTEM, DATA_TABLE.FORMULA, DATA_TABLE.BOSS_EVENT, DATA_TABLE.AD, DATA_TABLE.STATUS, DATA_TABLE.QUEST })
        {
            // Second argument is the column and third the row, so this checks the first column of
            // the first row.
            Assert.NotEqual(string.Empty, data.getGameData(table, 1, 1));
        }
        // The effect data is read by name before GetData asks for it.
        Singleton<DataManager>.Instance.ReadData("DATA_EFFECT");
        Assert.Equal("FIRING", Singleton<DataManager>.Instance.GetData("DATA_EFFECT").GetString("FX_ARROW", "FIRING_EQUIP_TYPE"));

        data.setUserData(USER_ROW.GOLD, USER_COLUMN.VALUE, "12345");
        // Quit comes before Reset so the game can write its save; the persistent folder survives
        // until GameTest.Dispose, so the second load reads it.
        FrameLoop.SendApplicationQuit();
        FrameLoop.Reset();

        TestScene.LoadData();
        Assert.Equal("12345", MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.GOLD, USER_COLUMN.VALUE));
    }
}
