/// <summary>
/// Holds label references for a hero's race name and title, plus the ATK, HP, ATKSPD, CRIATK,
/// CRICHANCE and LVGOLD values.
/// </summary>
public class State  
{
    public  UILabel _raceName;
    public UILabel _title;
    public  UILabel _labelATK;
    public  UILabel _labelHP;
    public  UILabel _labelATKSPD;
    public  UILabel _labelCRIATK;
    public  UILabel _labelCRICHANCE;
    public   UILabel _labelLVGOLD;
}
