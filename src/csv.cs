/// <summary>
/// Named integer positions and codes for tabular game data. Most enums start at zero and count up
/// by one, so each member's value is its position and can serve as a column index or row key. A few
/// enums fix later members to chosen numbers and leave gaps. Names shared across enums do not share
/// values, so each enum only matches its own table layout. The remaining enums are plain category
/// codes, and one interface gives a settable index and string id pair.
/// </summary>
public enum DATA_TABLE
{
    PLAYER,
    PLAYER_SKILL,
    HEROES,
    HEROES_SKILL,
    HEROES_SKILL_INFO,
    HEROES_WEIGHT,
    HEROES_LV,
    RELICS,
    RELICS_OPTION,
    RELICS_OPTION_SET,
    EQUIPMENT,
    EQUIPMENT_OPTION,
    ENEMY,
    STAGE_ENEMY_RANDOM,
    STAGE_MAP,
    STAGE_WAVE,
    ACHIEVE,
    SHOP_ITEM,
    SHOP_TOPAZ,
    SYSTEM,
    FORMULA,
    BOSS_EVENT,
    AD,
    ITEM,
    SHOP_SET,
    STATUS,
    NETWORK_EVENT,
    EVENT_REWARD,
    QUEST,
    NONE,
}
public enum ENEMY_COLUMN
{
    /// <summary>
    /// Values run 0 to 11 in written order, so SIZE is 11; inserting a member shifts every later
    /// value by one.
    /// </summary>
    SEQ = 0, ID, PREFAB, ATTACK_EFFECT, NAME_K, NAME_E, COLLIDER_RANGE, ATTACK_RANGE, SPEED, ATTACK_DELAY, CLASS, SIZE,
}

public enum EQUIPMENT_COLUMN
{
    SEQ = 0, 
    ID,
    ICON,
    CHAR,
    NAME_K, NAME_E,
    RATE,
    EOPTION_ID_1,
    EOPTION_VALUE_1,
    EOPTION_LV_1,
    EOPTION_MAX_LV_1, 
    EOPTION_ID_2,
    EOPTION_VALUE_2,
    EOPTION_LV_2,
    EOPTION_MAX_LV_2, 
}
public enum EQUIPMENT_OPTION_COLUMN
{
    /// <summary>
    /// Same member names and values as RELICS_OPTION_COLUMN, from SEQ at 0 to DESC_E at 7.
    /// </summary>
    SEQ = 0, ID, TYPE_NO, TYPE_DESC, STATE_NO, STATE_DESC, DESC_K, DESC_E,
}
public enum HEROES_COLUMN
{
    SEQ = 0,ID,
    PREFAB,ICON,
    ATTACK_EFFECT,
    NAME_K,NAME_E,CLASS,
    RACE_NO,
    RACE_ICON,
    RACE_DESC,
    JOB_NO,
    JOB_ICON,
    JOB_DESC,
    NORMAL_MAX_LEVEL,
    TRANS_MAX_LEVEL,
    HP,ATK,CRI,CRI_RATE,
    HP_WEIGHT,ATK_WEIGHT,CRI_WEIGHT,CRIRATE_WEIGHT,
    COLLIDER_RAGNE,ATTACK_RANGE,SPEED,ATTACK_DELAY,REVIVAL_TIME,
    GOLD_UNLOCK,
    GOLD_LV,
    TRANS_COST,
    SKILL_GROUPID,

    TRANS_HP,
    TRANS_ATK,
    TRANS_GOLD_LV,
    TRANS_ATK_WEIGHT,

    TRANS_MAX_LV,
    TRANS_COST_2ND,
    TRANS_ATK_2ND,
    TRANS_GOLD_2ND,

    TRANS_COST_3RD,
    TRANS_ATK_3RD,
    TRANS_GOLD_3RD,

