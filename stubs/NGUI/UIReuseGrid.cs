// Stands in for the NGUI reuse-grid add-on's UIReuseGrid, written from the game's calls.
// The grid keeps the list of row data (DataList) and shows it in its cells: the child objects
// of the grid that carry a UIReuseScrollViewCell (saveObj, in child order). Cell i shows row
// i + the first shown row; a cell with no row left is hidden. With no scroll view here, the first
// shown row is set by SetPostion (0 at first).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIReuseGrid : MonoBehaviour
{
    public List<IReuseCellData> DataList = new List<IReuseCellData>();
    public List<GameObject> saveObj = new List<GameObject>();

    private int mPosition;
    private Func<IReuseCellData, IReuseCellData, int> mSortFunc;

    public int MaxCellData
    {
        get { return DataList.Count; }
    }

    // Takes the cells, empties the data and hides the cells. `sortFunc`, when given, orders the
    // rows (as a comparison) each time all cells are updated.
    public void InitData(Func<IReuseCellData, IReuseCellData, int> sortFunc = null)
    {
        mSortFunc = sortFunc;
        saveObj.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.GetComponent<UIReuseScrollViewCell>() != null)
            {
                saveObj.Add(child.gameObject);
            }
        }
        DataList.Clear();
        mPosition = 0;
        UpdateAllCellData();
    }

    public IReuseCellData GetCellData(int index)
    {
        return DataList[index];
    }

    public void AddItem(IReuseCellData item, bool refresh = false)
    {
        DataList.Add(item);
        if (refresh) UpdateAllCellData();
    }

    public void RemoveItem(IReuseCellData item, bool refresh)
    {
        DataList.Remove(item);
        if (refresh) UpdateAllCellData();
    }

    public void ClearItem(bool refresh = false)
    {
        DataList.Clear();
        mPosition = 0;
        if (refresh) UpdateAllCellData();
    }

    // Scrolls so that row `index` is the first shown, as far as the rows reach (the last cell
    // stays filled), and updates the cells.
    public void SetPostion(int index)
    {
        mPosition = index;
        UpdateAllCellData();
    }

    // Updates the cell that shows row `index`, if one does.
    public void UpdateCellData(int index)
    {
        int first = FirstShownRow();
        int cell = index - first;
        if (cell >= 0 && cell < saveObj.Count && index < DataList.Count)
        {
            ShowRow(saveObj[cell], index);
        }
    }

    public void UpdateAllCellData()
    {
        if (mSortFunc != null)
        {
            DataList.Sort((a, b) => mSortFunc(a, b));
        }

        int first = FirstShownRow();
        for (int i = 0; i < saveObj.Count; i++)
        {
            int row = first + i;
            if (row < DataList.Count)
            {
                ShowRow(saveObj[i], row);
            }
            else
            {
                saveObj[i].SetActive(false);
            }
        }
    }

    private int FirstShownRow()
    {
        int last = Math.Max(0, DataList.Count - saveObj.Count);
        return Math.Max(0, Math.Min(mPosition, last));
    }

    private void ShowRow(GameObject cell, int row)
    {
        cell.SetActive(true);
        cell.GetComponent<UIReuseScrollViewCell>().UpdateData(DataList[row]);
    }
}
