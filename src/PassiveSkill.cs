/// <summary>
/// Holds the info, icon, level and name references of one passive-skill slot.
/// </summary>
public class PassiveSkill
{
    public UILabel _labelPassiveInfo;
    public UISprite _spriteItemIcon;
    public UILabel _labelLv;
    public UILabel _labelItemName;
}