    TRANS_COST_4TH,
    TRANS_ATK_4TH,
    TRANS_GOLD_4TH,
}
public enum HEROES_LV_COLUMN
{
    LV = 0,HP_BASE,ATAK_BASE,CRI_BASE,CRIRATE_BASE,GOLD_BASE,
}
public enum HEROES_WEIGHT_COLUMN
{
    SEQ = 0,
    RACEJOB_NO,
    RACEJOB_ICON,
    RACEJOB_DESC,
    HP_WEIGHT,
    ATK_WEIGHT,
    CRI_WEIGHT,
    CRIRATE_WEIGHT,
}
public enum HEROES_SKILL_COLUMN
{
    SEQ = 0,
    ID,
    TYPE_NO,
    TYPE_DESC,
    STATE_NO,
    STATE_DESC,
    INFO_K,INFO_E,
    ICON,
    NAME_K,NAME_E,
}
public enum HEROES_SKILL_INFO_COLUMN
{
    SEQ = 0,
    GROUP_ID,
    ID,
    UNLOCK_LV,
    VALUE_NORMAL,
    VALUE_TRANS,
    GOLD_NORMAL,
    GOLD_TRANS,
}
public enum PLAYER_COLUMN
{
    SEQ = 0,
    ID,
    PREFAB,ICON,
    ATTACK_EFFECT,
    NAME_K,NAME_E,
    RACE_NO,
    RACE_ICON,
    RACE_DESC,
    JOB_NO,
    JOB_ICON,
    JOB_DESC,
    HP,ATK,CRI,CRI_RATE,
    HP_WEIGHT,ATK_WEIGHT,CRI_WEIGHT,CRIRATE_WEIGHT,
    COLLIDER_RANGE,ATTACK_RANGE,SPEED,ATTACK_DELAY,REVIVAL_TIME,
    GOLD_UNLOCK,
    GOLD,
    COST_TRANS,
    SKILL_GROUPID,
    MAX_LEVEL
}
public enum PLAYER_SKILL_COLUMN
{
    SEQ = 0,
    ID,
    ICON,
    NAME_K,NAME_E,
    VALUE,
    VALUE_LV,
    HOLD_TIME,
    COOL_TIME,
    DESC_K,DESC_E,
    GOLD_UNLOCK,
}
public enum RELICS_COLUMN
{
    SEQ = 0,
    ID,
    ICON,
    PREFIX_K, PREFIX_E,
    NAME_K, NAME_E,
    MAX_LV,COST_UNLOCK,COST_LV,
    ROPTION_ID_1,ROPTION_VALUE_1,ROPTION_LV_1,
    ROPTION_ID_2,ROPTION_VALUE_2,ROPTION_LV_2,
    SET_ID,SET_SCORE,
    LIST_RATE
}
public enum RELICS_OPTION_COLUMN
{
    SEQ = 0, ID, TYPE_NO, TYPE_DESC, STATE_NO, STATE_DESC, DESC_K, DESC_E,
}
public enum RELICS_OPTION_SET_COLUMN
{
    SEQ = 0, ID, PREFIX_K, PREFIX_E,
    ROPTION_ID_1,ROPTION_TYPE_1,ROPTION_STATE_1,ROPTION_VALUE_1,
    ROPTION_ID_2,ROPTION_TYPE_2,ROPTION_STATE_2,ROPTION_VALUE_2, 
}

public enum ACHIEVE_COLUMN
{
    SEQ = 0,ID, GROUP_ID, ICON,NAME_K,NAME_E, DESC_K,DESC_E , NAME,COUNT_VALUE,RWD_ID,RWD_VALUE
}

public enum SHOP_ITEM_COLUMN
{
    SEQ = 0, ID, ICON,NAME_K,NAME_E, DESC_K,DESC_E,
    ITEM_ID,ITEM_VALUE,
    COST_ID,COST_VALUE,
    RETENTION_TIME
}

public enum SHOP_TOPAZ_COLUMN
{
    SEQ = 0, ID, ICON, NAME_K, NAME_E, DESC_K, DESC_E,
    ITEM_ID, ITEM_VALUE,ITEM_VALUE_2,
    COST_ID, COST_VALUE_K, COST_VALUE_E
}

public enum SHOP_SET_COLUMN
{
    SEQ = 0, ID, NAME, DESC,
}
public enum ITEM_COLUMN
{
    SEQ = 0, ID, NAME, DESC
}
public enum ITEM_TYPE
{
    RELIC = 0,HERO,PLAYER,ITEM, JEWEL, TROPHY,POST,EFFECT,ADD_CONTENTS, QUEST
}

