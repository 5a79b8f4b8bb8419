using UnityEngine;
using Xunit;

public class InGameSceneTests : GameTest
{
    [Fact]
    public void The_stage_starts_at_stage_1_wave_1_with_the_player_and_a_first_wave_enemy()
    {
        GameScene.InGame();

        Assert.Equal("1", GameScene.Label(GameScene.Ingame.gameObject, "PanelResource/stageUIParent/stageWaveBack/LabelStage").text);
        Assert.Equal("-1", GameScene.Label(GameScene.Ingame.gameObject, "PanelResource/stageUIParent/stageWaveBack/LabelWave").text);

        Assert.True(GameScene.Player.gameObject.activeInHierarchy);
        Assert.Equal("p_Hero_1004_0_0", GameScene.Player.name);

        // Wave 1 of stage 1: one enemy of the stage's normal list (STAGE_MAP row 1, 600101001).
        Assert.True(GameScene.Units._isBattleStart);
        Assert.Equal(1, GameScene.Units.EnemyCount);
        UnitBase enemy = GameScene.Units._troopList[1][0]._unit[0];
        Assert.Contains(enemy._attribute._prefabName, new[] { "Enemy_Goblin", "Enemy_Orc", "Enemy_Skeleton_Archer" });
        Assert.False(enemy._attribute.isDie);
        Assert.True(enemy._attribute._hp > 0);
        Assert.True(enemy.gameObject.activeInHierarchy);
    }
}
