using UnityEngine;

/// <summary>
/// Relic catalogue popup (PanelPopUp child 2). UIIngamePanel draws up to four relics the player
/// does not own yet and hands them over in SetRelicInfo; each row sells its relic for garnet. The
/// free-refresh countdown lives in the user row CATALOG_REFRESHTIME, so it outlasts the popup and
/// the offline time taken off it by UserDataManager.SetSleepGold counts too.
/// </summary>
public class UIPopUpRelicList : MonoSingleton<UIPopUpRelicList>
{
    private RelicPopUpChild _childs;
    private GameObject[] _relicRows;

    private StrRelicInfo[] _relicInfos;
    private int _shownCount;
    private int _remainRelicCount;

    protected override void Awake()
    {
        base.Awake();
        SetChild();
    }

    /// <summary>
    /// Takes delta seconds off the remaining free-refresh time: UserDataManager ticks it with 1 every
    /// second, ClickRelicList passes 0 only to redraw. At 0 the next refresh is free.
    /// </summary>
    public void SetRefreshTime(float delta)
    {
        if (_childs == null)
        {
            SetChild();
        }

        float remain = GerRemainTime();
        if (remain > 0)
        {
            remain -= delta;
            if (remain < 0)
            {
                remain = 0;
            }
            MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.CATALOG_REFRESHTIME, USER_COLUMN.VALUE, remain.ToString("#0"), 1);
        }