public enum HERO_SKILL_BUFF_TYPE
{
    TAP = 1, THE,HEROES,HUMAN,NOACHIA,AMANE , ENYEMY_GOLD = 10, TREASURE_BOX , REBIRTH_COIN
}
public enum RELIC_BUFF_TYPE
{
    TAP = 1, HEROES, HUMAN, NOACHIA, AMANE , ENYEMY_GOLD = 9, TREASURE_BOX, REBIRTH_COIN , ENEMY_HP , GOLD_ENEMY = 15
}
public enum AD_COLUMN
{
    NAME = 0,
    EFFECT_TYPE,
    ICON_NAME,
    EFFECT_TYPE_VALUE,
    EFFECT_RETENTION_TIME,
    EFFECT_APPEAR_PER,
    DESC_KOR,
    DESC_EN
}
public enum AD_ROW
{
    NONE = 0,
    GOLD_INCREASE, // 골드 증가
    TAP_DAMAGE_INCREASE,// 공격력 증가
    ALL_HERO_INCREASE,// 전체 공격력 증가
    ALL_ENEMY_INCREASE,// 몬스터 무력화
    JEWEL_INCREASE,
}
public enum FORMULA_COLUMN
{
    NAME = 0,
    VALUE,

}
public enum FORMULA_ROW
{
    TAP_DAMAGE_VAL1 = 1,
    TAP_DAMAGE_VAL2,
    TAP_DAMAGE_CRI_INC,
    TAP_DAMAGE_CRI_RATE,
    PLAYER_LVUP_COST_VAL1,
    PLAYER_LVUP_COST_VAL2,
    PLAYER_SKILL_LVUP_COST_VAL1,
    ENEMY_HP_VAL1,
    ENEMY_HP_VAL2,
    ENEMY_HP_VAL3,
    ENEMY_REWARD_VAL1,
    ENEMY_REWARD_VAL2,
    ENEMY_REWARD_VAL3,
    BOSS_HP_INC,
    BOSS_HP_WEIGHT,
    HERO_AP_VAL1,
    HERO_AP_VAL2,
    HERO_AP_VAL3,
    HERO_LVUP_COST_VAL1,
    RELIC_COST_WEIGHT,
    REBIRTH_POINT_VAL_STAGE,
    REBIRTH_POINT_WEIGHT_UNIT,
    REBIRTH_POINT_WEIGHT_VAL,
    REBIRTH_POINT_PLAYER_LV_WEIGHT,
    REBIRTH_POINT_HERO_LV_WEIGHT,

    CHANCE_MAX_TIME,
    CHANCE_MAX_TIME_DECREASE_REBIRTH_NUM,
    CHANCE_MAX_TIME_DECREASE_LIMIT,

    CHANCE_MAX_TIME_STAGE_RATE,

    AD_POP_TERM,
    AD_POP_RETENTION_TIME,

    NORMAL_ENEMY_DEATH_RATE,
    BOSS_ENEMY_DEATH_RATE,

    SLEEP_GOLD_MIN,
    SLEEP_GOLD_TERM,
    SLEEP_GOLD_MAX,

    QUEST_LV_UP_VALUE,

    // 몬스터의 Obtain Point 값
    EnemyAP_Increase,
    /// <summary>
    /// EnemyAP_Increase above is 38, which makes this 39.
    /// </summary>
    EnemyAP_IncreasePerStage,
    EnemyAP_IncreaseMax,

    // 기본 Obtain Point 값
    Enemy_BasicAP,
    Boss_BasicAP,

    REBIRTH_DOUBLE_COST,

    //상자 확률
    RELIC_COST_WEIGHT2,
    RELIC_COST_WEIGHT3,

    //토파즈 세일 시간
    FREE_TOPAZ_REFRESH,

    //황금 몬스터
    GOLD_ENEMY_APPEAR,
    GOLD_ENEMY_RETENTION,
    GOLD_ENEMY_HP_INCREASE,
    GOLD_ENEMY_HP_WEIGHT,
    GOLD_ENEMY_REWARD,

    /// <summary>
    /// Value 52; the gold enemy group just above spans 47 to 51.
    /// </summary>
    QUEST_REWARD_TOPAZ_TIME,

    //뽑기가격
    WEAPON_TOPAZ_VALUE,
    RELIC_REFRESH_TOPAZ_VALUE,

    HP_RESTORE,

    RELIC_REFRESH_TIME,
    RELIC_COST_WEIGHT4,

