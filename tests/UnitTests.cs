using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static BattleTests;

/// <summary>
/// The rules beneath the battle: enemy HP and reward from the stage, the enemy-HP debuffs, the hit
/// states of SetDamage, the effect and target look-ups of units, and stacked auto-tap boosts.
/// </summary>
public class UnitTests : GameTest
{
    // FORMULA rows 8-15: ENEMY_HP 50, 10, 1.03; ENEMY_REWARD 2, 10, 1.03; BOSS_HP_INC 3, BOSS_HP_WEIGHT 0.1.
    static double HpFormula(int stage, int wave)
    {
        int n = (stage - 1) * 10 + wave;
        double hp = 50 * n * Math.Pow(1.03, n);
        return wave == 10 ? hp * 3 * (1 + 0.1 * (stage - 1)) : hp;
    }

    static double RewardFormula(int stage, int wave)
    {
        int n = (stage - 1) * 10 + wave;
        double reward = (2 * (stage - 1) * 10 + wave) * Math.Pow(1.03, n);
        return wave == 10 ? reward * 3 * (1 + 0.1 * (stage - 1)) : reward;
    }

    static void AssertClose(double expected, double actual)
    {
        Assert.True(Math.Abs(expected - actual) <= Math.Abs(expected) * 1e-9, "expected " + expected + ", got " + actual);
    }

    /// <summary>SetEnemyHp (what SetFullHp runs for an enemy) at the given stage and wave of the save.</summary>
    static UnitAttribute EnemyAt(int stage, int wave)
    {
        SetUser(USER_ROW.STAGE, stage);
        SetUser(USER_ROW.WAVE, wave);
        UnitAttribute attribute = Enemy()._attribute;
        attribute.SetEnemyHp();
        return attribute;
    }

    [Fact]
    public void SetEnemyHp_gives_boss_hp_on_wave_10_scales_hp_below_stage_30_and_sets_the_reward()
    {
        TestScene.InGame();

        // Below stage 30 the HP is scaled by (1 + stage) * 0.03.
        UnitAttribute normal = EnemyAt(1, 1);
        AssertClose(HpFormula(1, 1) * 0.06, normal._totalHp);
        Assert.Equal(normal._totalHp, normal._hp);
        Assert.False(normal.isBoss);
        AssertClose(RewardFormula(1, 1), normal._CoinValue);

        UnitAttribute boss = EnemyAt(1, 10);
        AssertClose(HpFormula(1, 10) * 0.06, boss._hp);
        Assert.True(boss.isBoss);
        AssertClose(RewardFormula(1, 10), boss._CoinValue);

        AssertClose(HpFormula(29, 5) * 0.9, EnemyAt(29, 5)._hp);
        AssertClose(RewardFormula(29, 5), EnemyAt(29, 5)._CoinValue);

        // From stage 30 on the formula stands as it is; the boss weight grows with the stage.
        AssertClose(HpFormula(30, 5), EnemyAt(30, 5)._hp);
        AssertClose(HpFormula(31, 10), EnemyAt(31, 10)._hp);
        Assert.True(EnemyAt(31, 10).isBoss);
    }

    [Fact]
    public void Enemy_hp_debuffs_of_relics_and_heroes_divide_the_hp_each_on_its_own_kind_of_enemy()
    {
        TestScene.InGame();
        RelicOption relic = MonoSingleton<dataScr>.Instance.relicOption;
        double normal = HpFormula(1, 1) * 0.06;
        double boss = HpFormula(1, 10) * 0.06;

        // Debuffs are in hundredths of a percent: 5000 divides by 1.5.
        relic._AllEnemyHp[0] = 5000;
        AssertClose(normal / 1.5, EnemyAt(1, 1)._hp);
        AssertClose(boss / 1.5, EnemyAt(1, 10)._hp);

        relic._NormalEnemyHp[0] = 10000;
        relic._BossEnemyHp[0] = 20000;
        AssertClose(normal / 2.5, EnemyAt(1, 1)._hp);
        AssertClose(boss / 3.5, EnemyAt(1, 10)._hp);

        // A hero's enemy-HP buffs add to the relics'.
        heroBuff hero = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(0);
        hero.tapValue[(int)BUFF_STATE.ALL_ENEMY_HP] = 10000;
        hero.tapValue[(int)BUFF_STATE.BOSS_HP] = 10000;
        AssertClose(normal / 3.5, EnemyAt(1, 1)._hp);
        AssertClose(boss / 5.5, EnemyAt(1, 10)._hp);
    }

