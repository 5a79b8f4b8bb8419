using UnityEngine;

/// <summary>
/// Holds values only, with no constructor or methods, so callers must set every public field and
/// property themselves.
/// </summary>
public class itemCellData : IReuseCellData
{
	public string name;
	public string imgName;
	public string level;
	public string[] cost;
	public string[] desc;
	public string[] weapon;
	public UIReuseGrid grid;
	public itemCell itemCell;
	public int MaxLv;
	public int clickCount;
	public float availableTime;

	public int Index { get; set; }

	public string Id { get; set; }
}
