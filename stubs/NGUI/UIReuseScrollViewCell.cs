// Stands in for the NGUI reuse-grid add-on's UIReuseScrollViewCell, written from the game's
// calls: the base of a cell object that a UIReuseGrid fills with one row of data.
using UnityEngine;

public abstract class UIReuseScrollViewCell : MonoBehaviour
{
    // The index of the row the cell shows.
    public virtual int Index { get; }

    // Shows `item` in the cell; the grid calls it for every row it puts in the cell.
    public abstract void UpdateData(IReuseCellData item);
}