    STAGE_BACK,
    REBIRTH_MIN_LEVEL
}
public enum BOSS_EVENT_COLUMN
{
    NAME = 0, REWARD_TYPE,REWARD_VALUE, STAGE_UNIT,ICON, PREFIX
}
public enum BUFF_STATE
{
    HP = 0,
    ATK,
    CRI,
    CRI_RATE,
    RIVIVAL,
    ATTACK_DELAY,
    UNLOCK_GOLD,
    VALUE1,
    LEVELUP_GOLD,
    ENEMY_GOLD,
    TREASUER_BOX,
    REBIRTH_COIN,
    REBIRTH_PLAYER ,
    VALUE2,
    MAX_LV,
    PLAYER_LEVELUP_GOLD,
    VALUE3,
    GOLD_ENEMY_APPEAR,
    GOLD_ENEMY_RETENTION,
    GOLD_ENEMY_REWARD,
    BOSS_HP,
    NORMAL_HP,
    ALL_ENEMY_HP,
    GOLD_ENEMY_HP,
    REBIRTH_STAGE,
    REBIRTH_USER,
    REBIRTH_HERO,
    REBIRTH_ALL
}
public enum DAMAGE_ENUM
{
    P1=0,
    SHADOW,
    HERO,
    ENEMY
}
public enum PANEL_LIST
{
    INGAME_PANEL,
    /// <summary>
    /// Its value, 1, equals the count of members before it, so each member inserted ahead of it
    /// raises it by one.
    /// </summary>
    PANEL_LIST_CNT
}
public enum STAGE_STATE
{
    IDLE,   //기본 필드 상태
    BOSS_COIN,      // 보스전 코인
    BOSS_GARNET,    // 보스전 가넷
    BOSS_TOPAZ      // 보스전 토파즈
}
public enum STAGE_FINITE_STATE
{
    NEXT_WAVE,   //힌판클리어
    NEXT_STAGE,
    NEXT_MAP,
}
public enum STAGE_ENEMY_RANDOM_COLUMN
{
    SEQ = 0,
    RND_ID,
    ENEMY_ID,
    RND_VALUE,
    MAP_DESC
}
public enum STAGE_MAP_COLUMN
{
    SEQ=0,
    ID,
    NAME_K,
    NAME_E,
    EN_RND_ID,
    BOSS_ID,
    SCENE,
}
public enum ADD_KIND
{
    ALL = 0,
    MAX,
    CURRENT,
    ALL_EFF,
    RELIC,
    HERO_ITEM,
    HERO_SKILL,
    USER_SKILL,
    ITEM_EFF,
    BOSS,
    NORMAL
}
public enum QUEST_COLUMN
{
    SEQ = 0,   ICON, QUEST_NAME_K, QUEST_NAME_E, PROGRESS_TIME, REWARD_TYPE, INCREASE_VALUE,LVUP_COST,ENABLE_AUTO_QUEST_COST_TYPE,ENABLE_AUTO_QUEST_COST_VALUE,MAX_LV
}
public enum NETWORK_EVENT_COLUMN
{
    UID, EVENT_CODE, NAME_K, NAME_E, ICON, DESC_K, DESC_E, TERM, START_TIME, START_WEEK,REPEAT_CYCLE,ACTIVATION
}
public enum EVENT_REWARD_COLUMN
{
    UID, EVENT_CODE, NAME_K, NAME_E, ITEM, VALUE, CON_VAL1, CON_VAL2
}

public enum MOVE_TYPE
{
    STRAIT = 0,
    CURVE,
    RADIAL,
    NONE,
}     //이펙트 이동 타입

public enum EFFECTS    //발사체 이펙트
{
    READY = 0,
    FIRING,
    FINISH,
    NONE,
}
public enum LOOP_TYPE
{
    ONCE = 0,
    LOOP,
    NONE,
}
public enum EFFECT_POS
{
    BASIC=0,
    DAMAGE,
    Head,
    WEAPON_1,
    WEAPON_2,
    BONE_0,
    NONE,
}

public enum ATTACK_TYPE
{
    ATTACK_1=0,
    ATTACK_2,
    SKILL_1,
    NONE,
}
public enum EFFECT_EQUIP_TYPE
{
    FIRING = 0,
    WEAPON_TRAIL,
    HEAL,
    PROMPT_MASIC,
    DURATION_MASIC,
    NONE,
}
public enum EFFECT_SCRIPT_NAME
{
    PLAY_ONE_EFFECT=0,
    ARROW_CONTROLLER,
    DURATION_DAMAGE,
}
public enum EFFECT_ITEM
{
    NONE=0,
    SHOP_ALL_HERO_ATTACK,
    SHOP_TAP_ATTACK,
    SHOP_GOLD,
    SHOP_AUTO_TAP,
    AD_GOLD,
    AD_TAP_ATTACK,
    AD_ALL_HERO,
    AD_ENEMY_HP
}
public enum EFFECT_TARGET
{
    PLAYER=0,
    ENEMY
}

public enum ANALYTICS
{
    PURCHASE
}
public interface IReuseCellData
{
    int Index { get; set; }
    string Id { get; set; }

}
