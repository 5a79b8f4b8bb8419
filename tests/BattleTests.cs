using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle of the in-game scene: units hit and killed, the player's taps (by hand, critical, and
/// by the auto-tap boost), waves, the boss wave, the next stage and the step back after a lost
/// fight.
/// </summary>
public class BattleTests : GameTest
{
    // ---- helpers ----

    internal static UnitBase Enemy(int slot = 0)
    {
        return TestScene.Units._troopList[1][slot]._unit[0];
    }

    internal static UnitBase Hero()
    {
        return TestScene.Units._troopList[0][0]._unit[0];
    }

    /// <summary>A hit as a unit's attack lands it (UnitBase.HitTarget): with a damage label.</summary>
    internal static void Hit(UnitBase unit, double damage, Constant.DAMAGE_TYPE stateOver = Constant.DAMAGE_TYPE.NORMAL, float property = 1f, float time = 2f)
    {
        unit.SetDamage(damage, null, unit.transform.position + Vector3.back, Constant.ATTACK_DAMAGE_TYPE.NORMAL, (int)stateOver, property, time, true);
    }

    internal static void KillWave()
    {
        foreach (TroopController troop in TestScene.Units._troopList[1].Where(t => t != null && t._unit[0].gameObject.activeSelf))
        {
            Hit(troop._unit[0], troop._unit[0]._attribute._hp);
        }
    }

    internal static double User(USER_ROW row)
    {
        return MonoSingleton<dataScr>.Instance.getUserDataDouble(row, USER_COLUMN.VALUE, 1);
    }

    internal static void SetUser(USER_ROW row, double value)
    {
        MonoSingleton<dataScr>.Instance.setUserData(row, USER_COLUMN.VALUE, value.ToString(), 1);
    }

