/// <summary>
/// 스킬 상태 조작 종류 (SkillAttribute._statusControlType 값, BuffController가 case로 쓴다).
/// 0은 "상태 조작 없음"이라 1부터 시작한다.
/// </summary>
public class SkillEffect
{
    public enum EFFECT_TYPE
    {
        BLASS_GONE = 1,
        ARMOR_GONE,
        HOLY_GONE,
        EVIL_GONE,
        STONE_CAGE,
        FREEZE,
        SLOW,
        FAST,
        ATK_UP,
        ATTACK_RATE_MINUS,
        DEFENCE_UP,
        SELF_HEAL,
        SKILL_TERM_MINUS,
        SKILL_TERM_PLUS,
    }
}

/// <summary>
/// _statusControlType과 비교하는 int 상수
/// </summary>
public static class STATUS_CONTROL
{
    public const int NONE = 0;
}
