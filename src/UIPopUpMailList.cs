/*
 * Mail popup built on a reusable grid. Awake locates and initialises the grid, ClickMailButton
 * fills it with twenty generated cells, and Close shrinks the popup before deactivating it.
 */
using UnityEngine;

/// <summary>
/// UI pop up mail list.
/// </summary>
public class UIPopUpMailList : MonoSingleton<UIPopUpMailList> {
	public UIReuseGrid mailGrid;
	
	void Awake() {
		// Overwrites any inspector value with child 0 of this object's fifth child, so the
		// hierarchy order must stay fixed.
		mailGrid = transform.GetChild(4).GetChild(0).GetComponent<UIReuseGrid>();
		mailGrid.InitData(null);
	}
	
	public void Close() {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.2f,
		                                       
		                                       "oncomplete", "deactivate"
		                                       
		                                       )
		               
		               );
	}
	
	public void deactivate() {
		gameObject.SetActive(false);
	}
	
	public void refresh() {
		
	}
	
	/// <summary>
	/// Clears the grid, then adds twenty cells in which every text field is the loop index, except
	/// Id, which is one higher (i = 0 gives Id "1", name "0"). All cells are refreshed once, after
	/// they have been added.
	/// </summary>
	public void ClickMailButton() {
		mailGrid.ClearItem();
		Debug.Log(MonoSingleton<awsScr>.Instance.mDic.Count);
		for (int i = 0; i < 20; ++i) {
			itemCellData cellData = new itemCellData();
			cellData.Index = i;
			cellData.Id = (i + 1).ToString();
			cellData.name = i.ToString();
			cellData.level = i.ToString();
			
			cellData.cost = new string[1];
			cellData.cost[0] = i.ToString();
			
			cellData.desc = new string[1];
			cellData.desc[0] = i.ToString();
			
			cellData.grid = mailGrid;
			mailGrid.AddItem(cellData);
		}
		mailGrid.UpdateAllCellData();
		
		Constant.Constant.ChangeFont(mailGrid.gameObject);
	}
}