    // Reported: UnitAttribute.setReEnemyHp stores the enemy's share of HP as its new maximum and
    // takes the drop of the maximum off its current HP, so a half-hurt enemy drops to 1 HP.
    [Fact]
    public void An_enemy_hp_boost_starting_mid_fight_lowers_the_enemys_hp_but_keeps_its_share_of_hp()
    {
        FightWave(1, 4);
        UnitBase enemy = Enemy();
        double total = enemy._attribute._totalHp;
        Hit(enemy, total / 2);

        // The ad boost ALL_ENEMY_INCREASE (AD row 4, 5000) divides the enemies' HP by 1.5.
        UserDataManager.Instance.effBottom.insert(EFFECT_ITEM.AD_ENEMY_HP);
        FrameLoop.RunFrames(1);

        AssertClose(total / 1.5, Enemy(1)._attribute._totalHp);
        AssertClose(total / 1.5, enemy._attribute._totalHp);
        AssertClose(total / 1.5 / 2, enemy._attribute._hp);

        // A second copy (5000 more) divides the stage's HP by 2, not the lowered HP once more.
        UserDataManager.Instance.effBottom.insert(EFFECT_ITEM.AD_ENEMY_HP);
        FrameLoop.RunFrames(1);
        AssertClose(total / 2, enemy._attribute._totalHp);
        AssertClose(total / 2 / 2, enemy._attribute._hp);
    }

    // Back in the fight: moving on the enemy (melee directly, ranged by path) or attacking it.
    static readonly UnitBase.UNIT_STATE[] Fighting = { UnitBase.UNIT_STATE.ATTACK_MOVE, UnitBase.UNIT_STATE.PATH_MOVE, UnitBase.UNIT_STATE.ATTACK };

    [Fact]
    public void SetDamage_knockback_pushes_the_enemy_away_groggy_and_down_hold_it_then_it_fights_on()
    {
        TestScene.InGame();
        UnitBase enemy = Enemy();
        double hp = enemy._attribute._hp;

        // Knocked back 2 units in 0.5 s, away from the attacker (who stands behind it, -z).
        Vector3 start = enemy.transform.position;
        Hit(enemy, 0.1, Constant.DAMAGE_TYPE.KNOCKBACK, 2f, 0.5f);
        Assert.Equal(UnitBase.UNIT_STATE.KNOCKBACK, enemy._state);
        Assert.True(enemy._isHitState);
        enemy.SetUnitAttack(); // the fight does not cut the knockback short
        Assert.Equal(UnitBase.UNIT_STATE.KNOCKBACK, enemy._state);
        RunUntil(() => enemy._state != UnitBase.UNIT_STATE.KNOCKBACK, 0.7f);
        Assert.Equal(start.z + 2f, enemy.transform.position.z, 2);
        Assert.Equal(start.x, enemy.transform.position.x, 2);
        Assert.False(enemy._isHitState);
        Assert.Contains(enemy._state, Fighting);

        foreach (Constant.DAMAGE_TYPE hold in new[] { Constant.DAMAGE_TYPE.GROGGY, Constant.DAMAGE_TYPE.DOWN })
        {
            Vector3 at = enemy.transform.position;
            Hit(enemy, 0.1, hold, 1f, 0.5f);
            UnitBase.UNIT_STATE held = (UnitBase.UNIT_STATE)Enum.Parse(typeof(UnitBase.UNIT_STATE), hold.ToString());
            FrameLoop.RunFor(0.4f);
            Assert.Equal(held, enemy._state);
            Assert.Equal(at, enemy.transform.position);
            FrameLoop.RunFor(0.2f);
            Assert.Contains(enemy._state, Fighting);
        }

        // A lethal hit kills whatever state it carries.
        Hit(enemy, hp, Constant.DAMAGE_TYPE.KNOCKBACK, 2f, 0.5f);
        Assert.Equal(UnitBase.UNIT_STATE.DEATH, enemy._state);
        Assert.False(enemy._isHitState);
    }

