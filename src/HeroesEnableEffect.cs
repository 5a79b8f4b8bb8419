using UnityEngine;
using System.Collections;
using System.Text;

/// <summary>
/// Short cue shown when a hero is recruited or transcended. Each cue is a child object
/// ("EnableEffect", "TranscendEffect", hidden while idle) whose child 0 is a label; it is shown with
/// the hero's name for showTime seconds and hidden again.
/// </summary>
public class HeroesEnableEffect : MonoSingleton<HeroesEnableEffect>
{
    public float showTime = 1.5f;

    private GameObject enableEffect;
    private GameObject transcendEffect;
    private UILabel enableLabel;
    private UILabel transcendLabel;
    private Coroutine enableCoroutine;
    private Coroutine transcendCoroutine;

    protected override void Awake()
    {
        base.Awake();
        SetChild();
    }

    /// <summary>
    /// heroId is the 1-based HEROES row.
    /// </summary>
    public void PlayToHeroEnableEffect(int heroId)
    {
        if (enableEffect == null)
        {
            SetChild();
        }

        enableLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.NAME_E, heroId);

        // A new cue restarts the time of one still showing.
        if (enableCoroutine != null)
        {
            StopCoroutine(enableCoroutine);
        }
        enableCoroutine = StartCoroutine(ShowEffect(enableEffect));
    }

    /// <summary>
    /// transLv is the step just reached, shown after the name (e.g. "Name +2").
    /// </summary>
    public void PlayToHeroTranscendEffect(int heroId, int transLv)
    {
        if (transcendEffect == null)
        {
            SetChild();
        }

        transcendLabel.text = new StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.NAME_E, heroId)).Append(" +").Append(transLv).ToString();

        if (transcendCoroutine != null)
        {
            StopCoroutine(transcendCoroutine);
        }
        transcendCoroutine = StartCoroutine(ShowEffect(transcendEffect));
    }

    IEnumerator ShowEffect(GameObject effect)
    {
        effect.SetActive(true);
        yield return new WaitForSeconds(showTime);
        effect.SetActive(false);
    }

    void SetChild()
    {
        enableEffect = transform.FindChild("EnableEffect").gameObject;
        transcendEffect = transform.FindChild("TranscendEffect").gameObject;
        enableLabel = enableEffect.transform.GetChild(0).GetComponent<UILabel>();
        transcendLabel = transcendEffect.transform.GetChild(0).GetComponent<UILabel>();
    }
}