        ShowRefreshTime(remain);
    }

    /// <summary>
    /// Fills the rows from the drawn relics. Only the first shownCount entries are shown (the array
    /// may be longer); remainingCount is how many relics the player does not own yet.
    /// </summary>
    public void SetRelicInfo(StrRelicInfo[] infos, int shownCount, int remainingCount)
    {
        if (_childs == null)
        {
            SetChild();
        }

        _relicInfos = infos;
        _shownCount = shownCount;
        _remainRelicCount = remainingCount;

        for (int i = 0; i < _childs._relic.Length; i++)
        {
            if (i < shownCount)
            {
                _relicRows[i].SetActive(true);

                RelicList row = _childs._relic[i];
                row._spriteIconSpriteName.spriteName = infos[i]._iconSpriteName;
                row._labelRelicName.text = infos[i]._relicName;
                // Same form as the relic panel rows: the number (empty when 0) and then the option
                // text.
                row._labelRelicItemInfo_1.text = infos[i]._valueOption_1 + infos[i]._relicItemInfo_1;
                row._labelRelicItemInfo_2.text = infos[i]._valueOption_2 + infos[i]._relicItemInfo_2;
                row._labelNeedUpgradeValue.text = Constant.Constant.GetTextUnit(double.Parse(infos[i]._needUpgradeValue));

                // The row index is copied so each handler buys its own row.
                int rowIndex = i;
                row._buttonScript.onClick.Clear();
                row._buttonScript.onClick.Add(new EventDelegate(() =>
                {
                    ClickBuyRelic(rowIndex);
                }));
            }
            else
            {
                _relicRows[i].SetActive(false);
            }
        }

        // A new list can be refreshed again; the callers turn it off right after when fewer than
        // 5 relics are left.
        _childs._gameObjectButton.GetComponent<BoxCollider>().enabled = true;

        SetRelicButtons();
    }

    /// <summary>
    /// Every relic is owned: no row, nothing left to refresh.
    /// </summary>
    public void ZeroRelic()
    {
        if (_childs == null)
        {
            SetChild();
        }

        _shownCount = 0;
        _remainRelicCount = 0;
        for (int i = 0; i < _relicRows.Length; i++)
        {
            _relicRows[i].SetActive(false);
        }

        disableRefreshButton();
        KeepRelicCount();
    }

    /// <summary>
    /// Shows owned relics over all relics, e.g. "3/20".
    /// </summary>
    public void KeepRelicCount()
    {
        if (_childs == null)
        {
            SetChild();
        }

        int total = MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count;
        _childs._labelRelicCount.text = (total - _remainRelicCount).ToString() + "/" + total.ToString();
    }

    public void disableRefreshButton()
    {
        if (_childs == null)
        {
            SetChild();
        }

        _childs._gameObjectButton.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Remaining seconds until the refresh is free (spelled as the callers call it).
    /// </summary>
    public float GerRemainTime()
    {
        return (float)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.CATALOG_REFRESHTIME, USER_COLUMN.VALUE, 1);
    }

    public void SetRemainTime(float seconds)
    {
        if (_childs == null)
        {
            SetChild();
        }

        MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.CATALOG_REFRESHTIME, USER_COLUMN.VALUE, seconds.ToString("#0"), 1);
        ShowRefreshTime(seconds);
    }

    public RelicPopUpChild GetRelicPopUpChild()
    {
        if (_childs == null)
        {
            SetChild();
        }

        return _childs;
    }

    /// <summary>
    /// Buys the relic of one row: its garnet price is paid, it becomes owned at level 1 and its
    /// bonus is added the way a level-up adds it (SetRelicBuff), then the relic panel list is
    /// rebuilt so it shows the new relic.
    /// </summary>
    void ClickBuyRelic(int rowIndex)
    {
        int seq = _relicInfos[rowIndex].idSeqCode;

        MonoSingleton<UserDataManager>.Instance.useGarnet(double.Parse(_relicInfos[rowIndex]._needUpgradeValue));
        MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, "2", seq);
        MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, "1", seq);
        MonoSingleton<UserDataManager>.Instance.SetRelicBuff(seq);
        MonoSingleton<UserDataManager>.Instance.updateUnitPower(0, true);

        _remainRelicCount--;
        KeepRelicCount();
        SetRelicButtons();

        // Same as after a rebirth: the cached relic grid is dropped and rebuilt by ClickBottomMenu
        // when the relic panel is the open one.
        if (MonoSingleton<UserDataManager>.Instance.relicGrid != null)
        {
            MonoSingleton<UserDataManager>.Instance.relicGrid.ClearItem(true);
            MonoSingleton<UserDataManager>.Instance.relicInit = false;
        }
        MonoSingleton<UserDataManager>.Instance.ClickBottomMenu(MonoSingleton<UIBottomMenu>.Instance.GetButtonNum());

        MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
    }

    /// <summary>
    /// An owned relic shows its cover and cannot be bought; the others can be bought while the
    /// garnet covers their price.
    /// </summary>
    void SetRelicButtons()
    {
        for (int i = 0; i < _shownCount; i++)
        {
            bool owned = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, _relicInfos[i].idSeqCode) == "2";
            bool able = !owned && double.Parse(_relicInfos[i]._needUpgradeValue) <= MonoSingleton<UserDataManager>.Instance.getGarnet();

            _childs._relic[i]._gameObjectCover.SetActive(owned);
            _childs._relic[i]._buttonCollider.enabled = able;
        }
    }

    /// <summary>
    /// The refresh button's second child carries its price; at 0 the refresh is free.
    /// </summary>
    void ShowRefreshTime(float remain)
    {
        _childs._labelRefreshTime.text = MonoSingleton<BasicCalculator>.Instance.TimeDisplay(remain);
        if (remain > 0)
        {
            _childs._gameObjectButton.transform.GetChild(1).GetComponent<UILabel>().text = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_REFRESH_TOPAZ_VALUE);
        }
        else
        {
            _childs._gameObjectButton.transform.GetChild(1).GetComponent<UILabel>().text = "FREE";
        }
    }

    /// <summary>
    /// Looked up by name: LabelRefreshTime, LabelRelicCount, ButtonRefresh (price label as its
    /// child 1) and RelicParent, whose six children are the rows.
    /// </summary>
    void SetChild()
    {
        _childs = new RelicPopUpChild();
        _childs._labelRefreshTime = transform.FindChild("LabelRefreshTime").GetComponent<UILabel>();
        _childs._labelRelicCount = transform.FindChild("LabelRelicCount").GetComponent<UILabel>();
        _childs._gameObjectButton = transform.FindChild("ButtonRefresh").gameObject;

        Transform relicParent = transform.FindChild("RelicParent");
        _relicRows = new GameObject[_childs._relic.Length];
        for (int i = 0; i < _childs._relic.Length; i++)
        {
            Transform row = relicParent.GetChild(i);
            _relicRows[i] = row.gameObject;

            RelicList relic = new RelicList();
            relic._spriteIconSpriteName = row.FindChild("SpriteIcon").GetComponent<UISprite>();
            relic._labelRelicName = row.FindChild("LabelName").GetComponent<UILabel>();
            relic._labelRelicItemInfo_1 = row.FindChild("LabelInfo_1").GetComponent<UILabel>();
            relic._labelRelicItemInfo_2 = row.FindChild("LabelInfo_2").GetComponent<UILabel>();
            relic._buttonScript = row.FindChild("ButtonBuy").GetComponent<UIButton>();
            relic._buttonCollider = row.FindChild("ButtonBuy").GetComponent<Collider>();
            relic._labelNeedUpgradeValue = row.FindChild("ButtonBuy").FindChild("LabelCost").GetComponent<UILabel>();
            relic._gameObjectCover = row.FindChild("Cover").gameObject;
            _childs._relic[i] = relic;
        }
    }
}