    internal static void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += FrameLoop.FrameSeconds)
        {
            FrameLoop.RunFrames(1);
        }
        Assert.True(done(), "not reached within " + seconds + " s");
    }

    /// <summary>The stage starts, the save is put at the wave before, that wave is won and the given wave fights.</summary>
    internal static void FightWave(int stage, int wave)
    {
        TestScene.InGame();
        SetUser(USER_ROW.STAGE, stage);
        SetUser(USER_ROW.WAVE, wave - 1);
        KillWave();
        RunUntil(() => TestScene.Units._isBattleStart && User(USER_ROW.WAVE) == wave, 5f);
    }

    static string Text(string path)
    {
        return TestScene.Label(TestScene.Ingame.gameObject, path).text;
    }

    const string StageLabel = "PanelResource/stageUIParent/stageWaveBack/LabelStage";
    const string WaveLabel = "PanelResource/stageUIParent/stageWaveBack/LabelWave";
    const string BossNameLabel = "PanelResource/PanelBossName/#0";
    const string BossHpLabel = "PanelResource/PanelBossName/#1";

    static UILabel[] DamageLabels()
    {
        return TestScene.Ingame.transform.FindChild("PanelDamageBundle").GetComponentsInChildren<UILabel>()
            .Where(label => label.gameObject.activeInHierarchy).ToArray();
    }

    static double Formula(int row)
    {
        return MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, 1, row);
    }

    // The tap damage of player level 1: TAP_DAMAGE_VAL1 * 1 * TAP_DAMAGE_VAL2^1 (FORMULA rows 1, 2).
    static double LevelOneTap()
    {
        return Formula(1) * Math.Pow(Formula(2), 1);
    }

    // Scene content: no script calls UnitManager.UnLockPlayerTap, which lets the avatar's taps hit
    // once a wave has started (UserCharacter.BattleStart locks them every wave); the scene calls
    // it, so the tap tests call it as the scene does.
    static void SceneUnlocksTaps()
    {
        TestScene.Units.UnLockPlayerTap();
    }

    // ---- units (issue 6) ----

    [Fact]
    public void A_hit_lowers_the_enemy_hp_kills_it_at_zero_and_the_kill_pays_its_coin_value_once()
    {
        TestScene.InGame();
        UnitBase enemy = Enemy();
        double hp = enemy._attribute._hp;
        double gold = User(USER_ROW.GOLD);
        // MakeUnit gives a ranged enemy (ENEMY CLASS 2) the ranged controller, a melee one (0) the melee.
        Assert.IsType(enemy._attribute._class == Constant.UNIT_KIND.ARCHER ? typeof(RangeEnemyController) : typeof(EnemyController), enemy);

        Hit(enemy, 1);

        Assert.Equal(hp - 1, enemy._attribute._hp, 6);
        Assert.Equal(Constant.Constant.GetTextUnit(hp - 1, false), Text(BossHpLabel));
        Assert.Equal(Math.Floor((hp - 1) / hp * 100) / 100, TestScene.UIRoot.transform.FindChild("IngamePanel/PanelBattleBar/SpriteHp").GetComponent<UISprite>().fillAmount, 3);
        Assert.False(enemy._attribute.isDie);

        Hit(enemy, 100);

        Assert.Equal(0, enemy._attribute._hp);
        Assert.True(enemy._attribute.isDie);
        Assert.Equal(UnitBase.UNIT_STATE.DEATH, enemy._state);
        // Stage 1 wave 1 pays ENEMY_REWARD: (VAL1 * 0 * VAL2 + 1) * VAL3^1 = 1.03 gold.
        Assert.Equal(1.03, enemy._attribute._CoinValue, 6);
        Assert.Equal(gold + 1.03, User(USER_ROW.GOLD), 6);
        Assert.Equal(Constant.Constant.GetTextUnit(gold + 1.03, false), TestScene.Ingame._goldLabel.text);

        // A dead unit takes no more damage and pays no second reward.
        Hit(enemy, 100);
        Assert.Equal(gold + 1.03, User(USER_ROW.GOLD), 6);

        // After the death animation it is gone from the field and from the wave's count.
        FrameLoop.RunFor(1.1f);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(0, TestScene.Units.EnemyCount);
        Assert.False(TestScene.Units._isBattleStart);
    }

    [Fact]
    public void A_ranged_enemy_out_of_reach_gets_its_path_from_the_grid_and_can_ask_for_the_next()
    {
        UnityEngine.Random.InitState(3); // a ranged enemy (ENEMY CLASS 2) comes in the first waves
        TestScene.InGame();
        RangeEnemyController ranged;
        for (int wave = 1; (ranged = TestScene.Units._troopList[1].Where(t => t != null && t._unit[0].gameObject.activeSelf)
            .Select(t => t._unit[0]).OfType<RangeEnemyController>().FirstOrDefault()) == null; wave++)
        {
            Assert.True(wave < 9, "no ranged enemy before the boss wave");
            KillWave();
            RunUntil(() => TestScene.Units._isBattleStart && User(USER_ROW.WAVE) == wave + 1, 5f);
        }
        Func<string, object> field = name => typeof(UnitBase).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ranged);

        // It walks on the heroes and repaths on the way (UnitBase.PathMoveUpdate): the Seeker's
        // answer brings the path and clears the request.
        RunUntil(() => ((List<Vector3>)field("_vectorPath")).Count > 0, 3f);
        Assert.False((bool)field("_pathRequest"));
    }

    [Fact]
    public void The_enemy_hp_bar_fills_to_the_whole_percent_at_or_below_the_hp_left_in_every_band()
    {
        TestScene.InGame();
        UnitBase enemy = Enemy();
        double hp = enemy._attribute._hp;
        UISprite bar = TestScene.UIRoot.transform.FindChild("IngamePanel/PanelBattleBar/SpriteHp").GetComponent<UISprite>();

        // Just under each band's top: 79.5%, 59.5%, 39.5% and 19.5% left.
        foreach (double left in new[] { 0.795, 0.595, 0.395, 0.195 })
        {
            Hit(enemy, enemy._attribute._hp - hp * left);
            Assert.Equal(Math.Floor(left * 100) / 100, bar.fillAmount, 3);
        }
    }

    // ---- the player's tap ----

    [Fact]
    public void A_tap_hits_the_first_enemy_with_the_players_tap_damage()
    {
        FightWave(1, 4);
        SceneUnlocksTaps();
        UnitBase enemy = Enemy();
        double hp = enemy._attribute._hp;
        double taps = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, 2);

        UnityEngine.Random.InitState(1); // a roll above the crit chance
        MonoSingleton<UISkillManager>.Instance.ClickUserTap();

        Assert.Equal(hp - LevelOneTap(), enemy._attribute._hp, 6);
        UILabel label = Assert.Single(DamageLabels());
        Assert.Equal(Constant.Constant.GetTextUnit(LevelOneTap()), label.text);
        Assert.Equal(35, label.fontSize);
        // The tap counts toward the tap trophy (achieve row 2).
        Assert.Equal(taps + 1, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, 2));
    }

    [Fact]
    public void A_critical_tap_deals_the_tap_damage_times_the_players_crit_multiplier()
    {
        FightWave(1, 4);
        SceneUnlocksTaps();
        UnitBase enemy = Enemy();
        double hp = enemy._attribute._hp;
        // PLAYER row 1: CRI (column 15) multiplies, CRI_RATE (column 16) is the chance in percent.
        double critical = LevelOneTap() * MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER, 15, 1);

        UnityEngine.Random.InitState(9); // a roll within the 5% crit chance
        MonoSingleton<UISkillManager>.Instance.ClickUserTap();

        Assert.Equal(hp - critical, enemy._attribute._hp, 6);
        UILabel label = Assert.Single(DamageLabels());
        Assert.Equal(Constant.Constant.GetTextUnit(critical), label.text);
        Assert.Equal(50, label.fontSize); // the critical style, larger than a normal hit
        Assert.Equal(0.3f, GameObject.Find("Main Camera Parent").GetComponent<CameraShake2>().shakeDuration, 2);
    }

    [Fact]
    public void The_auto_tap_boost_taps_by_itself_until_it_runs_out()
    {
        FightWave(1, 4);
        SceneUnlocksTaps();
        UnitBase enemy = Enemy();
        double hp = enemy._attribute._hp;
        Func<double> taps = () => MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, 2);

        UserDataManager.Instance.effBottom.insert(EFFECT_ITEM.SHOP_AUTO_TAP, 3);
        FrameLoop.RunFor(0.15f);

        // One tap every 0.1 s with no hand on the screen, before any hero has reached the enemy.
        Assert.True(MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().touchAuto);
        Assert.True(taps() >= 1);
        Assert.True(enemy._attribute._hp < hp);

        RunUntil(() => !MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().touchAuto, 5f);
        double tapsAtEnd = taps();
        FrameLoop.RunFor(1f);
        Assert.Equal(tapsAtEnd, taps());
        Assert.True(tapsAtEnd >= 10);
    }

    // ---- waves and stages ----

    [Fact]
    public void A_cleared_wave_brings_the_next_wave_of_the_stage_map_enemies()
    {
        TestScene.InGame();

        KillWave();
        RunUntil(() => TestScene.Units._isBattleStart && User(USER_ROW.WAVE) == 2, 3f);

        Assert.Equal(2, User(USER_ROW.WAVE));
        Assert.Equal("-2", Text(WaveLabel));
        Assert.Equal("1", Text(StageLabel));
        // Wave 2 brings two enemies of STAGE_MAP row 1's list 600101001 (ENEMY 2001-2003), at 0.9
        // scale, each with ENEMY_HP (50 * 2 * 1.03^2) scaled below stage 30 by (1 + 1) * 0.03.
        Assert.Equal(2, TestScene.Units.EnemyCount);
        foreach (UnitBase enemy in new[] { Enemy(0), Enemy(1) })
        {
            Assert.Contains(enemy._attribute._prefabName, new[] { "Enemy_Goblin", "Enemy_Orc", "Enemy_Skeleton_Archer" });
            Assert.Equal(50 * 2 * Math.Pow(1.03, 2) * 0.06, enemy._attribute._hp, 6);
            Assert.Equal(0.9f, enemy.transform.localScale.x, 3);
            Assert.True(enemy.gameObject.activeSelf);
        }

        // The wave is won only when both are down.
        Hit(Enemy(0), 100);
        FrameLoop.RunFor(1.1f);
        Assert.Equal(1, TestScene.Units.EnemyCount);
        Assert.True(TestScene.Units._isBattleStart);
        Assert.Equal(2, User(USER_ROW.WAVE));
    }

    [Fact]
    public void A_gold_roll_brings_the_gold_monster_alone_as_the_next_wave()
    {
        TestScene.InGame();
        // Lucky Coin (relic 7) opens the roll: GOLD_ENEMY_APPEAR 500 plus its 100, of 10000; seed
        // 9 rolls under it.
        PlayerTests.OwnRelic(7);
        UnityEngine.Random.InitState(9);

        KillWave();
        RunUntil(() => TestScene.Units._isBattleStart && User(USER_ROW.WAVE) == 2, 3f);

        // List 600501006 holds ENEMY 2201, the Gold Goblin, one in its wave (wave 2 brings two).
        UnitBase gold = Assert.Single(TestScene.Units._troopList[1], t => t != null)._unit[0];
        Assert.Equal("Enemy_Gold_Goblin", gold._attribute._prefabName);
        Assert.True(UserDataManager.Instance.stageMan.isGoldMonster);
        Assert.Equal(1, TestScene.Units.EnemyCount);
    }

    [Fact]
    public void The_tenth_wave_brings_the_stage_boss_and_beating_it_moves_to_the_next_stage()
    {
        FightWave(1, 10);

        Assert.Equal("-10", Text(WaveLabel));
        // STAGE_MAP row 1's boss list 600101002 holds ENEMY 2101, the Ogre King.
        UnitBase boss = Assert.Single(TestScene.Units._troopList[1], t => t != null)._unit[0];
        Assert.Equal("Boss_1044", boss._attribute._prefabName);
        Assert.True(boss._attribute.isBoss);
        Assert.Equal(1.2f, boss.transform.localScale.x, 3);
        Assert.Equal("Ogre King", Text(BossNameLabel));
        // Boss HP: ENEMY_HP at wave 10 times BOSS_HP_INC 3 (stage 1 adds no weight), scaled by 0.06.
        Assert.Equal(50 * 10 * Math.Pow(1.03, 10) * 3 * 0.06, boss._attribute._hp, 6);
        Assert.Equal(Constant.Constant.GetTextUnit(boss._attribute._hp, false), Text(BossHpLabel));
        // Stage 1 is a coin boss (BOSS_EVENT row 1: STAGE_UNIT 1, REWARD_VALUE 2).
        FrameLoop.RunFrames(1);
        Assert.Equal(STAGE_STATE.BOSS_COIN, UserDataManager.Instance.stageMan.m_state);
        Assert.Equal(2, UserDataManager.Instance.stageMan.m_value);

        Hit(boss, boss._attribute._hp);
        RunUntil(() => TestScene.Units._isBattleStart && Text(StageLabel) == "2", 5f);

        Assert.Equal(2, User(USER_ROW.STAGE));
        Assert.Equal(1, User(USER_ROW.WAVE));
        Assert.Equal("-1", Text(WaveLabel));
        // Stage 2 wave 1: ENEMY_HP n = (2 - 1) * 10 + 1 = 11, scaled by (1 + 2) * 0.03.
        Assert.False(Enemy()._attribute.isBoss);
        Assert.Equal(50 * 11 * Math.Pow(1.03, 11) * 0.09, Enemy()._attribute._hp, 6);
    }

    [Fact]
    public void A_boss_wave_never_brings_the_gold_monster_however_certain_its_roll()
    {
        TestScene.InGame();
        // Lucky Coin (relic 7) at level 500: a gold chance of 500 + 100 + 20 * 499 in 10000.
        RelicTests.SavedRelics(500, 7);
        SetUser(USER_ROW.WAVE, 9);
        KillWave();
        RunUntil(() => TestScene.Units._isBattleStart && User(USER_ROW.WAVE) == 10, 5f);

        // The Ogre King with the boss HP and coin of wave 10 (see above).
        UnitBase boss = Enemy();
        Assert.Equal(50 * 10 * Math.Pow(1.03, 10) * 3 * 0.06, boss._attribute._hp, 6);
        Assert.Equal(UserDataManager.Instance.getRewardGold(0, 0, false), boss._attribute._CoinValue, 6);
    }

    [Fact]
    public void Beating_the_stage_10_boss_changes_the_map_for_stage_11()
    {
        FightWave(10, 10);
        UnitBase boss = Enemy();

        Hit(boss, boss._attribute._hp);
        RunUntil(() => TestScene.Units._isBattleStart && Text(StageLabel) == "11", 10f);
        FrameLoop.RunFor(2f);

        // STAGE_MAP row 2: Dark Forest (scene Stage_02, enemy list 600102001), announced by
        // the stage-start panel.
        Assert.Equal("Stage_02", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal("Dark Forest 2", Text("PanelResource/PanelStageStart/#0"));
        Assert.Equal(Animator.StringToHash("StageOn"), GameScene.Path(TestScene.Ingame.gameObject, "PanelResource/PanelStageStart")
            .GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).shortNameHash);
        Assert.Contains(Enemy()._attribute._prefabName, new[] { "Enemy_Wolf", "Enemy_Bandit", "Enemy_Skeleton_Archer" });
    }

    [Fact]
    public void A_lost_boss_fight_steps_back_by_the_stage_back_formula_but_never_below_stage_1()
    {
        FightWave(3, 10);
        Assert.True(Enemy()._attribute.isBoss);

        // The heroes fall: the fight is lost.
        Hit(Hero(), Hero()._attribute._hp);
        RunUntil(() => User(USER_ROW.STAGE) != 3, 6f);

        // FORMULA row 58 (STAGE_BACK) is the amount taken off.
        Assert.Equal(3 - Formula(58), User(USER_ROW.STAGE));
        Assert.Equal(1, User(USER_ROW.WAVE));
        Assert.Equal((3 - Formula(58)).ToString(), Text(StageLabel));
        Assert.Equal("-1", Text(WaveLabel));

        RunUntil(() => UnitManager.Instance != null && UnitManager.Instance._isBattleStart, 10f);
        SetUser(USER_ROW.STAGE, 1);
        MonoSingleton<UserDataManager>.Instance.StageChange(true);
        Assert.Equal(1, User(USER_ROW.STAGE));
        Assert.Equal("1", Text(StageLabel));
    }
}
