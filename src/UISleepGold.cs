/*
 * Fills a popup's heading and gold labels from the system language table, and closes it by
 * shrinking it to zero and then deactivating it.
 */
using UnityEngine;

public class UISleepGold : MonoSingleton<UISleepGold>
{
	public void Close()
	{
		// iTween calls deactivate by name once the 0.2 second shrink ends, so renaming that method
		// stops the popup from hiding.
		iTween.ScaleTo(this.gameObject, iTween.Hash(new object[]
		{
			"scale",
			Vector3.zero,
			"time",
			0.2f,
			"oncomplete",
			"deactivate"
		}));
	}

	public void deactivate()
	{
		this.gameObject.SetActive(false);
	}

	public void SetSleepGoldPopupText(double gold)
	{
		// Child indices 2 and 3 depend on the prefab's child order.
		base.transform.GetChild(2).GetComponent<UILabel>().text = Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.POP_SLEEP_HEAD));
		base.transform.GetChild(3).GetComponent<UILabel>().text = Constant.Constant.GetTextUnit(gold, false) + " " + Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.POP_REWARD_GOLD));
	}
}
