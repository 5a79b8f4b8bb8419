using UnityEngine;

/// <summary>
/// Equipment box popup (PanelPopUp child 3). A box costs FORMULA row 53 (WEAPON_TOPAZ_VALUE) in
/// topaz and gives one piece of hero equipment, drawn from the EQUIPMENT rows by their RATE
/// column. The piece's HERO_EQUIP user row becomes owned ("2") and its VALUE, the count shown as
/// "x" + VALUE on the hero rows, goes up by one. Widgets are found by name under this popup.
/// </summary>
public class UIPopUpOpenBox : MonoSingleton<UIPopUpOpenBox>
{
    private UILabel _labelPrice;
    private BoxCollider _buttonOpen;
    private GameObject _result;
    private UISprite _spriteEquip;
    private UILabel _labelEquipName;
    private UILabel _labelEquipCount;

    protected override void Awake()
    {
        base.Awake();
        SetChild();
    }

    /// <summary>
    /// Shows the closed box: the price, no result yet, and the open button usable only while the
    /// topaz covers the price.
    /// </summary>
    public void ClicPopUpkNormalBox()
    {
        if (_labelPrice == null)
        {
            SetChild();
        }

        _labelPrice.text = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.WEAPON_TOPAZ_VALUE);
        _result.SetActive(false);
        _buttonOpen.enabled = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.WEAPON_TOPAZ_VALUE) <= MonoSingleton<UserDataManager>.Instance.GetJewel();
    }

    /// <summary>
    /// Pays the price through the server like the shop items do; the box opens only when the answer
    /// reports topaz spent.
    /// </summary>
    public void ClickOpenBox()
    {
        if (_labelPrice == null)
        {
            SetChild();
        }

        double price = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.WEAPON_TOPAZ_VALUE);
        if (price <= MonoSingleton<UserDataManager>.Instance.GetJewel())
        {
            MonoSingleton<UserDataManager>.Instance.useJewel(price, (topaz, temp) =>
            {
                if (topaz != 0)
                {
                    OpenBox();
                }
            }, null);
        }
    }

    /// <summary>
    /// Shrinks to zero over 0.2 seconds, then iTween calls "deactivate" by name on this object.
    /// </summary>
    public void Close()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.2f, "oncomplete", "deactivate"));
    }

    /// <summary>
    /// Must stay public and keep this name: Close and the tutorial call it.
    /// </summary>
    public void deactivate()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Draws one EQUIPMENT row (1-based) with a chance of RATE / sum of RATE, gives it, and shows
    /// it. Rows 3h+1..3h+3 belong to hero h (0-based), as UserDataManager.addHero reads them.
    /// </summary>
    void OpenBox()
    {
        int rowCount = MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.EQUIPMENT).Rows.Count;

        double totalRate = 0;
        for (int i = 0; i < rowCount; i++)
        {
            totalRate += MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.RATE, i + 1);
        }

        double pick = UnityEngine.Random.Range(0f, (float)totalRate);
        int equipRow = rowCount;
        double sumRate = 0;
        for (int i = 0; i < rowCount; i++)
        {
            sumRate += MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.RATE, i + 1);
            if (pick < sumRate)
            {
                equipRow = i + 1;
                break;
            }
        }

        double count = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, equipRow) + 1;
        MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, "2", equipRow);
        MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, count.ToString(), equipRow);

        // The trophy counter of gained equipment is achieve row 13, one above the enum value.
        MonoSingleton<UserDataManager>.Instance.CheckTrophyCount(TROPHY_LIST.ADD_EQUIPMENT, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.ADD_EQUIPMENT + 1) + 1);

        // Equipment feeds the owner's buffs, so that hero's buffs and every attack are recomputed,
        // and the hero rows redraw their equipment counts.
        MonoSingleton<UserDataManager>.Instance.updateUnitPower((equipRow - 1) / 3, false);
        if (MonoSingleton<UserDataManager>.Instance.heroGrid != null)
        {
            MonoSingleton<UserDataManager>.Instance.heroGrid.UpdateAllCellData();
        }

        _spriteEquip.spriteName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.ICON, equipRow);
        _labelEquipName.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.NAME_E, equipRow);
        _labelEquipCount.text = "x" + count.ToString();
        _result.SetActive(true);
        _buttonOpen.enabled = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.WEAPON_TOPAZ_VALUE) <= MonoSingleton<UserDataManager>.Instance.GetJewel();

        MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
    }

    /// <summary>
    /// LabelPrice, ButtonOpen (its BoxCollider), and Result with SpriteEquip, LabelEquipName and
    /// LabelEquipCount under it.
    /// </summary>
    void SetChild()
    {
        _labelPrice = transform.FindChild("LabelPrice").GetComponent<UILabel>();
        _buttonOpen = transform.FindChild("ButtonOpen").GetComponent<BoxCollider>();
        _result = transform.FindChild("Result").gameObject;
        _spriteEquip = _result.transform.FindChild("SpriteEquip").GetComponent<UISprite>();
        _labelEquipName = _result.transform.FindChild("LabelEquipName").GetComponent<UILabel>();
        _labelEquipCount = _result.transform.FindChild("LabelEquipCount").GetComponent<UILabel>();
    }
}
