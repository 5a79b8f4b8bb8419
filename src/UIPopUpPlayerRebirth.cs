using UnityEngine;

/// <summary>
/// Rebirth popup (PanelPopUp child 0). Shows the garnet the rebirth gives, split into its player
/// level, hero level and stage parts, and the effect object played while the rebirth runs.
/// Widgets are found by name under this popup.
/// </summary>
public class UIPopUpPlayerRebirth : MonoSingleton<UIPopUpPlayerRebirth>
{
    private UILabel _labelInfo;
    private UILabel _labelPlayerLv;
    private UILabel _labelHeroLv;
    private UILabel _labelStage;
    private UILabel _labelTotal;
    private GameObject _rebirthEffect;

    protected override void Awake()
    {
        base.Awake();
        SetChild();
    }

    /// <summary>
    /// The effect object stays on for the whole rebirth animation; UIIngamePanel triggers its
    /// Animator right after turning it on and turns it off before closing the popup.
    /// </summary>
    public void rebirthActive(bool on)
    {
        // Can run before Awake when the popup has never been active.
        if (_rebirthEffect == null)
        {
            SetChild();
        }
        _rebirthEffect.SetActive(on);
    }

    /// <summary>
    /// Texts arrive already formatted (UserDataManager.SetRebirthData), in this order.
    /// </summary>
    public void SetLabel(string info, string playerLvPart, string heroLvPart, string stagePart, string total)
    {
        if (_labelInfo == null)
        {
            SetChild();
        }
        _labelInfo.text = info;
        _labelPlayerLv.text = playerLvPart;
        _labelHeroLv.text = heroLvPart;
        _labelStage.text = stagePart;
        _labelTotal.text = total;
    }

    void SetChild()
    {
        _labelInfo = transform.FindChild("LabelInfo").GetComponent<UILabel>();
        _labelPlayerLv = transform.FindChild("LabelPlayerLv").GetComponent<UILabel>();
        _labelHeroLv = transform.FindChild("LabelHeroLv").GetComponent<UILabel>();
        _labelStage = transform.FindChild("LabelStage").GetComponent<UILabel>();
        _labelTotal = transform.FindChild("LabelTotal").GetComponent<UILabel>();
        _rebirthEffect = transform.FindChild("RebirthEffect").gameObject;
    }
}
