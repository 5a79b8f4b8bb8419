using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Boost list popup ("PanelEffectList"). One EFFECT row per running copy of a boost of the strip
/// (effectBottom on "effectParent"): title, remaining time and effect text. Each icon keeps its rows
/// in its itemList, index-aligned with its repList, so the strip's timer updates the time text and
/// removes a row from effectGrid when its copy runs out.
/// </summary>
public class UIPopUpEffectList : MonoSingleton<UIPopUpEffectList>
{
    public UIReuseGrid effectGrid;

    protected override void Awake()
    {
        base.Awake();
        SetChild();
    }

    /// <summary>
    /// Rebuilds the rows from the strip on every open; the icons' itemLists are refilled with the
    /// new rows, so rows from an earlier open are not counted twice.
    /// </summary>
    public void ClickEffectButton()
    {
        // Can run before Awake when the popup has never been active.
        if (effectGrid == null)
        {
            SetChild();
        }

        effectGrid.ClearItem();

        effectBottom strip = MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getResource("effectParent").GetComponent<effectBottom>();
        int index = 0;
        for (int i = 0; i < strip.list.Count; i++)
        {
            effectBottom icon = strip.list[i].obj.GetComponent<effectBottom>();
            strip.list[i].itemList.Clear();

            for (int j = 0; j < strip.list[i].repList.Count; j++)
            {
                itemCellData cellData = new itemCellData();
                cellData.Index = index;
                cellData.Id = (index + 1).ToString();
                cellData.name = icon.title;
                cellData.imgName = strip.list[i].obj.transform.FindChild("Background").GetComponent<UISprite>().spriteName;

                cellData.desc = new string[2];
                // Same minute/second text the strip's timer writes every second.
                TimeSpan remaining = TimeSpan.FromMilliseconds(strip.list[i].repList[j] * 1000.0);
                cellData.desc[0] = new StringBuilder(((int)remaining.TotalMinutes).ToString()).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_MIN)).Append(" ").Append(remaining.Seconds.ToString()).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
                cellData.desc[1] = icon.name;

                cellData.grid = effectGrid;
                strip.list[i].itemList.Add(cellData);
                effectGrid.AddItem(cellData, false);
                index++;
            }
        }

        effectGrid.UpdateAllCellData();

        Constant.Constant.ChangeFont(effectGrid.gameObject);
    }

    /// <summary>
    /// The grid is the one UIReuseGrid under this popup; its cells are EFFECT itemCells.
    /// </summary>
    void SetChild()
    {
        effectGrid = transform.GetComponentInChildren<UIReuseGrid>();
        effectGrid.InitData();
    }
}