    [Fact]
    public void The_players_attack_effect_is_the_DATA_EFFECT_row_named_by_PLAYER_column_4()
    {
        TestScene.InGame();

        // PLAYER column 4 (ATTACK_EFFECT) names FX_PLAYER, whose DATA_EFFECT row finishes with
        // Effect_Player_Hit on the DAMAGE bone.
        Assert.Equal("FX_PLAYER", MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.ATTACK_EFFECT, 1));
        EffectAttribute effect = (EffectAttribute)typeof(UnitBase)
            .GetField("_nomal1_EffectAttribute", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TestScene.Player);
        Assert.Equal("Effect_Player_Hit", effect._finishEffectPrefab);
        Assert.Equal("DAMAGE", effect._finishEffectPosition);
    }

    [Fact]
    public void Unit_effects_pool_by_their_DATA_EFFECT_equip_type_and_a_heal_finish_thirty_times()
    {
        TestScene.InGame();
        MakeUnit makeUnit = (MakeUnit)typeof(UnitManager).GetField("_makeUnit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TestScene.Units);

        // The Healer's FX_HEAL fires Effect_Heal (HEAL) and the Sorcerer's FX_MAGIC_FIELD fires
        // Effect_Magic_Field (DURATION_MASIC): both play as duration effects. FX_HEAL finishes
        // with Effect_Heal_Hit, which the pool holds 30 times.
        Assert.Equal("DurationDamage", makeUnit._effectSaveData["Effect_Heal"]._scriptName);
        Assert.Equal("DurationDamage", makeUnit._effectSaveData["Effect_Magic_Field"]._scriptName);
        Assert.Equal(30, GameObject.Find("ObjectPool(Clone)").GetComponentsInChildren<MarchingBytes.PoolObject>(true)
            .Count(pooled => pooled.poolName == "Effect_Heal_Hit"));
    }

    [Fact]
    public void A_troop_looks_for_its_nearest_enemy_on_the_other_side()
    {
        TestScene.InGame();
        TroopController heroes = TestScene.Units._troopList[0][0];
        TroopController enemies = TestScene.Units._troopList[1][0];

        Assert.Equal(Enemy().transform.position, heroes.GetNearestEnemyPosition());
        Assert.Equal(Hero().transform.position, enemies.GetNearestEnemyPosition());
        Assert.Same(Enemy(), TestScene.Units.playerUnit.GetNearestEnemyTarget());
    }

    [Fact]
    public void Stacked_auto_tap_boosts_multiply_each_auto_tap_by_the_number_of_copies()
    {
        FightWave(1, 4);
        TestScene.Units.UnLockPlayerTap(); // scene content, as in BattleTests
        UnitBase enemy = Enemy();
        double hp = enemy._attribute._hp;

        effectBottom strip = UserDataManager.Instance.effBottom;
        strip.insert(EFFECT_ITEM.SHOP_AUTO_TAP, 60);
        strip.insert(EFFECT_ITEM.SHOP_AUTO_TAP, 60);
        UnityEngine.Random.InitState(1); // rolls above the crit chance
        RunUntil(() => enemy._attribute._hp < hp, 0.5f);

        // Two copies: each tap deals twice the level-1 tap damage (FORMULA rows 1, 2: 5 * 1.05).
        Assert.Equal(2, MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().scaleTap);
        Assert.Equal(hp - 2 * 5 * 1.05, enemy._attribute._hp, 6);
    }
}
