using UnityEngine;

/// <summary>
/// Transcend step marks on a hero row (itemCell.enable[3]). Each child is one step mark; the first
/// N are shown for a hero transcended N times (HERO user row VALUE2).
/// </summary>
public class HBTransStepIndicator : MonoBehaviour
{
    public void SetTransLv(string heroId)
    {
        int transLv = int.Parse(MonoSingleton<BasicCalculator>.Instance.GetHeroTransLv(int.Parse(heroId)));

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i < transLv);
        }
    }
}
