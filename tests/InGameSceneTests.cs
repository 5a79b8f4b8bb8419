/*
 * Loads the in-game scene once and checks its opening state through the scene's labels and
 * objects: the stage and wave labels, the active player, and a started battle holding exactly one
 * live enemy.
 */
using UnityEngine;
using Xunit;

public class InGameSceneTests : GameTest
{
    [Fact]
    public void The_stage_starts_at_stage_1_wave_1_with_the_player_and_a_first_wave_enemy()
    {
        TestScene.InGame();

        Assert.Equal("1", TestScene.Label(TestScene.Ingame.gameObject, "PanelResource/stageUIParent/stageWaveBack/LabelStage").text);
        Assert.Equal("-1", TestScene.Label(TestScene.Ingame.gameObject, "PanelResource/stageUIParent/stageWaveBack/LabelWave").text);

        Assert.True(TestScene.Player.gameObject.activeInHierarchy);
        Assert.Equal("p_Hero_1004_0_0", TestScene.Player.name);

        // Wave 1 of stage 1: one enemy of the stage's normal list (STAGE_MAP row 1, 600101001).
        Assert.True(TestScene.Units._isBattleStart);
        Assert.Equal(1, TestScene.Units.EnemyCount);
        UnitBase enemy = TestScene.Units._troopList[1][0]._unit[0];
        // Any of the three prefabs passes, so the check holds whichever enemy the wave draws.
        Assert.Contains(enemy._attribute._prefabName, new[] { "Enemy_Goblin", "Enemy_Orc", "Enemy_Skeleton_Archer" });
        Assert.False(enemy._attribute.isDie);
        Assert.True(enemy._attribute._hp > 0);
        Assert.True(enemy.gameObject.activeInHierarchy);
    }
}
