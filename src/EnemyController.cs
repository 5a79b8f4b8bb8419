/// <summary>
/// 근접 적 유닛 (UnitBase의 근접 공격 그대로)
/// </summary>
public class EnemyController : UnitBase
{
}
