/// <summary>
/// Groups the UI references that a hero pop-up displays. It holds the face sprite, name and level
/// labels, labels for the DPS and HP values and their upgrade values, a State block of stat labels,
/// three item slots and eight passive-skill slots. The nested holders are created along with the
/// object, but every label and sprite reference starts null until it is assigned.
/// </summary>
public class HeroPopUpChilds
{
    public UISprite _spriteHeroFace;
    public UILabel _labelHeroName;
    public UILabel _labelHeroLv;
    public UILabel _labelHeroDps;
    public UILabel _labelHeroHp;
    public UILabel _labelHeroUpDps;
    public UILabel _labelHeroUpHp;

    public State _state = new State();
    public Items _attackItem = new Items();
    public Items _defenceItem = new Items();
    public Items _accessoryItem = new Items();
    public PassiveSkill _passiveSkill_1 = new PassiveSkill();
    public PassiveSkill _passiveSkill_2 = new PassiveSkill();
    public PassiveSkill _passiveSkill_3 = new PassiveSkill();
    public PassiveSkill _passiveSkill_4 = new PassiveSkill();
    public PassiveSkill _passiveSkill_5 = new PassiveSkill();
    public PassiveSkill _passiveSkill_6 = new PassiveSkill();
    public PassiveSkill _passiveSkill_7 = new PassiveSkill();
    public PassiveSkill _passiveSkill_8 = new PassiveSkill();
}
