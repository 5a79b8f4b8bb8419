/*
 * Tracks timed boost effects from shop purchases and ads, shows each effect as a stacked icon in a
 * row, and adds or subtracts its stat bonus as copies start and run out. insert, delete and the
 * one-second setTime loop never change the icon row directly. Instead they add entries to
 * QueueList, and the next Update moves each entry into list, lays the icons out again and calls
 * setEffect to add or remove the bonus. Each entry in list shares its repList, itemList and
 * shopIdList with the component on its icon, so a change made through one is seen through the
 * other. Icons created from effectPref carry this component too and hold the per-icon values: id,
 * effect, stack count and texts. Remaining seconds are written to eight user-data slots on pause
 * or quit, and setAwake reads them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class effectBottom : MonoBehaviour
{
	/// <summary>
	/// Prefab cloned for each new effect icon. When it is null, Awake reads no positions and starts
	/// no timer, and Update does not clear the queue.
	/// </summary>
	public GameObject effectPref;

	/// <summary>
	/// Local positions of the first nine children. Index 0 is where a new icon appears; indices 1
	/// to 8 are the row slots that Update tweens icons to.
	/// </summary>
	private Vector3[] poss;

	public int state;

	public Vector3 currentPos;

	public EFFECT_ITEM currentEff;

	/// <summary>
	/// Stack count shown on an icon's badge. It is set to 1 when the icon is made, raised by insert
	/// for each added copy and lowered by Update for each removed one.
	/// </summary>
	public int rep;

	/// <summary>
	/// Hides the inherited Object.name, so insert writes the effect text here and the object's own
	/// name is untouched.
	/// </summary>
	public string name;

	public string title;

	/// <summary>
	/// Row index given by Update; -1 until the icon is first laid out.
	/// </summary>
	public int currentIdx = -1;

	/// <summary>
	/// Random id from insert, shared with the matching list entry; -1 until insert sets it on a new
	/// icon.
	/// </summary>
	public int currentId = -1;

	/// <summary>
	/// Remaining seconds, one entry per stacked copy. shopList and itemList use the same index for
	/// that copy.
	/// </summary>
	public List<double> repList = new List<double>();

	/// <summary>
	/// Effects on display, with at most one entry per id. Their order fixes their row slots.
	/// </summary>
	public List<effectBottom.effectItem> list = new List<effectBottom.effectItem>();

	public List<itemCellData> itemList = new List<itemCellData>();

	public List<int> shopList = new List<int>();

	/// <summary>
	/// Pending changes collected between frames and applied by Update: adds use state 1, expiries
	/// use -1 and disable-all uses -2.
	/// </summary>
	private List<effectBottom.effectItem> QueueList = new List<effectBottom.effectItem>();

	/// <summary>
	/// The running setTime coroutine. Each tick stores its successor here, so allDisable can stop
	/// the current one.
	/// </summary>
	private Coroutine timer;

	private int testSeconds;

	/// <summary>
	/// Snapshot of one effect change. Its lists are references to the icon's lists, so later
	/// removals in setTime show through every entry that holds them.
	/// </summary>
	public class effectItem
	{
		public int state;

		public int id;

		public Vector3 currentPos;

		public GameObject obj;

		public EFFECT_ITEM eff;

		public List<double> repList;

		public List<itemCellData> itemList;

		public List<int> shopIdList;

		public effectItem(int _state, int _id, Vector3 _pos, EFFECT_ITEM _eff, List<double> _repList, List<itemCellData> _itemList, List<int> _shopIdList, GameObject _obj = null)
		{
			this.state = _state;
			this.id = _id;
			this.currentPos = _pos;
			this.obj = _obj;
			this.eff = _eff;
			this.repList = _repList;
			this.itemList = _itemList;
			this.shopIdList = _shopIdList;
		}
	}

	private void Awake()
	{
		if (this.effectPref != null)
		{
			this.poss = new Vector3[9];
			for (int i = 0; i < 9; i++)
			{
				this.poss[i] = base.transform.GetChild(i).transform.localPosition;
			}
			this.timer = base.StartCoroutine(this.setTime(true));
		}
	}

	/// <summary>
	/// Queues one more copy of an effect, with _sec as its remaining seconds and shopId as its shop
	/// slot (-1 for none). It reuses the id and icon of an effect that is already queued or shown;
	/// otherwise it draws a fresh id and builds a new icon. Either way the copy's duration and shop
	/// id are appended to the icon's lists, and the bonus is applied later, when Update calls
	/// setEffect.
	/// </summary>
	public void insert(EFFECT_ITEM eff, double _sec = 0.0, int shopId = -1)
	{
		int id = -1;
		GameObject existingIcon = null;
		foreach (effectBottom.effectItem current in this.QueueList)
		{
			if (eff == current.eff)
			{
				id = current.id;
				existingIcon = current.obj;
			}
		}
		// Later matches overwrite earlier ones, so a match in list wins over one in QueueList.
		foreach (effectBottom.effectItem current2 in this.list)
		{
			if (eff == current2.eff)
			{
				id = current2.id;
				existingIcon = current2.obj;
			}
		}
		// Draws ids in 0..9999 until one matches no queued or shown entry. A clash resets id to -1
		// and the loop draws again.
		while (id == -1)
		{
			id = UnityEngine.Random.Range(0, 10000);
			foreach (effectBottom.effectItem current3 in this.QueueList)
			{
				if (id == current3.id)
				{
					id = -1;
				}
			}
			if (id != -1)
			{
				foreach (effectBottom.effectItem current4 in this.list)
				{
					if (id == current4.id)
					{
						id = -1;
					}
				}
			}
			if (id != -1)
			{
				break;
			}
		}
		if (shopId != -1)
		{
			// Marks the shop slot as in use; setTime and allDisable set it back to false when this
			// copy ends.
			MonoSingleton<UserDataManager>.Instance.shopBuy[shopId] = true;
		}
		if (existingIcon == null)
		{
			GameObject newIcon = UnityEngine.Object.Instantiate(this.effectPref, base.transform) as GameObject;
			newIcon.transform.localPosition = this.poss[0];
			newIcon.transform.localScale = Vector3.one;
			newIcon.GetComponent<effectBottom>().currentId = id;
			newIcon.GetComponent<effectBottom>().currentEff = eff;
			newIcon.GetComponent<effectBottom>().currentPos = this.poss[0];
			newIcon.GetComponent<effectBottom>().rep = 1;
			newIcon.GetComponent<effectBottom>().repList = new List<double>();
			newIcon.GetComponent<effectBottom>().shopList = new List<int>();
			// Hides the count badge, since a new icon holds a single copy.
			newIcon.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			// Effect values above 4 are ad boosts read from AD row eff - 4; the rest are shop
			// items read from SHOP_ITEM row eff + 3. For example, effect 5 reads AD row 1 and
			// effect 1 reads SHOP_ITEM row 4.
			if ((int)eff > 4)
			{
				newIcon.GetComponent<effectBottom>().title = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.AD_REWARD);
				// Values above 999 are divided by 100 before "#0" rounding, so a table value of
				// 1500 shows as 15 and a value of 50 stays 50.
				newIcon.GetComponent<effectBottom>().name = ((MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)eff - 4) <= 999.0) ? MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)eff - 4) : (MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)eff - 4) / 100.0)).ToString("#0") + MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.AD, (int)AD_COLUMN.DESC_EN, (int)eff - 4);
				newIcon.transform.FindChild("Background").GetComponent<UISprite>().spriteName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.AD, (int)AD_COLUMN.ICON_NAME, (int)eff - 4);
				// A new ad boost (_sec 0) takes its duration from the table; a restored one keeps its
				// saved seconds. A nonzero testSeconds overrides every duration.
				newIcon.GetComponent<effectBottom>().repList.Add((this.testSeconds == 0) ? ((_sec == 0.0) ? MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_RETENTION_TIME, (int)eff - 4) : _sec) : this.testSeconds);
				newIcon.GetComponent<effectBottom>().shopList.Add(shopId);
			}
			else
			{
				newIcon.GetComponent<effectBottom>().title = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.NAME_E, (int)(eff + 3));
				// The "@" in the shop description is replaced by the item value, scaled the same
				// way.
				newIcon.GetComponent<effectBottom>().name = new StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.DESC_E, (int)(eff + 3)).Replace("@", ((MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, (int)(eff + 3)) <= 999.0) ? MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, (int)(eff + 3)) : (MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, (int)(eff + 3)) / 100.0)).ToString("#0"))).ToString();
				newIcon.transform.FindChild("Background").GetComponent<UISprite>().spriteName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ICON, (int)(eff + 3));
				// Shop copies get no table duration: the caller's _sec is used as given. A shop
				// copy inserted with 0 seconds therefore drops to -1 and ends on the next setTime
				// tick.
				newIcon.GetComponent<effectBottom>().repList.Add((this.testSeconds == 0) ? _sec : this.testSeconds);
				newIcon.GetComponent<effectBottom>().shopList.Add(shopId);
			}
			// The queued entry holds the new icon's own lists, so later changes to those lists
			// reach both.
			this.QueueList.Add(new effectBottom.effectItem(1, id, this.poss[0], eff, newIcon.GetComponent<effectBottom>().repList, newIcon.GetComponent<effectBottom>().itemList, newIcon.GetComponent<effectBottom>().shopList, newIcon));
		}
		else
		{
			// For an existing icon the count goes up and the badge shows it; a second copy shows
			// "2".
			existingIcon.GetComponent<effectBottom>().rep++;
			existingIcon.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UILabel>().text = existingIcon.GetComponent<effectBottom>().rep.ToString();
			existingIcon.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
			existingIcon.GetComponent<effectBottom>().shopList.Add(shopId);
			if ((int)eff > 4)
			{
				existingIcon.GetComponent<effectBottom>().repList.Add((this.testSeconds == 0) ? ((_sec == 0.0) ? MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_RETENTION_TIME, (int)eff - 4) : _sec) : this.testSeconds);
			}
			else
			{
				existingIcon.GetComponent<effectBottom>().repList.Add((this.testSeconds == 0) ? _sec : this.testSeconds);
			}
			this.QueueList.Add(new effectBottom.effectItem(1, existingIcon.GetComponent<effectBottom>().currentId, existingIcon.GetComponent<effectBottom>().currentPos, eff, existingIcon.GetComponent<effectBottom>().repList, existingIcon.GetComponent<effectBottom>().itemList, existingIcon.GetComponent<effectBottom>().shopList, existingIcon));
		}
	}

	/// <summary>
	/// Adds the effect's bonus when activeState is 1 and subtracts it for any other state. Each
	/// copy therefore adds its value once when Update handles its insert entry and takes it back
	/// once when its expiry entry is handled. With -2 from allDisable, every effect except auto tap
	/// returns here without changing any bonus.
	/// </summary>
	public void setEffect(effectBottom.effectItem item, int activeState)
	{
		bool flag = activeState == 1;
		if (activeState == -2 && item.eff != EFFECT_ITEM.SHOP_AUTO_TAP)
		{
			return;
		}
		switch (item.eff)
		{
		// Shop rows 4, 5 and 6 hold the values for the shop hero-attack, tap-attack and gold
		// cases; the ad cases read their own AD rows. Each case adds or subtracts its value in
		// both the total and the item field of relicOption, then refreshes what depends on it.
		case EFFECT_ITEM.SHOP_ALL_HERO_ATTACK:
		{
			double gameDataDouble = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, 4);
			MonoSingleton<dataScr>.Instance.relicOption._Attack[1] += (flag ? gameDataDouble : (-gameDataDouble));
			MonoSingleton<dataScr>.Instance.relicOption._AttackItem[1] += (flag ? gameDataDouble : (-gameDataDouble));
			MonoSingleton<UserDataManager>.Instance.updateUnitPower(-1, false);
			break;
		}
		case EFFECT_ITEM.SHOP_TAP_ATTACK:
		{
			double gameDataDouble2 = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, 5);
			MonoSingleton<dataScr>.Instance.relicOption._Attack[0] += (flag ? gameDataDouble2 : (-gameDataDouble2));
			MonoSingleton<dataScr>.Instance.relicOption._AttackItem[0] += (flag ? gameDataDouble2 : (-gameDataDouble2));
			MonoSingleton<UserDataManager>.Instance.GetUnitManager().LevelUpPlayer();
			break;
		}
		case EFFECT_ITEM.SHOP_GOLD:
		{
			double gameDataDouble3 = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, 6);
			MonoSingleton<dataScr>.Instance.relicOption._EnemyGold[0] += (flag ? gameDataDouble3 : (-gameDataDouble3));
			MonoSingleton<dataScr>.Instance.relicOption._EnemyGoldItem[0] += (flag ? gameDataDouble3 : (-gameDataDouble3));
			break;
		}
		// Auto tap ignores activeState: it is on while any copy remains in repList and off once
		// the list is empty. A running tapAttack coroutine is stopped before a new one starts.
		// scaleTap follows the copy count, so 3 copies set it to 3, and it keeps its last value
		// once the list empties.
		case EFFECT_ITEM.SHOP_AUTO_TAP:
			if (item.repList.Count != 0)
			{
				MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().touchAuto = true;
				if (MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().autoCoroutine != null)
				{
					MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().StopCoroutine(MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().autoCoroutine);
				}
				MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().autoCoroutine = MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().StartCoroutine(MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().tapAttack());
			}
			else
			{
				MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().touchAuto = false;
				if (MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().autoCoroutine != null)
				{
					MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().StopCoroutine(MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().autoCoroutine);
				}
			}
			if (item.repList.Count > 0)
			{
				MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().scaleTap = item.repList.Count;
			}
			MonoSingleton<UserDataManager>.Instance.GetUnitManager().LevelUpPlayer();
			break;
		case EFFECT_ITEM.AD_GOLD:
		{
			double gameDataDouble4 = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)AD_ROW.GOLD_INCREASE);
			MonoSingleton<dataScr>.Instance.relicOption._EnemyGold[0] += (flag ? gameDataDouble4 : (-gameDataDouble4));
			MonoSingleton<dataScr>.Instance.relicOption._EnemyGoldItem[0] += (flag ? gameDataDouble4 : (-gameDataDouble4));
			break;
		}
		case EFFECT_ITEM.AD_TAP_ATTACK:
		{
			double gameDataDouble5 = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)AD_ROW.TAP_DAMAGE_INCREASE);
			MonoSingleton<dataScr>.Instance.relicOption._Attack[0] += (flag ? gameDataDouble5 : (-gameDataDouble5));
			MonoSingleton<dataScr>.Instance.relicOption._AttackItem[0] += (flag ? gameDataDouble5 : (-gameDataDouble5));
			MonoSingleton<UserDataManager>.Instance.GetUnitManager().LevelUpPlayer();
			break;
		}
		case EFFECT_ITEM.AD_ALL_HERO:
		{
			double gameDataDouble6 = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)AD_ROW.ALL_HERO_INCREASE);
			MonoSingleton<dataScr>.Instance.relicOption._Attack[1] += (flag ? gameDataDouble6 : (-gameDataDouble6));
			MonoSingleton<dataScr>.Instance.relicOption._AttackItem[1] += (flag ? gameDataDouble6 : (-gameDataDouble6));
			MonoSingleton<UserDataManager>.Instance.updateUnitPower(-1, false);
			break;
		}
		case EFFECT_ITEM.AD_ENEMY_HP:
		{
			double gameDataDouble7 = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)AD_ROW.ALL_ENEMY_INCREASE);
			MonoSingleton<dataScr>.Instance.relicOption._AllEnemyHp[0] += (flag ? gameDataDouble7 : (-gameDataDouble7));
			MonoSingleton<dataScr>.Instance.relicOption._AllEnemyHpItem[0] += (flag ? gameDataDouble7 : (-gameDataDouble7));
			MonoSingleton<UnitManager>.Instance.setEnemyHp();
			break;
		}
		}
	}

	/// <summary>
	/// Queues a removal entry with no icon: state -1 marks one expired copy and -2 a disable-all.
	/// The lists passed are the live ones, so Update sees them after the copy has already been
	/// taken out.
	/// </summary>
	public void delete(int state, int id, EFFECT_ITEM eff, List<double> list, List<itemCellData> itemL, List<int> shopL)
	{
		this.QueueList.Add(new effectBottom.effectItem(state, id, Vector3.zero, eff, list, itemL, shopL, null));
	}

	/// <summary>
	/// Drains QueueList each frame. A removal entry lowers the matching icon's count and destroys
	/// the icon when its lists are empty. Any other entry replaces the list entry with the same id
	/// or is appended. After each entry the whole row is laid out again and the entry's bonus is
	/// added or removed.
	/// </summary>
	private void Update()
	{
		for (int i = 0; i < this.QueueList.Count; i++)
		{
			// Copies the queued fields into a new entry; the lists inside it are still the shared
			// ones.
			effectBottom.effectItem item = new effectBottom.effectItem(this.QueueList[i].state, this.QueueList[i].id, this.QueueList[i].currentPos, this.QueueList[i].eff, this.QueueList[i].repList, this.QueueList[i].itemList, this.QueueList[i].shopIdList, this.QueueList[i].obj);
			if (item.state < 0)
			{
				using (List<effectBottom.effectItem>.Enumerator enumerator = this.list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						effectBottom.effectItem current = enumerator.Current;
						if (current.id == item.id)
						{
							current.obj.GetComponent<effectBottom>().rep--;
							// repList has already lost the expired copy, so a count of 0 means
							// nothing is left and the icon goes. The break right after Remove also
							// ends the enumeration before the changed list is read again.
							if (current.repList.Count == 0)
							{
								UnityEngine.Object.Destroy(current.obj);
								this.list.Remove(current);
							}
							else
							{
								// One copy left hides the badge; more copies show the remaining
								// count. The fade started by the two-second warning is stopped and
								// full alpha is restored.
								if (current.repList.Count == 1)
								{
									current.obj.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
								}
								else
								{
									current.obj.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
									current.obj.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<UILabel>().text = current.repList.Count.ToString();
								}
								current.obj.GetComponent<TweenAlpha>().enabled = false;
								current.obj.GetComponent<TweenAlpha>().value = 1f;
							}
							break;
						}
					}
				}
			}
			else
			{
				bool isNew = true;
				for (int j = 0; j < this.list.Count; j++)
				{
					if (this.list[j].id == item.id)
					{
						// Replacing keeps the entry's position in list, and so its row slot.
						this.list[j] = item;
						isNew = false;
						break;
					}
				}
				if (isNew)
				{
					this.list.Add(item);
				}
			}
			// Slots are given in reverse: entry k moves to poss[Count - k], so the last entry in
			// list sits at poss[1], next to the spawn point. With three entries, k = 0, 1 and 2 go
			// to poss[3], poss[2] and poss[1].
			int reverseIndex = this.list.Count;
			for (int k = 0; k < this.list.Count; k++)
			{
				reverseIndex--;
				// Each tween starts from the icon's last target, then currentPos is set to the new
				// target for the next layout.
				this.list[k].obj.GetComponent<TweenPosition>().value = this.list[k].obj.GetComponent<effectBottom>().currentPos;
				this.list[k].obj.GetComponent<TweenPosition>().from = this.list[k].obj.GetComponent<effectBottom>().currentPos;
				this.list[k].obj.GetComponent<TweenPosition>().to = this.poss[reverseIndex + 1];
				this.list[k].obj.GetComponent<TweenPosition>().enabled = true;
				this.list[k].obj.GetComponent<effectBottom>().currentIdx = k;
				this.list[k].obj.GetComponent<effectBottom>().currentPos = this.poss[reverseIndex + 1];
				this.list[k].obj.GetComponent<TweenPosition>().onFinished.Clear();
			}
			// The bonus is changed only after the list and row are updated, so auto tap reads the
			// number of copies that remain.
			this.setEffect(item, item.state);
		}
		// The queue is cleared as a whole after every entry has been handled, and only by the
		// instance that has effectPref.
		if (this.effectPref != null)
		{
			this.QueueList.Clear();
		}
	}

	/// <summary>
	/// Plays the popup sound and opens the effect-list panel.
	/// </summary>
	public void itemClick()
	{
		Debug.Log("click open effect list");
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._popUpButton);
		MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ClickEvent(0, "PanelEffectList");
		MonoSingleton<UIPopUpEffectList>.Instance.ClickEffectButton();
	}

	/// <summary>
	/// Maps an effect value to its user-data row, counting from EFFECT1: effect 1 gives EFFECT1 and
	/// effect 3 gives EFFECT1 + 2.
	/// </summary>
	public USER_ROW convertType(EFFECT_ITEM eff)
	{
		return USER_ROW.EFFECT1 + (int)eff - 1;
	}

	/// <summary>
	/// Takes elapsed time off every remaining copy, truncated to whole seconds and clamped at zero.
	/// A span of 90.7 seconds removes 90, so a copy with 60 left goes to 0. Copies at zero are not
	/// removed here; the next setTime tick takes them below zero and expires them.
	/// </summary>
	public void setEffTime(TimeSpan span)
	{
		double totalSeconds = (int)span.TotalSeconds;
		using (List<effectBottom.effectItem>.Enumerator enumerator = this.list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				effectBottom.effectItem current = enumerator.Current;
				for (int i = 0; i < current.repList.Count; i++)
				{
					current.repList[i] -= totalSeconds;
					if (current.repList[i] < 0.0)
					{
						current.repList[i] = 0.0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Restores saved effects from the eight user-data slots written on pause or quit. A slot with
	/// a positive ACTIVE count holds comma-separated durations in VALUE, shop ids in the same order
	/// in VALUE2 and the effect value in VALUE3. Each duration is inserted again as one copy.
	/// </summary>
	public void setAwake()
	{
		for (int i = 0; i < 8; i++)
		{
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.EFFECT1 + i, USER_COLUMN.ACTIVE, 1) > 0.0)
			{
				StringSplitter stringSplitter = new StringSplitter((int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.EFFECT1 + i, USER_COLUMN.ACTIVE, 1));
				stringSplitter.Split(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.EFFECT1 + i, USER_COLUMN.VALUE, 1), ",");
				StringSplitter stringSplitter2 = new StringSplitter((int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.EFFECT1 + i, USER_COLUMN.ACTIVE, 1));
				stringSplitter2.Split(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.EFFECT1 + i, USER_COLUMN.VALUE2, 1), ",");
				for (int j = 0; j < stringSplitter.Results.Length; j++)
				{
					int shopId = 0;
					// A shop id that fails to parse becomes 0, because TryParse sets its out value
					// to 0 on failure.
					int.TryParse(stringSplitter2.Results[j], out shopId);
					// insert treats a saved duration of 0 for an ad effect as a new boost and
					// gives it the full table duration.
					this.insert((EFFECT_ITEM)(int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.EFFECT1 + i, USER_COLUMN.VALUE3, 1), double.Parse(stringSplitter.Results[j]), shopId);
				}
			}
		}
	}

	/// <summary>
	/// On pause, once data is loaded and only on the instance with effectPref, writes list entries
	/// 0 to 7 into user-data slots EFFECT1 to EFFECT1 + 7. Durations are rounded with "#0" and
	/// joined by commas, and shop ids are joined in the same order. For durations 120.4 and 59.6
	/// with shop ids -1 and 3, the slot gets ACTIVE 2, VALUE "120,60", VALUE2 "-1,3" and VALUE3 the
	/// effect value. Slots with no entry get ACTIVE 0, which setAwake skips.
	/// </summary>
	public void OnApplicationPause(bool pause)
	{
		if (pause && this.effectPref != null && dataScr.onDataLoded)
		{
			int slot = 0;
			for (int i = 0; i < 8; i++)
			{
				int copyCount = 0;
				string _value = "0";
				string _value2 = "0";
				string _value3 = "0";
				if (this.list.Count > i)
				{
					StringBuilder stringBuilder = new StringBuilder();
					for (int j = 0; j < this.list[i].repList.Count; j++)
					{
						stringBuilder.Append(this.list[i].repList[j].ToString("#0")).Append(",");
						copyCount++;
					}
					StringBuilder stringBuilder2 = new StringBuilder();
					for (int k = 0; k < this.list[i].shopIdList.Count; k++)
					{
						stringBuilder2.Append(this.list[i].shopIdList[k].ToString("#0")).Append(",");
					}
					_value = stringBuilder.ToString();
					_value2 = stringBuilder2.ToString();
					if (copyCount > 0)
					{
						// Drops the trailing comma. The shop-id string can be trimmed the same way
						// because both lists grow and shrink together.
						_value = _value.Remove(_value.Length - 1);
						_value2 = _value2.Remove(_value2.Length - 1);
						_value3 = ((int)this.list[i].eff).ToString();
					}
				}
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.EFFECT1 + slot, USER_COLUMN.ACTIVE, copyCount.ToString(), 1);
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.EFFECT1 + slot, USER_COLUMN.VALUE, _value, 1);
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.EFFECT1 + slot, USER_COLUMN.VALUE2, _value2, 1);
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.EFFECT1 + slot, USER_COLUMN.VALUE3, _value3, 1);
				slot++;
			}
		}
	}

	/// <summary>
	/// Writes the same slots in the same format as OnApplicationPause, without checking a pause
	/// flag.
	/// </summary>
	public void OnApplicationQuit()
	{
		if (this.effectPref != null && dataScr.onDataLoded)
		{
			int slot = 0;
			for (int i = 0; i < 8; i++)
			{
				int copyCount = 0;
				string _value = "0";
				string _value2 = "0";
				string _value3 = "0";
				if (this.list.Count > i)
				{
					StringBuilder stringBuilder = new StringBuilder();
					for (int j = 0; j < this.list[i].repList.Count; j++)
					{
						stringBuilder.Append(this.list[i].repList[j].ToString("#0")).Append(",");
						copyCount++;
					}
					StringBuilder stringBuilder2 = new StringBuilder();
					for (int k = 0; k < this.list[i].shopIdList.Count; k++)
					{
						stringBuilder2.Append(this.list[i].shopIdList[k].ToString("#0")).Append(",");
					}
					_value = stringBuilder.ToString();
					_value2 = stringBuilder2.ToString();
					if (copyCount > 0)
					{
						_value = _value.Remove(_value.Length - 1);
						_value2 = _value2.Remove(_value2.Length - 1);
						_value3 = ((int)this.list[i].eff).ToString();
					}
				}
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.EFFECT1 + slot, USER_COLUMN.ACTIVE, copyCount.ToString(), 1);
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.EFFECT1 + slot, USER_COLUMN.VALUE, _value, 1);
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.EFFECT1 + slot, USER_COLUMN.VALUE2, _value2, 1);
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.EFFECT1 + slot, USER_COLUMN.VALUE3, _value3, 1);
				slot++;
			}
		}
	}

	/// <summary>
	/// Ends every running copy at once. The timer is stopped and then started fresh, so the next
	/// tick comes a full second after the reset. Each copy, from last to first, frees its shop
	/// slot, queues a -2 entry and loses its popup cell; then both lists are cleared. When Update
	/// handles the first -2 entry for an effect, its repList is already empty, so the icon is
	/// destroyed and auto tap is switched off. Stat bonuses are not subtracted for -2 entries.
	/// </summary>
	public void allDisable()
	{
		base.StopCoroutine(this.timer);
		for (int i = 0; i < this.list.Count; i++)
		{
			// Going from the last copy down keeps index j lined up with itemList while the cells
			// above it are removed.
			for (int j = this.list[i].repList.Count - 1; j >= 0; j--)
			{
				if (this.list[i].shopIdList[j] != -1)
				{
					MonoSingleton<UserDataManager>.Instance.shopBuy[this.list[i].shopIdList[j]] = false;
				}
				this.delete(-2, this.list[i].id, this.list[i].eff, this.list[i].repList, this.list[i].itemList, this.list[i].shopIdList);
				if (this.list[i].itemList.Count >= j + 1)
				{
					if (MonoSingleton<UIPopUpEffectList>.Instance != null && MonoSingleton<UIPopUpEffectList>.Instance.effectGrid != null)
					{
						MonoSingleton<UIPopUpEffectList>.Instance.effectGrid.RemoveItem(this.list[i].itemList[j], true);
					}
					this.list[i].itemList.Remove(this.list[i].itemList[j]);
				}
				// The item grid is refreshed only while its panel, two parents up, is active.
				if (MonoSingleton<UserDataManager>.Instance.itemGrid != null && MonoSingleton<UserDataManager>.Instance.itemGrid.transform.parent.parent.gameObject.activeSelf)
				{
					MonoSingleton<UserDataManager>.Instance.itemGrid.UpdateAllCellData();
				}
			}
			this.list[i].shopIdList.Clear();
			this.list[i].repList.Clear();
		}
		this.timer = base.StartCoroutine(this.setTime(true));
	}

	/// <summary>
	/// Runs one tick: waits a second, takes one second off every copy, refreshes the popup texts,
	/// starts the fade at two seconds left and removes copies that reach zero. With loop true, it
	/// then starts the next tick as a new coroutine and stores it in timer.
	/// </summary>
	private IEnumerator setTime(bool loop = true)
	{
		yield return new WaitForSeconds(1f);
		bool check = false;
		for (int i = 0; i < this.list.Count; i++)
		{
			for (int j = 0; j < this.list[i].repList.Count; j++)
			{
				this.list[i].repList[j] -= 1.0;
				check = true;
				// Text is updated only for a copy that still has time and a popup cell at the same
				// index, and only while the popup is shown.
				if (this.list[i].repList[j] > 0.0 && this.list[i].itemList.Count >= j + 1 && MonoSingleton<UIPopUpEffectList>.Instance.gameObject.activeSelf)
				{
					// Converts the remaining seconds to a TimeSpan to read its whole minutes and
					// second part for the popup text.
					TimeSpan remaining = TimeSpan.FromMilliseconds(this.list[i].repList[j] * 1000.0);
					// With 125 seconds left the text reads "2", the minute word, "5" and the
					// second word.
					this.list[i].itemList[j].desc[0] = new StringBuilder(((int)remaining.TotalMinutes).ToString()).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_MIN)).Append(" ").Append(remaining.Seconds.ToString()).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
				}
				// The comparison is exact, so the fade starts only for copies whose time passes
				// through 2.0, as whole-second durations do; 2.5 goes to 1.5 and skips it.
				if (this.list[i].repList[j] == 2.0)
				{
					this.list[i].obj.GetComponent<TweenAlpha>().value = 1f;
					this.list[i].obj.GetComponent<TweenAlpha>().enabled = true;
				}
				else if (this.list[i].repList[j] <= 0.0)
				{
					// The popup cell and shop slot go first, then the entries at j in both lists,
					// so index j points to the same copy in each until it is gone. The -1 entry
					// queued afterwards carries the already-shortened lists.
					if (this.list[i].repList.Count > 0 && this.list[i].itemList.Count >= j + 1)
					{
						if (MonoSingleton<UIPopUpEffectList>.Instance != null && MonoSingleton<UIPopUpEffectList>.Instance.effectGrid != null)
						{
							MonoSingleton<UIPopUpEffectList>.Instance.effectGrid.RemoveItem(this.list[i].itemList[j], true);
						}
						this.list[i].itemList.Remove(this.list[i].itemList[j]);
					}
					if (this.list[i].shopIdList[j] != -1)
					{
						MonoSingleton<UserDataManager>.Instance.shopBuy[this.list[i].shopIdList[j]] = false;
					}
					this.list[i].shopIdList.RemoveAt(j);
					this.list[i].repList.RemoveAt(j);
					if (MonoSingleton<UserDataManager>.Instance.itemGrid != null && MonoSingleton<UserDataManager>.Instance.itemGrid.transform.parent.parent.gameObject.activeSelf)
					{
						MonoSingleton<UserDataManager>.Instance.itemGrid.UpdateAllCellData();
					}
					this.delete(-1, this.list[i].id, this.list[i].eff, this.list[i].repList, this.list[i].itemList, this.list[i].shopIdList);
					// The next copy moved into place j: it is visited next.
					j--;
				}
			}
		}
		// The popup grid is redrawn once per tick, if any copy was counted down.
		if (check && MonoSingleton<UIPopUpEffectList>.Instance != null && MonoSingleton<UIPopUpEffectList>.Instance.effectGrid != null && MonoSingleton<UIPopUpEffectList>.Instance.gameObject.activeSelf)
		{
			MonoSingleton<UIPopUpEffectList>.Instance.effectGrid.UpdateAllCellData();
		}
		if (loop)
		{
			this.timer = base.StartCoroutine(this.setTime(true));
		}
		yield break;
	}
}
