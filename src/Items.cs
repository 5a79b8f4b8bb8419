/// <summary>
/// Holds the icon sprite, name label and two info labels of one item slot.
/// </summary>
public class Items
{ 
    public UILabel _labelItemInfo_1;
    public UILabel _labelItemInfo_2;
    public UISprite _spriteItemIcon;
    public UILabel _labelItemName;
}
