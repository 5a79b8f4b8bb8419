/// <summary>
/// Holds a hero pop-up's content as plain strings, using the same field names as HeroPopUpChilds.
/// It adds an integer _idseq and extra level and numerical strings that the UI holders have no
/// labels for. The nested item and skill holders are created with the object, so their string
/// fields can be set directly.
/// </summary>
public class StrHeroPopUpChilds
{
    public int _idseq;
    public string _spriteHeroFace;
    public string _labelHeroName;
    public string _labelHeroLv;
    public string _labelHeroDps;
    public string _labelHeroHp;
    public string _labelHeroUpDps;
    public string _labelHeroUpHp;

    public StrItems _attackItem = new StrItems();
    public StrItems _defenceItem = new StrItems();
    public StrItems _accessoryItem = new StrItems();
    public StrPassiveSkill _passiveSkill_1 = new StrPassiveSkill();
    public StrPassiveSkill _passiveSkill_2 = new StrPassiveSkill();
    public StrPassiveSkill _passiveSkill_3 = new StrPassiveSkill();
    public StrPassiveSkill _passiveSkill_4 = new StrPassiveSkill();
    public StrPassiveSkill _passiveSkill_5 = new StrPassiveSkill();
    public StrPassiveSkill _passiveSkill_6 = new StrPassiveSkill();
    public StrPassiveSkill _passiveSkill_7 = new StrPassiveSkill();
    public StrPassiveSkill _passiveSkill_8 = new StrPassiveSkill();
}

/// <summary>
/// Holds the string values for one passive-skill slot. PassiveSkill has no label that matches
/// _labelItemNumerical.
/// </summary>
public class StrPassiveSkill
{
    public string _labelPassiveInfo;
    public string _spriteItemIcon;
    public string _labelLv;
    public string _labelItemName;
    public string _labelItemNumerical;
}

/// <summary>
/// Holds the string values for one item slot. Items has no fields that match the level string or
/// the two numerical strings.
/// </summary>
public class StrItems
{ 
    public string _labelItemInfo_1;
    public string _labelItemInfo_2;
    public string _spriteItemIcon;
    public string _labelItemName;
    public string _labelItemLevel;
    public string _labelItemNumerical_1;
    public string _labelItemNumerical_2;
}
