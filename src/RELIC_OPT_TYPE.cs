/// <summary>
/// Relic option kinds as the case labels of RelicOption.SetState: each is the BUFF_STATE slot of
/// the same name (stateType is the option's STATE_NO minus one). Constants rather than an enum,
/// because the switch is over an int.
/// </summary>
public static class RELIC_OPT_TYPE
{
    public const int Hp = (int)BUFF_STATE.HP;
    public const int Attack = (int)BUFF_STATE.ATK;
    public const int Cri = (int)BUFF_STATE.CRI;
    public const int Crirate = (int)BUFF_STATE.CRI_RATE;
    public const int Revival = (int)BUFF_STATE.RIVIVAL;
    public const int AttackDelay = (int)BUFF_STATE.ATTACK_DELAY;
    public const int UnlockGold = (int)BUFF_STATE.UNLOCK_GOLD;
    public const int LvGold = (int)BUFF_STATE.LEVELUP_GOLD;
    public const int EnemyGold = (int)BUFF_STATE.ENEMY_GOLD;
    public const int TreasuerBox = (int)BUFF_STATE.TREASUER_BOX;
    public const int RebirthCoin = (int)BUFF_STATE.REBIRTH_COIN;
    public const int RebirthPlayer = (int)BUFF_STATE.REBIRTH_PLAYER;
    public const int MaxLv = (int)BUFF_STATE.MAX_LV;
    public const int GoldEnemyAppearRate = (int)BUFF_STATE.GOLD_ENEMY_APPEAR;
    public const int GoldEnemyRetention = (int)BUFF_STATE.GOLD_ENEMY_RETENTION;
    public const int GoldEnemyReward = (int)BUFF_STATE.GOLD_ENEMY_REWARD;
    public const int BossEnemyHp = (int)BUFF_STATE.BOSS_HP;
    public const int NormalEnemyHp = (int)BUFF_STATE.NORMAL_HP;
    public const int AllEnemyHp = (int)BUFF_STATE.ALL_ENEMY_HP;
    public const int GoldEnemyHp = (int)BUFF_STATE.GOLD_ENEMY_HP;
    public const int RebirthStage = (int)BUFF_STATE.REBIRTH_STAGE;
    public const int RebirthUser = (int)BUFF_STATE.REBIRTH_USER;
    public const int RebirthHero = (int)BUFF_STATE.REBIRTH_HERO;
    public const int RebirthAll = (int)BUFF_STATE.REBIRTH_ALL;
}
