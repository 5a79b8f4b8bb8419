/// <summary>
/// 힐러 유닛 (HealerHero의 부모, 동작은 UnitBase 그대로)
/// </summary>
public class HealerController : UnitBase
{
}
