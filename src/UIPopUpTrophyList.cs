using UnityEngine;

/// <summary>
/// Trophy list popup (PanelPopUp child 5). One TROPHY row per achievement group of
/// dataScr.achieveList, in TROPHY_LIST order, so trophy Id 1 is the grid's first cell (the row the
/// TROPHY cell refreshes through grid.saveObj[0] after a claim).
/// </summary>
public class UIPopUpTrophyList : MonoSingleton<UIPopUpTrophyList>
{
    public UIReuseGrid trophyGrid;

    protected override void Awake()
    {
        base.Awake();
        SetChild();
    }

    /// <summary>
    /// Rebuilds the rows on every open so claims and counters are current. Each row shows the next
    /// tier to claim (the stored claim count picks it); once all are claimed the last tier stays,
    /// the same rule the TROPHY cell uses after a claim.
    /// </summary>
    public void ClickTrophyButton()
    {
        // Can run before Awake when the popup has never been active.
        if (trophyGrid == null)
        {
            SetChild();
        }

        trophyGrid.ClearItem();

        for (int i = 0; i < MonoSingleton<dataScr>.Instance.achieveList.Count; i++)
        {
            Achieve achieve = MonoSingleton<dataScr>.Instance.achieveList[i];

            int tier = achieve.options.Count - 1;
            if (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, i + 1) < achieve.options.Count)
            {
                tier = int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, i + 1));
            }

            itemCellData cellData = new itemCellData();
            cellData.Index = i;
            cellData.Id = (i + 1).ToString();
            cellData.name = achieve.options[tier]._name_E;
            cellData.imgName = achieve.options[tier]._icon;
            cellData.level = achieve.options[tier]._countValue.ToString();

            cellData.cost = new string[1];
            cellData.cost[0] = achieve.options[tier]._rwdValue.ToString();

            cellData.desc = new string[1];
            cellData.desc[0] = achieve.options[tier]._desc_E;

            cellData.grid = trophyGrid;
            trophyGrid.AddItem(cellData, false);
        }

        trophyGrid.UpdateAllCellData();

        Constant.Constant.ChangeFont(trophyGrid.gameObject);
    }

    /// <summary>
    /// The grid is the one UIReuseGrid under this popup; its cells are TROPHY itemCells.
    /// </summary>
    void SetChild()
    {
        trophyGrid = transform.GetComponentInChildren<UIReuseGrid>();
        trophyGrid.InitData();
    }
}
