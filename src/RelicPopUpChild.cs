/*
 * Plain data holders for a relic popup: StrRelicInfo keeps one relic's display values as strings,
 * RelicPopUpChild keeps the popup's shared widgets, and each RelicList keeps the widgets of one
 * relic slot.
 */
using UnityEngine;

public class StrRelicInfo
{
    public int idSeqCode;
    public string _iconSpriteName;
    public string _relicName;
    public string _valueOption_1;
    public string _valueOption_2;
    public string _relicItemInfo_1;
    public string _relicItemInfo_2;
    /// <summary>
    /// Even cost and upgrade values are kept as strings, ready to place in labels.
    /// </summary>
    public string _needUpgradeValue;
    public string _LvCost;
}
public class RelicPopUpChild
{
    public UILabel          _labelRefreshTime;
    public UILabel          _labelRelicCount;
    public GameObject       _gameObjectButton;
    /// <summary>
    /// Only the six-slot array is created; each slot stays null until assigned, and only indexes 0
    /// to 5 are valid.
    /// </summary>
    public RelicList[]       _relic = new RelicList[6];
}

public class RelicList
{
    public UISprite       _spriteIconSpriteName;
    public UILabel       _labelRelicName;
    public UILabel       _labelRelicItemInfo_1;
    public UILabel       _labelRelicItemInfo_2;
    public UILabel       _labelNeedUpgradeValue;
    public UIButton      _buttonScript;
    public GameObject    _gameObjectCover;
    public Collider      _buttonCollider;  
}
