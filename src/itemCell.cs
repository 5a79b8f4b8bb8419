/*
 * Shows one row of a reusable scroll list and ties that row's buttons to upgrade, purchase and
 * claim actions, with the `type` field choosing the branch: player and skill, hero, relic, trophy,
 * jewel, shop item, quest and others. Awake reads `type` once and attaches click handlers, so
 * `type` must hold its final value before Awake runs. Each handler spends gold, jewels or garnets
 * through UserDataManager, writes new levels into dataScr, refreshes the string fields of `item`,
 * stores it back into grid.DataList and redraws through UpdateData or grid.UpdateAllCellData.
 * UpdateData binds a data row, writes the labels and calls the per-type availability methods.
 * Those methods switch buttons on or off by the player's current funds, and the setMultiClick
 * helpers price the +10 and +100 bulk buttons. The numeric fields of `item` are strings that go
 * through int.Parse and double.Parse everywhere, so they must always hold numeric text.
 */
using UnityEngine;
using System;
using System.Text;
using Constant;

public class itemCell : UIReuseScrollViewCell 
{
	/// <summary>
	/// Sprite for the row; its world position anchors the floating level-up label, and for most
	/// types its UIButton normal and hover sprites are set to the row's imgName.
	/// </summary>
	public UISprite icon;
	public UILabel name;
	public UILabel lv;
	/// <summary>
	/// Price labels for the single, +10 and +100 upgrades; index 0, 1 and 2 pair with button 0, 1
	/// and 2 and with item.cost of the same index.
	/// </summary>
	public UILabel[] cost;
	/// <summary>
	/// Description labels whose meaning depends on the type: for the player row desc[0] is tap
	/// damage, desc[2] the single-level gain and desc[3]/desc[4] the +10/+100 gains; heroes use
	/// desc[3] to desc[5] for those gains.
	/// </summary>
	public UILabel[] desc;
	/// <summary>
	/// Button captions; quests also use index 3 as a "TAP" prompt that is shown only while the
	/// quest can be started by hand.
	/// </summary>
	public UILabel[] buttonText;
	/// <summary>
	/// Equipment sprites; heroes fill three slots from HERO_EQUIP rows, quests show the first two.
	/// </summary>
	public UISprite[] weapon;
	/// <summary>
	/// Greyed-out visuals paired by index with enable; the availability methods keep exactly one of
	/// each pair active together with the matching button collider.
	/// </summary>
	public UISprite[] disable;
	public UISprite[] enable;
	public UIButton[] button;
	/// <summary>
	/// Panel holding the +10 and +100 buttons, with child 5 as its level label; for trophies the
	/// same object is reused as a marker shown once every option has been claimed.
	/// </summary>
	public GameObject multiObj;
	/// <summary>
	/// Copied from item.grid in UpdateData, so it is only valid after the cell has been bound.
	/// </summary>
	public UIReuseGrid grid;
	/// <summary>
	/// Row currently shown; handlers change its fields in place and then write it back into
	/// grid.DataList at item.Index.
	/// </summary>
	public itemCellData item;
	/// <summary>
	/// Copy of item.Id kept as a string; the relic and trophy code parse it to address their
	/// user-data rows.
	/// </summary>
	public string idSeq;
	public ITEM_TYPE type;
	float delayUpdateTime = .1f;

	/// <summary>
	/// Cached from BasicCalculator.GetIsStartQuest on each UpdateData; Update reads it to keep
	/// running quests redrawn every frame.
	/// </summary>
	bool isStartQuest = false;
	float currentDelayTime = 0.0f;

	/// <summary>
	/// Forwards to the bound row, so it must not be read before UpdateData has set item.
	/// </summary>
	public override int Index
	{
		get 
		{
			return item.Index;
		}
	}
	/// <summary>
	/// Each upgrade resets item.availableTime and raises clickCount. Once more than 3 seconds pass
	/// without a click, the bulk panel hides and clickCount returns to 0, so five more quick clicks
	/// are needed to show it again.
	/// </summary>
	void Update()
	{
		if(ITEM_TYPE.PLAYER == type || ITEM_TYPE.HERO == type || ITEM_TYPE.QUEST == type)
		{
			item.availableTime += Time.deltaTime;
			if(item.availableTime > 3f)
			{
				multiObj.SetActive(false);
				item.availableTime = 0f;
				item.clickCount = 0;
			}
			// Quests that are running, or that have auto-quest enabled, call UpdateData every
			// frame so their progress bar and timer text keep moving.
			if((ITEM_TYPE.QUEST == type && isStartQuest) || (ITEM_TYPE.QUEST == type && MonoSingleton<BasicCalculator>.Instance.GetEnabledAutoQuest(int.Parse(item.Id)) == 1))
			{
				currentDelayTime += Time.deltaTime;
                UpdateData(item);
			}
		}
	}

	// Use this for initialization
	void Awake() 
	{
		// Player rows: item.Index 0 is the player's own level, and higher indexes are skills whose
		// level sits at USER_ROW.SKILL1 + Index - 1.
		if(ITEM_TYPE.PLAYER == type) 
		{
			// Shared upgrade step for the three level buttons; up is the number of levels added
			// (1, 10 or 100), and the caller charges the gold before invoking it.
			Action<itemCell, int> go = (cell, up) =>
			{
				MonoSingleton<UILabelBundlePanel>.Instance.LevelPopLabel(int.Parse(cell.item.level) + up, icon.transform.position, 0.5f);
				// New level = stored value + up, written back as text. For example a stored 41
				// with up 10 gives "51".
				double val = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.LV + cell.item.Index, USER_COLUMN.VALUE, 1) + up;
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.LV + cell.item.Index, USER_COLUMN.VALUE, val.ToString(), 1);
				MonoSingleton<UnitManager>.Instance.LevelUpPlayer(cell.item.Index, val);
				// Advances the TAP_LEVEL trophy by the same amount, starting from its stored
				// progress in column VALUE3 of ACHIEVE row TAP_LEVEL + 1.
				MonoSingleton<UserDataManager>.Instance.CheckTrophyCount(TROPHY_LIST.TAP_LEVEL, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.TAP_LEVEL + 1) + up);
				// Counts toward the five-click threshold for the bulk panel and restarts the
				// 3-second idle timer used in Update.
				cell.item.clickCount = cell.item.clickCount + 1;
				cell.item.availableTime = 0;
				// For the player row the next price comes straight from the unit's _nextLvUpCost,
				// which LevelUpPlayer has just updated.
				if(cell.item.Index == 0) 
				{
					cell.item.level = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.LV, USER_COLUMN.VALUE, 1);
					UserCharacter unit = MonoSingleton<UnitManager>.Instance.playerUnit._unit[0] as UserCharacter;
					item.cost[0] = unit._nextLvUpCost.ToString();
				}
				else 
				{
					cell.item.level = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.SKILL1 + cell.item.Index - 1, USER_COLUMN.VALUE, 1);
					// Skill price = playerSkillCost_Pow[level] * (GOLD_UNLOCK * stored skill
					// level), rounded with "#0". For example a pow entry of 1.5, unlock gold 100
					// and level 2 give 1.5 * 200 = "300".
					cell.item.cost[0] = double.Parse((MonoSingleton<UserDataManager>.Instance.playerSkillCost_Pow[int.Parse(cell.item.level)] * double.Parse((MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, cell.item.Index) * MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL1 + cell.item.Index - 1, USER_COLUMN.VALUE, 1)).ToString())).ToString("#0")).ToString();
					cell.item.desc[0] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, cell.item.Index);
					if(cell.item.Index==4){
						// Skill effect text = (VALUE + level * VALUE_LV) / 100 with the localized
						// DESC_E text appended. For example VALUE 50, level 3 and VALUE_LV 10 give
						// 80 / 100 = "0.8" followed by the text. Both branches produce the same
						// number.
						cell.item.desc[1] = new StringBuilder((double.Parse((MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE, cell.item.Index) + double.Parse(cell.item.level)*double.Parse(cell.item.desc[0])).ToString())*0.01).ToString()).Append(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.DESC_E, cell.item.Index)).ToString();			
					}else{
						cell.item.desc[1] = new StringBuilder(((MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE, cell.item.Index) + double.Parse(cell.item.level)*double.Parse(cell.item.desc[0]))/100).ToString()).Append(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.DESC_E, cell.item.Index)).ToString();			
					}
				}

				// Writing the row back keeps the grid's data in step, so a reused cell that later
				// shows this index gets the new values.
				cell.grid.DataList[cell.item.Index] = cell.item;

				cell.UpdateData(cell.item);
				MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
			};

			button[0].onClick.Add (new EventDelegate (()=> 
			{
				// Gold is charged at the price shown before the upgrade; go then recomputes
				// cost[0] for the next level.
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[0]));
				go.Invoke(this, 1);
				if(item.Index != 0) 
				{
					// Refreshes the skill's icon slot (zero-based skill index); the flag is true
					// once the skill level is no longer "0".
					MonoSingleton<UISkillAndState>.Instance.InitSkillIcon(this.item.Index - 1, this.item.level != "0");
				}
			}));

			button[1].onClick.Add (new EventDelegate (()=> 
			{
				// cost[1] and cost[2] are filled by setMultiClickPlayer or setMultiClickSkill,
				// which only run after five quick clicks have shown the panel holding these
				// buttons.
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[1]));
				go.Invoke(this, 10);
			}));

			button[2].onClick.Add (new EventDelegate (()=> 
			{
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[2]));
				go.Invoke(this, 100);
			}));

			button[3].onClick.Add (new EventDelegate (()=> 
			{
				// The info button does something only for the row whose Id is 1, opening hero info
				// 0.
				if(int.Parse(item.Id) == 1) 
				{
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ClickHeroInfo(0);
				}
			}));
		}
		else if(ITEM_TYPE.HERO == type)
		{
			// Hero upgrade step; hero data is addressed by the one-based item.Id in user data and
			// by Id - 1 or item.Index in the unit lists.
			Action<itemCell, int> go = (cell, up) =>
			{
				MonoSingleton<UILabelBundlePanel>.Instance.LevelPopLabel(int.Parse(cell.item.level) + up, icon.transform.position, 0.5f);
				bool update = false;
				// A stored level of 0 means the hero is not yet active: it is activated first, and
				// `update` forces a full grid refresh afterwards.
				if(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, int.Parse(this.item.Id)) == 0f) 
				{
					MonoSingleton<UserDataManager>.Instance.HeroActiveUpGrade(int.Parse(this.item.Id) - 1);
					update = true;
				}

				double val = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, int.Parse(this.item.Id));
				bool first = false;

				// If the level is still 0 after activation, the new level starts from
				// GetHeroAddBasicLvValue plus up, and `first` tells AddHero this is the hero's
				// first appearance.
				if(val == 0f) 
				{
					val = MonoSingleton<BasicCalculator>.Instance.GetHeroAddBasicLvValue(this.item.Index) + up;
					first = true;
				}
				else 
				{
					val = val + up;
				}
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE, val.ToString(), int.Parse(this.item.Id));			
				MonoSingleton<UserDataManager>.Instance.CheckTrophyCount(TROPHY_LIST.HERO_LEVEL, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.HERO_LEVEL + 1) + up);
				cell.item.clickCount = cell.item.clickCount + 1;
				cell.item.availableTime = 0;
				cell.item.level = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, int.Parse(cell.item.Id));
				cell.item.cost[0] = MonoSingleton<UnitManager>.Instance._troopList[0][this.item.Index]._unit[0]._attribute._nextLvUpCost.ToString();

				// The cast truncates the stored double; prev is the level before this step.
				int now = (int)val;
				int prev = now - up;

				// The level before (prev) and after (now) this upgrade are compared with each
				// milestone, passed when prev is below it and now reaches it. For example prev 5
				// and now 15 passes 10, so slide popup 1 is shown and the whole grid is refreshed.
				if(10 > prev && 10 <= now) {update = true; MonoSingleton<HBUtility>.Instance.ShowSlidePopUp(int.Parse(this.item.Id), 1);}
				if(25 > prev && 25 <= now) {update = true; MonoSingleton<HBUtility>.Instance.ShowSlidePopUp(int.Parse(this.item.Id), 2);}
				if(50 > prev && 50 <= now) {update = true; MonoSingleton<HBUtility>.Instance.ShowSlidePopUp(int.Parse(this.item.Id), 3);}
				if(100 > prev && 100 <= now) {update = true; MonoSingleton<HBUtility>.Instance.ShowSlidePopUp(int.Parse(this.item.Id), 4);}
				if(200 > prev && 200 <= now) {update = true; MonoSingleton<HBUtility>.Instance.ShowSlidePopUp(int.Parse(this.item.Id), 5);}
				if(400 > prev && 400 <= now) {update = true; MonoSingleton<HBUtility>.Instance.ShowSlidePopUp(int.Parse(this.item.Id), 6);}
				if(800 > prev && 800 <= now) {update = true; MonoSingleton<HBUtility>.Instance.ShowSlidePopUp(int.Parse(this.item.Id), 7);}
				// The last milestone fires only when the new level lands exactly on 1000, so a
				// +100 step from 950 to 1050 does not show popup 8.
				if(prev <= 1000 && now == 1000) {update = true; MonoSingleton<HBUtility>.Instance.ShowSlidePopUp(int.Parse(this.item.Id), 8);}

				// Unlocks and milestones redraw every visible cell after recomputing unit power;
				// an ordinary step only refreshes attack power and redraws this cell.
				if(update) 
				{
					MonoSingleton<UserDataManager>.Instance.updateUnitPower(int.Parse(cell.item.Id) - 1, false);
					cell.grid.DataList[cell.item.Index] = cell.item;
					cell.grid.UpdateAllCellData();
				}
				else 
				{
					MonoSingleton<UnitManager>.Instance._troopList[0][int.Parse(cell.item.Id) - 1]._unit[0]._attribute.SetAttackPower(true);
					cell.grid.DataList[cell.item.Index] = cell.item;
					cell.UpdateData(cell.item);
				}

				// Passes the zero-based hero index, the new level and whether this was the first
				// level.
				MonoSingleton<UnitManager>.Instance.AddHero(int.Parse(cell.item.Id) - 1, val, first);
				MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
			};

			button[0].onClick.Add (new EventDelegate (()=> 
			{
				// At the current level cap the button may mean transcend: the cap must equal
				// (transcend level + 1) * 1000. For example transcend 0 needs a cap of 1000, and
				// transcend 1 needs 2000.
				if(int.Parse(item.level) == item.MaxLv) 
				{
					int currentTransLv = int.Parse(MonoSingleton<BasicCalculator>.Instance.GetHeroTransLv(int.Parse(item.Id)));

					if(this.item.MaxLv == (currentTransLv+1) * 1000)
					{
						item.clickCount = 0;

						// Stores the new transcend level in column VALUE2 and charges the
						// HeroLvUpCostCalculator price, which is the figure setHeroClickAvailable
						// shows on the button.
						MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, (currentTransLv+1).ToString(), int.Parse(this.item.Id));
						MonoSingleton<UserDataManager>.Instance.useGold(MonoSingleton<BasicCalculator>.Instance.HeroLvUpCostCalculator(int.Parse(item.Id), item.MaxLv));
						MonoSingleton<UserDataManager>.Instance.updateUnitPower(int.Parse(this.item.Id) - 1, false);

						// Recolors the rim of the hero's skinned mesh, but only when the troop and
						// its GetTroop object are both present.
						if(null != MonoSingleton<UnitManager>.Instance.GetTroop(true, int.Parse(this.item.Id) - 1) && null != MonoSingleton<UnitManager>.Instance.GetTroop(true, int.Parse(this.item.Id) - 1).GetTroop())
					   { 
							MonoSingleton<UnitManager>.Instance.GetTroop(true, int.Parse(this.item.Id) - 1).GetTroop().gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_RimPower", 6.0f);
							MonoSingleton<UnitManager>.Instance.GetTroop(true, int.Parse(this.item.Id) - 1).GetTroop().gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_RimColor", MonoSingleton<BasicCalculator>.Instance.GetHeroRimColor(int.Parse(this.item.Id))); 
						}

						enable[3].gameObject.GetComponent<HBTransStepIndicator>().SetTransLv(this.item.Id);

						MonoSingleton<HeroesEnableEffect>.Instance.PlayToHeroTranscendEffect(int.Parse(this.item.Id), (currentTransLv+1));

						// Adds one level on top of the transcend, then redraws every cell; the
						// return skips the normal paid path so gold is not charged twice.
						go.Invoke(this, 1);
						grid.UpdateAllCellData();

						return;
					}
				}

				// Unlocking a hero whose Id is below the HEROES row count calls addHero and grows
				// the grid to MaxCellData cells, moving the view once it holds more than 3 cells.
				if(item.level == "0" && int.Parse(this.item.Id) < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count)
				{
					MonoSingleton<UserDataManager>.Instance.addHero(int.Parse(this.item.Id));
					this.item.grid.UpdateCellData(this.item.grid.MaxCellData);
					if(this.item.grid.MaxCellData > 3) this.item.grid.SetPostion(this.item.grid.MaxCellData);				
				}

				// This check uses <=, so the row whose Id equals the row count still plays the
				// enable effect even though the addHero step above skipped it.
				if(item.level == "0" && int.Parse(this.item.Id) <= MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count)
					MonoSingleton<HeroesEnableEffect>.Instance.PlayToHeroEnableEffect(int.Parse(this.item.Id));

				// Normal paid path: charge the displayed price, then add one level.
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[0]));
				go.Invoke(this, 1);
			}));

			button[1].onClick.Add (new EventDelegate (()=> 
			{
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[1]));
				go.Invoke(this, 10);
			}));

			button[2].onClick.Add (new EventDelegate (()=> 
			{
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[2]));
				go.Invoke(this, 100);
			}));

			button[3].onClick.Add (new EventDelegate (()=> 
			{
				// Opens hero info by the one-based Id and plays the click sound.
				MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ClickHeroInfo(int.Parse(item.Id));
				MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
			}));
		}
		else if(ITEM_TYPE.RELIC == type) 
		{
			// Relic rows have a single button, paid in garnets; the relic is addressed by idSeq.
			button[0].onClick.Add (new EventDelegate (()=> 
			{
				MonoSingleton<UILabelBundlePanel>.Instance.LevelPopLabel(int.Parse(item.level) + 1, icon.transform.position, 0.5f);
				MonoSingleton<UserDataManager>.Instance.useGarnet(double.Parse(this.item.cost[0]));
				// The level is raised by 1 in the RELICS row and the buff is reapplied; the level,
				// next price and texts are then read back from the stored data.
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, (int.Parse(item.level) + 1).ToString(), int.Parse(idSeq));
				MonoSingleton<UserDataManager>.Instance.SetRelicBuff(int.Parse(idSeq));
				this.item.level = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, int.Parse(idSeq));
				this.item.cost[0] = MonoSingleton<BasicCalculator>.Instance.GetRelicCost(int.Parse(idSeq), double.Parse(this.item.level)).ToString();
				// Each option line is realValue / 100 followed by its option string, with the
				// number left out when it is 0. For example 250 gives "2.5" and the text.
				this.item.desc[0] = new StringBuilder(MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(idSeq)-1).item_1_opt_realValues / 100f == 0 ? string.Empty : (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(idSeq)-1).item_1_opt_realValues / 100f).ToString()).Append(MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(idSeq)-1).item_1_opt_strings).ToString();
				this.item.desc[1] = new StringBuilder(MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(idSeq)-1).item_2_opt_realValues / 100f == 0 ? string.Empty : (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(idSeq)-1).item_2_opt_realValues / 100f).ToString()).Append(MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(idSeq)-1).item_2_opt_strings).ToString();
				// Recomputes unit power and redraws all cells, because a relic buff can change
				// figures shown on other rows.
				MonoSingleton<UserDataManager>.Instance.updateUnitPower(0, true);
				grid.DataList[this.item.Index] = this.item;
				grid.UpdateAllCellData();
				MonoSingleton<HBTotalRelicInfo>.Instance.SetTotalRelicInfo();
				MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
			}));
		}
		else if(ITEM_TYPE.TROPHY == type) 
		{
			button[0].onClick.Add (new EventDelegate (()=> 
			{
				// Claims the current trophy step; reward false refreshes the row's texts without
				// paying, and it is only skipped for the row with Id "1".
				Action<itemCell, bool> go = (cell, reward) =>
				{
					if(cell.item.Id != "1" || reward) 
					{
						MonoSingleton<UserDataManager>.Instance.SetTrophyValue(int.Parse(cell.item.Id), int.Parse(cell.item.cost[0]));
					}
					// Chooses the option to show: the last option by default, or the stored claim
					// count while it is below the option count. For example with 5 options a
					// stored 2 shows option 2, and a stored 5 shows option 4.
					int _userList = MonoSingleton<dataScr>.Instance.achieveList[int.Parse(cell.item.Id) - 1].options.Count - 1;
					if(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, int.Parse(cell.item.Id)) < MonoSingleton<dataScr>.Instance.achieveList[int.Parse(cell.item.Id) - 1].options.Count) 
					{
						_userList = int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, int.Parse(cell.item.Id)));
					}
					cell.item.name = MonoSingleton<dataScr>.Instance.achieveList[int.Parse(cell.item.Id) - 1].options[_userList]._name_E;
					cell.item.level = MonoSingleton<dataScr>.Instance.achieveList[int.Parse(cell.item.Id) - 1].options[_userList]._countValue.ToString();
					cell.item.cost[0] = MonoSingleton<dataScr>.Instance.achieveList[int.Parse(cell.item.Id) - 1].options[_userList]._rwdValue.ToString();
					cell.item.desc[0] = MonoSingleton<dataScr>.Instance.achieveList[int.Parse(cell.item.Id) - 1].options[_userList]._desc_E;
					cell.UpdateData(cell.item);
				};
				go.Invoke(this, true);
				// After claiming, the cell in grid.saveObj[0] is refreshed as well, without a
				// reward.
				go.Invoke(grid.saveObj[0].GetComponent<itemCell>(), false);
				MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
			}));
		}
		else if(ITEM_TYPE.JEWEL == type) 
		{
			button[0].onClick.Add (new EventDelegate (()=> 
			{
				// Passes the text in desc[1] to buyJewel.
				MonoSingleton<UserDataManager>.Instance.buyJewel(item.desc[1]);			
				MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
			}));
		}
		else if(ITEM_TYPE.ITEM == type) 
		{
			// Starts a timed effect for shop slots 4 and up, lasting `min` (the RETENTION_TIME
			// value). The effect type is idx - 3. The slot is idx - 4 for Ids up to 7, and (Id -
			// 8) * 4 + idx for higher Ids. For example Id 9 with idx 5 gives slot 9 and type 2,
			// and Id 5 with idx 5 gives slot 1.
			Action<int, double> g = (idx, min) => 
			{
				if(idx > 3) 
				{
					int _idx = 0;
					if(int.Parse(item.Id) > 7) _idx = (((int.Parse(item.Id) - 8) * 4) + idx);
					else _idx = idx - 4;
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getResource("effectParent").GetComponent<effectBottom>().insert((EFFECT_ITEM)(idx - 3), min, _idx);
				}
			};

			button[0].onClick.Add (new EventDelegate (()=> 
			{
				if(item.Id == "1")
				{
					// The row with Id "1" takes the advertisement path through awsScr and spends
					// no jewels.
					if(MonoSingleton<awsScr>.Instance.getIDentity(false))
					{
						MonoSingleton<awsScr>.Instance.setAdsList();
					}
				}
				else
				{
					if(double.Parse(this.item.cost[0]) <= MonoSingleton<UserDataManager>.Instance.GetJewel()) 
					{
						// useJewel hands back this.item as temp; nothing is granted when topaz
						// comes back 0.
						MonoSingleton<UserDataManager>.Instance.useJewel(double.Parse(this.item.cost[0]), (topaz,temp) => 
						{
							if(topaz != 0f) 
							{
								// Ids below 4 grant the ITEM_VALUE amount of gold, and Ids below 8
								// start one effect of their own; higher Ids are bundles that start
								// the four effects 4 to 7 with this row's retention time.
								if(int.Parse(temp.Id) < 4) 
								{
									int gp = (int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, int.Parse(temp.Id));
									MonoSingleton<UserDataManager>.Instance.addGold(0,true,1,gp,true);
								}

								if(int.Parse(temp.Id) < 8) 
								{
									g.Invoke(int.Parse(temp.Id), MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
								}
								else 
								{
									g.Invoke(4, MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
									g.Invoke(5, MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
									g.Invoke(6, MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
									g.Invoke(7, MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
								}
								temp.grid.UpdateAllCellData();

							MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
							}
						}, this.item);
					}
				}
			}));

			button[1].onClick.Add (new EventDelegate (()=> 
			{
				// Only rows from index 7 up open the bundle popup.
				if(item.Index < 7) return;

				// Fills the popup's four entries from SHOP_ITEM rows 4 to 7. "@" in each
				// description becomes ITEM_VALUE, divided by 100 when above 999, then the
				// retention minutes follow. For example 1500 shows "15", 500 shows "500", and a
				// RETENTION_TIME of 1800 adds "30" and the minute word.
				for(int i = 0; i < 4; i ++) 
				{
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("itemParent").GetChild(i).GetComponent<UISprite>().spriteName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ICON, (i + 4));												
					setText(MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("itemParent").GetChild(i).GetChild(1).GetComponent<UILabel>(), MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.NAME_E, (i + 4)));
					setText(MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("itemParent").GetChild(i).GetChild(2).GetComponent<UILabel>(), new StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.DESC_E, i + 4).Replace("@", (MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, (i + 4)) > 999 ? MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, (i + 4)) / 100 : MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, (i + 4))).ToString("#0"))).Append(", ").Append((MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(this.item.Id)) / 60).ToString("#0")).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_MIN)).ToString());
				}
				setText(MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("subject").GetComponent<UILabel>(), MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.NAME_E, (item.Index + 1)));
				setText(MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetChild(3).GetComponent<UILabel>(), MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.COST_VALUE, (item.Index + 1)));

				// Same blocking rule as setClickItemAvailable: bundle 8 is refused if any of
				// shopBuy[4..7] is set, and bundle 9 if any of shopBuy[8..11] is set.
				bool check = true;
				if(int.Parse(item.Id) == 8) 
				{
					for(int i = 4; i < 8; i ++) 
					{
						if(MonoSingleton<UserDataManager>.Instance.shopBuy[i]) 
						{
							check = false;
							break;
						}
					}
				}
				else if(int.Parse(item.Id) == 9) 
				{
					for(int i = 8; i < 12; i ++) 
					{
						if(MonoSingleton<UserDataManager>.Instance.shopBuy[i]) 
						{
							check = false;
							break;
						}
					}
				}

				if(check && double.Parse(this.item.cost[0]) <= MonoSingleton<UserDataManager>.Instance.GetJewel()) 
				{
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetComponent<BoxCollider>().enabled = true;
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetChild(0).gameObject.SetActive(true);
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetChild(1).gameObject.SetActive(false);
				}
				else 
				{
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetComponent<BoxCollider>().enabled = false;
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetChild(0).gameObject.SetActive(false);
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetChild(1).gameObject.SetActive(true);
				}

				// The popup is shared, so its handlers are cleared before each opening; otherwise
				// one purchase click would also run handlers left by earlier rows.
				MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetComponent<UIButton>().onClick.Clear();
				MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("Button_UpGrade").GetComponent<UIButton>().onClick.Add (new EventDelegate (()=> 
				{
					// On a successful purchase all four effects start and the popup is hidden by
					// scaling it to zero and deactivating it.
					MonoSingleton<UserDataManager>.Instance.useJewel(double.Parse(this.item.cost[0]), (topaz,temp) => 
					{
						if(topaz != 0f) 
						{
							g.Invoke(4, MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
							g.Invoke(5, MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
							g.Invoke(6, MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
							g.Invoke(7, MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, int.Parse(temp.Id)));
							temp.grid.UpdateAllCellData();
							MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.localScale = Vector3.zero;
							MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").gameObject.SetActive(false);
							MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
						}
					}, this.item);
				}));

				MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("CloseButton").GetComponent<UIButton>().onClick.Clear();
				MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.FindChild("CloseButton").GetComponent<UIButton>().onClick.Add (new EventDelegate (()=> 
				{
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").transform.localScale = Vector3.zero;
					MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "itemPop").gameObject.SetActive(false);
				}));

				MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ClickEvent(0, "itemPop");
			}));
		}
		else if(ITEM_TYPE.ADD_CONTENTS == type) 
		{
			button[0].onClick.Add (new EventDelegate (()=> 
			{
				// The inner action has an empty body, so this button only plays the click sound.
				Action<itemCell, bool> go = (cell, bo) =>
				{

				};

				go.Invoke(this, true);
				MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
			}));
		}
		else if(ITEM_TYPE.POST == type) 
		{
		}
		else if(ITEM_TYPE.QUEST == type)
		{
			// Quest upgrade step; the new level, price and rewards are all read back from
			// BasicCalculator after QuestLvUp.
			Action<itemCell, int> go = (cell, up) =>
			{
				MonoSingleton<UILabelBundlePanel>.Instance.LevelPopLabel(int.Parse(item.level) + up, icon.transform.position, 0.5f);
				MonoSingleton<BasicCalculator>.Instance.QuestLvUp(int.Parse(item.Id), up);
				cell.item.clickCount = cell.item.clickCount + 1;
				cell.item.availableTime = 0;
				item.level = MonoSingleton<BasicCalculator>.Instance.GetCurrentQuestLV(int.Parse(item.Id)).ToString();
				item.cost[0] = MonoSingleton<BasicCalculator>.Instance.GetQuestIncreaseValue(int.Parse(item.Id), int.Parse(item.level)).ToString();
				item.desc[0] = MonoSingleton<BasicCalculator>.Instance.GetQuestRewardValue(int.Parse(item.Id), int.Parse(item.level)).ToString();
				// desc[2], desc[3] and desc[4] hold the rewards of raising 1, 10 and 100 levels,
				// and setMultiClickQuest and UpdateData display them.
				item.desc[2] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(int.Parse(item.Id), 1).ToString();

				item.desc[3] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(int.Parse(item.Id), 10).ToString();
				item.desc[4] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(int.Parse(item.Id), 100).ToString();

				cell.grid.DataList[cell.item.Index] = cell.item;
				grid.UpdateAllCellData();
				MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._upgradeClickButton);
				// The cap is refreshed after the grid redraw above, so that redraw still used the
				// previous MaxLv; the new value shows on the next UpdateData, which for running
				// quests is the next frame.
				MonoSingleton<BasicCalculator>.Instance.InitQuestMaxLv(int.Parse(item.Id));
				item.MaxLv = Convert.ToInt32(MonoSingleton<BasicCalculator>.Instance.GetQuestMaxLv(int.Parse(item.Id)));
			};

			button[0].onClick.Add (new EventDelegate (()=> 
			{
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[0]));
				go.Invoke(this, 1);
				// After each paid quest upgrade the auto-quest manager, when present, is
				// reinitialized.
				if(MonoSingleton<HBAutoQuestManager>.Instance != null){
					MonoSingleton<HBAutoQuestManager>.Instance.InitializeAutoQuest();
				}
			}));

			button[1].onClick.Add (new EventDelegate (()=> 
			{
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[1]));
				go.Invoke(this, 10);
				if(MonoSingleton<HBAutoQuestManager>.Instance != null){
					MonoSingleton<HBAutoQuestManager>.Instance.InitializeAutoQuest();
				}
			}));

			button[2].onClick.Add (new EventDelegate (()=> 
			{
				MonoSingleton<UserDataManager>.Instance.useGold(double.Parse(this.item.cost[2]));
				go.Invoke(this, 100);
				if(MonoSingleton<HBAutoQuestManager>.Instance != null){
					MonoSingleton<HBAutoQuestManager>.Instance.InitializeAutoQuest();
				}
			}));

			button[3].onClick.Add (new EventDelegate (()=> 
			{
				// Starts a quest by hand only when it is not running and auto-quest is not
				// enabled, then hides the TAP prompt and redraws.
				if(!MonoSingleton<BasicCalculator>.Instance.GetIsStartQuest(int.Parse(item.Id)))
				{
					if(MonoSingleton<BasicCalculator>.Instance.GetEnabledAutoQuest(int.Parse(item.Id)) != 1){
						MonoSingleton<BasicCalculator>.Instance.QuestStartAndStop(int.Parse(item.Id), true);
						buttonText[3].gameObject.SetActive(false);
						UpdateData(item);
					}
				}
			}));
		}
	}
	/// <summary>
	/// Binds a row to the cell and redraws it. When UnitManager or UserDataManager is missing it
	/// returns before binding, so the cell keeps its previous row.
	/// </summary>
	public override void UpdateData(IReuseCellData CellData) 
	{
		if(null == MonoSingleton<UnitManager>.Instance) return;
		if(null == MonoSingleton<UserDataManager>.Instance) return;

		// CellData must be an itemCellData; any other type makes item null and the next line
		// throws.
		item = CellData as itemCellData;
		idSeq = this.item.Id;

		if(null != icon && icon.spriteName != this.item.imgName)
		{
			icon.spriteName = this.item.imgName;
		}
		setText(name, this.item.name);
		
		grid = this.item.grid;

		// Back-reference so the data row can reach the cell currently showing it.
		item.itemCell = this;
		UserCharacter playerTapItem;
		UnitAttribute heroes;
		string _suffix;
		bool unlock;
		double currProgressTime;
		double progressTime;
		float barVal;
		string _suffixSec;
		if(ITEM_TYPE.PLAYER == type) 
		{
			icon.GetComponent<UIButton>().normalSprite = this.item.imgName;
			icon.GetComponent<UIButton>().hoverSprite = this.item.imgName;
			setText(lv, new StringBuilder("Lv.").Append(this.item.level).ToString());
			if(this.item.Index == 0) 
			{
				// A name of "0" on the player row is replaced with the fixed label "PLAYER".
				if(this.item.name == "0") 
				{
					setText(name, "PLAYER");
				}
				// Appends "/max" and, inside an NGUI color tag, "+" and the extra cap from
				// GetPlayerAddMaxLvValue.
				lv.text = lv.text+"/"+MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.MAX_LEVEL, 1)+"[48FF00FF]+"+MonoSingleton<BasicCalculator>.Instance.GetPlayerAddMaxLvValue();
				playerTapItem = MonoSingleton<UnitManager>.Instance.playerUnit._unit[0] as UserCharacter;
				item.cost[0] = playerTapItem._nextLvUpCost.ToString();
				setText(cost[0], Constant.Constant.GetTextUnit(playerTapItem._nextLvUpCost));
				desc[0].gameObject.SetActive(true);
				desc[1].gameObject.SetActive(false);
				setText(desc[0], Constant.Constant.GetTextUnit(playerTapItem._tapDamage));
				// desc[2] shows the next level's tap damage minus the current one.
				setText(desc[2], new StringBuilder("+").Append(Constant.Constant.GetTextUnit(double.Parse((playerTapItem._nextTapDamage - playerTapItem._tapDamage).ToString()))).ToString());
				
				item.MaxLv = int.Parse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.MAX_LEVEL, 1));
				// Player cap = table MAX_LEVEL plus the extra levels converted through
				// DoubleToInt, for example 600 + 50 = 650.
				item.MaxLv = item.MaxLv   + MonoSingleton<BasicCalculator>.Instance.DoubleToInt(MonoSingleton<BasicCalculator>.Instance.GetPlayerAddMaxLvValue());
			}
			else 
			{
				if(item.level == "0")
				{
					// A locked skill costs the raw GOLD_UNLOCK value, with no level factor or
					// discount.
					item.cost[0] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, this.item.Index);
				}
				else
				{
					item.cost[0] = double.Parse((MonoSingleton<UserDataManager>.Instance.playerSkillCost_Pow[int.Parse (item.level)] * double.Parse((MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, this.item.Index) * MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL1 + this.item.Index - 1, USER_COLUMN.VALUE, 1)).ToString())).ToString("#0")).ToString();
					double res = MonoSingleton<dataScr>.Instance.relicOption._UnlockGold[0];	
					// Relic discount: price / ((100 + r * 0.01) * 0.01). For example a price of
					// 300 with r 1000 gives 300 / 1.1 = 272.7, shown as "273".
					res = double.Parse((double.Parse(item.cost[0])/((100f+double.Parse(res.ToString())*.01)*.01)).ToString("#0"));
					item.cost[0] = res.ToString();
				}
				setText(cost[0], Constant.Constant.GetTextUnit(double.Parse(this.item.cost[0])));
				desc[0].gameObject.SetActive(false);
				desc[1].gameObject.SetActive(true);
				setText(desc[1], this.item.desc[1]);

				setText(desc[2], this.item.desc[2]);
				// Skills are capped at level 500.
				item.MaxLv = 500;
			}
			setPlayerClickAvailable();
		}
		else if(ITEM_TYPE.HERO == type) 
		{
			icon.GetComponent<UIButton>().normalSprite = this.item.imgName;
			icon.GetComponent<UIButton>().hoverSprite = this.item.imgName;
			setText(lv, new StringBuilder("Lv.").Append(this.item.level).ToString());
			setText(desc[2], this.item.desc[2]);
			heroes = MonoSingleton<UnitManager>.Instance._troopList[0][this.item.Index]._unit[0]._attribute;
			item.cost[0] = heroes._nextLvUpCost.ToString();
			setText(cost[0], Constant.Constant.GetTextUnit(heroes._nextLvUpCost));
			setText(desc[0], Constant.Constant.GetTextUnit(heroes._nowAttackPower));
			// Hit points are shown only when this hero's HERO_ACT row holds "0" and its ACTIVE
			// column holds "2"; otherwise 0 is shown.
			if(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_ACT_01 + int.Parse(this.item.Id) - 1, USER_COLUMN.VALUE, 1) == "0" && MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, int.Parse(this.item.Id)) == "2") 
			{
				setText(desc[1], Constant.Constant.GetTextUnit(heroes._hp));
			}
			else 
			{
				setText(desc[1], Constant.Constant.GetTextUnit(0));
			}
			setText(desc[3], new StringBuilder("+").Append(Constant.Constant.GetTextUnit(heroes._nextAttackPower - heroes._nowAttackPower)).ToString());
			
			item.MaxLv = MonoSingleton<BasicCalculator>.Instance.GetHeroCurrentMaxLv(int.Parse(this.item.Id));

			// The transcend-step indicator appears once the hero is unlocked.
			if(item.level != "0")
			{
				enable[3].gameObject.SetActive(true);
				enable[3].gameObject.GetComponent<HBTransStepIndicator>().SetTransLv(this.item.Id);
			}
			else
			{
				enable[3].gameObject.SetActive(false);
			}
			setHeroClickAvailable();
		}
		else if(ITEM_TYPE.RELIC == type) 
		{
			setText(lv, new StringBuilder("Lv.").Append(this.item.level).ToString());
			setText(cost[0], Constant.Constant.GetTextUnit(double.Parse(this.item.cost[0])));
			// Both relic option lines are shown in one label, one per line.
			setText(desc[0], new StringBuilder(this.item.desc[0]).Append("\n").Append(this.item.desc[1]).ToString());
			item.MaxLv = 50;
			MonoSingleton<HBTotalRelicInfo>.Instance.SetTotalRelicInfo();
			setClickRelicAvailable();
		}
		else if(ITEM_TYPE.TROPHY == type) 
		{
			// Progress is shown as "(done/target)", with done capped at the target. For example
			// progress 120 against target 100 shows "(100/100)", and progress 40 shows "(40/100)".
			if(double.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, int.Parse(this.item.Id))) > double.Parse(this.item.level)) 
			{
				setText(lv, new StringBuilder("(").Append(Constant.Constant.GetTextUnit(double.Parse(this.item.level))).Append("/").Append(Constant.Constant.GetTextUnit(double.Parse(this.item.level))).Append(")").ToString());
			}
			else 
			{
				setText(lv, new StringBuilder("(").Append(Constant.Constant.GetTextUnit(double.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, int.Parse(this.item.Id))))).Append("/").Append(Constant.Constant.GetTextUnit(double.Parse(this.item.level))).Append(")").ToString());
			}
			setText(cost[0], Constant.Constant.GetTextUnit(double.Parse(this.item.cost[0])));
			setText(desc[0], this.item.desc[0]);
			setClickAchieveAvailable();
		}
		else if(ITEM_TYPE.JEWEL == type) 
		{
			setText(cost[0], this.item.cost[0]);
			setText(desc[0], this.item.desc[0]);
		}
		else if(ITEM_TYPE.ITEM == type) 
		{
			icon.GetComponent<UIButton>().normalSprite = this.item.imgName;
			icon.GetComponent<UIButton>().hoverSprite = this.item.imgName;

			// The suffix is chosen from the IS_KOREA preference.
			if(PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0) {
				_suffix = " 분 유지 ";
			} else {
				_suffix = " minute retention";
			}

			setText(cost[0], this.item.cost[0]);

			// Rows at index 1 and 2 replace "@" in their description with the gold that
			// getRewardGold computes from ITEM_VALUE; the other rows show desc[0] as stored.
			if(this.item.Index == 0 || this.item.Index > 2) setText(desc[0], this.item.desc[0]);
			else 
			{
				int re = (int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, int.Parse(this.item.Id));
				setText(desc[0], (MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.DESC_E, int.Parse(this.item.Id)).Replace("@", Constant.Constant.GetTextUnit(MonoSingleton<UserDataManager>.Instance.getRewardGold(re, 0, true)))));
			}
			icon.GetComponent<UIButton>().normalSprite = this.item.imgName;
			icon.GetComponent<UIButton>().hoverSprite = this.item.imgName;

			setClickItemAvailable();
		}
		else if(ITEM_TYPE.EFFECT == type) 
		{
			setText(desc[0], this.item.desc[0]);
			setText(desc[1], this.item.desc[1]);
		}
		else if(ITEM_TYPE.ADD_CONTENTS == type) 
		{
			setText(desc[0], this.item.desc[0]);
			setText(buttonText[0], MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.LIST_RANKING_BUTTON));
		}
		else if(ITEM_TYPE.POST == type) 
		{
		}
		else if(ITEM_TYPE.QUEST == type)
		{
			icon.GetComponent<UIButton>().normalSprite = this.item.imgName;
			icon.GetComponent<UIButton>().hoverSprite = this.item.imgName;
			setText(lv, new StringBuilder("Lv. ").Append(this.item.level).ToString());
			setText(cost[0], Constant.Constant.GetTextUnit(double.Parse(this.item.cost[0])));
			setText(desc[0], Constant.Constant.GetTextUnit(double.Parse(this.item.desc[0])));

			isStartQuest = MonoSingleton<BasicCalculator>.Instance.GetIsStartQuest(int.Parse(item.Id));
			unlock = MonoSingleton<BasicCalculator>.Instance.GetEnabledAutoQuest(int.Parse(item.Id)) == 1;	

			currProgressTime = 0f;
			progressTime = MonoSingleton<BasicCalculator>.Instance.GetProgressTime(int.Parse(item.Id));
			barVal = 0f;

			// A running quest shows its current progress time. An idle quest shows the full time,
			// and if auto-quest is enabled it is started again right here.
			if(isStartQuest)					
			{			
				currProgressTime = MonoSingleton<BasicCalculator>.Instance.GetCurrentProgressTime(int.Parse(item.Id));
			}		
			else		
			{		
				currProgressTime = progressTime;
				if(MonoSingleton<BasicCalculator>.Instance.GetEnabledAutoQuest(int.Parse(item.Id)) == 1){
					MonoSingleton<BasicCalculator>.Instance.QuestStartAndStop(int.Parse(item.Id), true);	
				}
			}
			if(desc[1].gameObject.GetComponentInParent<UISlider>() != null){
				// Bar = 1 - current / full. For example 15 of 60 gives 0.75; an idle quest shows
				// current = full, which gives 0.
				barVal = 1f - Convert.ToSingle(currProgressTime / progressTime);
				desc[1].gameObject.GetComponentInParent<UISlider>().value = barVal;
				item.desc[1] = MonoSingleton<BasicCalculator>.Instance.TimeDisplay(currProgressTime);	
				setText(desc[1], item.desc[1]);
			}
			
			// Quests with reward type "Money_Topaz_01" show a time reduction with a "-" sign;
			// other quests show their level-up reward with "+".
			if(MonoSingleton<BasicCalculator>.Instance.GetRewardType(int.Parse(item.Id)) == "Money_Topaz_01") { 
				if(PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0) {
					_suffixSec = " 초";
				} else {
					_suffixSec = " sec";
				}
				desc[2].text = MonoSingleton<BasicCalculator>.Instance.GetProgressTimeReduction + _suffixSec;
				desc[2].gameObject.transform.Find("Sprite").GetComponent<UILabel>().text = "-";
			} else {
				setText(desc[2], Constant.Constant.GetTextUnit(double.Parse(this.item.desc[2])));	
				desc[2].gameObject.transform.Find("Sprite").GetComponent<UILabel>().text = "+";
			}	
			
			weapon[0].spriteName = this.item.weapon[0];
			weapon[1].spriteName = this.item.weapon[1];			

			// The TAP prompt shows only for an unlocked quest that is neither running nor
			// auto-enabled.
			if(item.level == "0") {
				buttonText[3].gameObject.SetActive(false);
			}
			else if(isStartQuest)
			{
				buttonText[3].gameObject.SetActive(false);
			}
			else if(item.level != "0" && !isStartQuest && !unlock)
			{
				buttonText[3].gameObject.SetActive(true);
				buttonText[3].text = "TAP";
			}
			else
			{
				buttonText[3].gameObject.SetActive(false);
			}

			setClickQuestAvailable();
		}
	}

	/// <summary>
	/// Bulk buttons are priced first; the single button is then enabled by gold against cost[0], or
	/// for the player row directly against the unit's _nextLvUpCost.
	/// </summary>
	public void setPlayerClickAvailable() 
	{
		if(item.Index == 0) 
		{
			setMultiClickPlayer();
		}
		else 
		{
			setMultiClickSkill();
		}
		
		// At or above the cap the button reads "MaxLv" and its collider is off, so it cannot be
		// clicked.
		if(int.Parse(this.item.level) >= item.MaxLv) 
		{
			setText(buttonText[0], "MaxLv");
			button[0].GetComponent<BoxCollider>().enabled = false;
			enable[0].gameObject.SetActive(false);
			disable[0].gameObject.SetActive(true);
		}
		else 
		{
			if(this.item.level == "0") setText(buttonText[0], "Unlock");
			else setText(buttonText[0], "Level Up");
			UserCharacter player = MonoSingleton<UnitManager>.Instance.playerUnit._unit[0] as UserCharacter;
			bool able = MonoSingleton<UserDataManager>.Instance.GetGold() >= double.Parse(item.cost[0]);
			if(item.Index == 0) 
			{
				able = MonoSingleton<UserDataManager>.Instance.GetGold() >= player._nextLvUpCost;
			}

			button[0].GetComponent<BoxCollider>().enabled = able;
			enable[0].gameObject.SetActive(able);
			disable[0].gameObject.SetActive(!able);
		}
	}

	public void setHeroClickAvailable() 
	{
		setMultiClickHeroes();
		// Each hero owns three equipment slots, stored one-based at HERO_EQUIP rows Index * 3 + 1
		// to Index * 3 + 3; for example Index 2 reads rows 7, 8 and 9.
		for(int h = 0 + item.Index * 3; h < 3 + item.Index * 3; h ++) 
		{
			if(h == item.Index * 3) 
			{
				weapon[0].spriteName = this.item.weapon[0];
				// A slot is drawn only when its ACTIVE column is "2", and its label then shows "x"
				// and the stored count.
				weapon[0].enabled = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, h + 1) == "2";
				if(weapon[0].enabled) weapon[0].gameObject.GetComponentInChildren<UILabel>().text = "x" + MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, h + 1);
				else weapon[0].gameObject.GetComponentInChildren<UILabel>().text = string.Empty;
			}
			else if(h == item.Index * 3 + 1) 
			{
				weapon[1].spriteName = this.item.weapon[1];
				weapon[1].enabled = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, h + 1) == "2";
				if(weapon[1].enabled) weapon[1].gameObject.GetComponentInChildren<UILabel>().text = "x" + MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, h + 1);
				else weapon[1].gameObject.GetComponentInChildren<UILabel>().text = string.Empty;
			}
			else 
			{
				weapon[2].spriteName = this.item.weapon[2];
				weapon[2].enabled = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, h + 1) == "2";
				if(weapon[2].enabled) weapon[2].gameObject.GetComponentInChildren<UILabel>().text = "x" + MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, h + 1);
				else weapon[2].gameObject.GetComponentInChildren<UILabel>().text = string.Empty;
			}
		}

		if(int.Parse(this.item.level) == item.MaxLv) 
		{
			int currentTransLv = int.Parse(MonoSingleton<BasicCalculator>.Instance.GetHeroTransLv(int.Parse(item.Id)));
			
			// Same transcend test as the click handler: the button offers transcend only when the
			// cap equals (transcend level + 1) * 1000.
			if(this.item.MaxLv == (currentTransLv+1) * 1000)
			{	
				if(PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0) {
					setText(buttonText[0], "각 성");
				}
				else{
					setText(buttonText[0], "TRANSCEND");
				}

				setText(cost[0], Constant.Constant.GetTextUnit(MonoSingleton<BasicCalculator>.Instance.HeroLvUpCostCalculator(int.Parse(item.Id), item.MaxLv)));
				// cost[0] takes the transcend price, and desc[3] shows "+???" because the gain is
				// not computed here.
				item.cost[0] = MonoSingleton<BasicCalculator>.Instance.HeroLvUpCostCalculator(int.Parse(item.Id), item.MaxLv).ToString();
				setText(desc[3], "+???");
				bool able = MonoSingleton<UserDataManager>.Instance.GetGold() >= MonoSingleton<BasicCalculator>.Instance.HeroLvUpCostCalculator(int.Parse(item.Id), item.MaxLv);
				button[0].GetComponent<BoxCollider>().enabled = able;

				enable[0].gameObject.SetActive(able);
				disable[0].gameObject.SetActive(!able);
			}
			else
			{
				setText(buttonText[0], "MaxLv");
				button[0].GetComponent<BoxCollider>().enabled = false;
				enable[0].gameObject.SetActive(false);
				disable[0].gameObject.SetActive(true);
			}
		}
		else 
		{
			if(this.item.level == "0") 
			{
				setText(buttonText[0], "Unlock");
			}
			else 
			{
				setText(buttonText[0], "Level Up");
			}
			// Below the cap the button is enabled by gold against the unit's _nextLvUpCost rather
			// than the stored string.
			bool able = MonoSingleton<UserDataManager>.Instance.GetGold() >= MonoSingleton<UnitManager>.Instance._troopList[0][this.item.Index]._unit[0]._attribute._nextLvUpCost;
			button[0].GetComponent<BoxCollider>().enabled = able;

			enable[0].gameObject.SetActive(able);
			disable[0].gameObject.SetActive(!able);
		}
	}

	public void setClickQuestAvailable() 
	{
		setMultiClickQuest();
		if(item.level == "0") setText(buttonText[0], "Unlock");
		else setText(buttonText[0], "Level Up");

		// A quest's level may not exceed the level of the hero at Index + 1. For example quest 30
		// with hero 30 reads "MaxLV" and hides its price and reward, while quest 0 is never capped
		// this way.
		if(int.Parse(item.level) >= MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, item.Index + 1) && int.Parse(item.level) != 0) 
		{								
			setText(buttonText[0], "MaxLv");
			button[0].GetComponent<BoxCollider>().enabled = false;
			enable[0].gameObject.SetActive(false);
			disable[0].gameObject.SetActive(true);
			setText(disable[0].GetComponentInChildren<UILabel>(), "MaxLV");
			disable[0].GetComponentInChildren<UILabel>().color = Color.yellow;
			cost[0].gameObject.SetActive(false);
			desc[2].gameObject.SetActive(false);

		}
		else 
		{
			button[0].GetComponent<BoxCollider>().enabled = true;
			enable[0].gameObject.SetActive(true);
			disable[0].gameObject.SetActive(false);
			cost[0].gameObject.SetActive(true);
			desc[2].gameObject.SetActive(true);
			bool able = MonoSingleton<UserDataManager>.Instance.GetGold() >= double.Parse(item.cost[0]);

			button[0].GetComponent<BoxCollider>().enabled = able;
			enable[0].gameObject.SetActive(able);
			disable[0].gameObject.SetActive(!able);
			// The greyed label copies the live caption; passing true lets GetComponentInChildren
			// find the label while it is inactive.
			setText(disable[0].GetComponentInChildren<UILabel>(true), buttonText[0].text);
		}
	}

	public void setClickRelicAvailable() 
	{
		// At or above level 50 the price is shown as "0" and the button is disabled; otherwise
		// garnets decide.
		if(int.Parse(this.item.level) >= item.MaxLv) 
		{
			setText(cost[0], "0");
			enable[0].gameObject.SetActive(false);
			disable[0].gameObject.SetActive(true);
			setText(buttonText[0], "MaxLv");
			button[0].GetComponent<BoxCollider>().enabled = false;
		}
		else 
		{
			setText(buttonText[0], "Level Up");
			if(double.Parse(item.cost[0]) <= MonoSingleton<UserDataManager>.Instance.getGarnet()) 
			{
				enable[0].gameObject.SetActive(true);
				disable[0].gameObject.SetActive(false);
				button[0].GetComponent<BoxCollider>().enabled = true;
			}
			else 
			{
				enable[0].gameObject.SetActive(false);
				disable[0].gameObject.SetActive(true);
				button[0].GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	public void setClickItemAvailable() 
	{
		bool check = true;
		// Bundles 8 and 9 are blocked while any item of their group has been bought, and other Ids
		// above 3 while shopBuy[Id - 4] is set. Only the last of these three cases sets "BUY".
		if(int.Parse(item.Id) == 8)
		{
			for(int i = 4; i < 8; i ++) {if(MonoSingleton<UserDataManager>.Instance.shopBuy[i]) {check = false; break;}}
		}
		else if(int.Parse(item.Id) == 9)
		{
			for(int i = 8; i < 12; i ++) {if(MonoSingleton<UserDataManager>.Instance.shopBuy[i]) {check = false; break;}}
		}
		else if(int.Parse(item.Id) > 3) 
		{
			if(MonoSingleton<UserDataManager>.Instance.shopBuy[int.Parse(item.Id) - 4]) check = false;
			setText(buttonText[0], "BUY");
		}
		else if(int.Parse(item.Id) == 1)
		{
			setText(buttonText[0], "FREE");
		}
			
		// The free row's state depends only on whether the "rewardedVideo" placement is ready, and
		// ignores jewels and the check above.
		if(!UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo") && int.Parse(item.Id) == 1)
		{
			button[0].GetComponent<BoxCollider>().enabled = false;
			enable[0].gameObject.SetActive(false);
			disable[0].gameObject.SetActive(true);	
		}
		else if(check && double.Parse(item.cost[0]) <= MonoSingleton<UserDataManager>.Instance.GetJewel()) 
		{
			button[0].GetComponent<BoxCollider>().enabled = true;
			enable[0].gameObject.SetActive(true);
			disable[0].gameObject.SetActive(false);
		}
		else 
		{
			button[0].GetComponent<BoxCollider>().enabled = false;
			enable[0].gameObject.SetActive(false);
			disable[0].gameObject.SetActive(true);
		}
	}

	public void setClickAchieveAvailable() 
	{
		// Three states compare the stored VALUE and VALUE2 columns. If VALUE is below VALUE2 the
		// claim button is active. Once VALUE reaches the option count the button is hidden and
		// multiObj shown. If the two are equal the button is visible but disabled. When VALUE is
		// above VALUE2 but below the option count, no branch runs and the previous state stays.
		if(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, int.Parse(this.idSeq)) < MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE2, int.Parse(this.idSeq))) 
		{
			button[0].GetComponent<BoxCollider>().enabled = true;
			button[0].gameObject.SetActive(true);
			disable[0].gameObject.SetActive(false);
			enable[0].gameObject.SetActive(true);
			multiObj.SetActive(false);
		}
		else if(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, int.Parse(this.idSeq)) >= MonoSingleton<dataScr>.Instance.achieveList[int.Parse(this.idSeq) - 1].options.Count) 
		{
			button[0].GetComponent<BoxCollider>().enabled = false;
			button[0].gameObject.SetActive(false);
			disable[0].gameObject.SetActive(false);
			enable[0].gameObject.SetActive(false);
			multiObj.SetActive(true);
		}
		else if(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, int.Parse(this.idSeq)) == MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE2, int.Parse(this.idSeq))) 
		{
			button[0].gameObject.SetActive(true);
			button[0].GetComponent<BoxCollider>().enabled = false;
			disable[0].gameObject.SetActive(true);
			enable[0].gameObject.SetActive(false);
			multiObj.SetActive(false);
		}
	}

	void setMultiClickPlayer()
	{
		// The bulk panel appears only below the cap and after more than four recent clicks, which
		// means the fifth quick click.
		if((int.Parse(item.level) < item.MaxLv) && item.clickCount > 4){
			setText(multiObj.transform.GetChild(5).GetComponent<UILabel>(), new StringBuilder("Lv.").Append(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.LV + this.item.Index, USER_COLUMN.VALUE, 1).ToString()).ToString());
			multiObj.SetActive(true);
			UserCharacter player = MonoSingleton<UnitManager>.Instance.playerUnit._unit[0] as UserCharacter;
			double cost_temp = 0;
			double gold_temp = MonoSingleton<UserDataManager>.Instance.GetGold();
			double level_temp = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.LV, USER_COLUMN.VALUE, 1);
			int int_temp = int.Parse(level_temp.ToString());
			double ap_temp = 0;
			double lv_temp = level_temp;
			double cost_temp2 = 0;
			double cost_temp3 = 0;
			bool maxLv_temp = false;
			bool maxLv_temp2 = false;
			double TapBonusPercent_temp = 0;
			double LvBonusPercent_temp = 0;
			
			// Sums every hero's tap buffs for level-up gold and attack, then adds the relic
			// bonuses; these values are in hundredths of a percent, hence the 0.0001 factors
			// below.
			for (int i=0; i <MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++) 
			{
				LvBonusPercent_temp += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.LEVELUP_GOLD];
				TapBonusPercent_temp += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.ATK];					
			}	
			
			TapBonusPercent_temp +=double.Parse(MonoSingleton<dataScr>.Instance.relicOption._Attack[0].ToString());
			LvBonusPercent_temp +=double.Parse(MonoSingleton<dataScr>.Instance.relicOption._LvGold[0].ToString());

			// Adds the costs of the next ten levels. lv_temp advances only while the running total
			// stays below the player's gold. maxLv_temp disables the button when any level is
			// unaffordable or the cap is reached. The sum still includes unaffordable levels, so
			// the price shown is the full ten-level cost unless the cap ends the loop early.
			for(int i = 0; i < 10; i ++) 
			{
				cost_temp2 = MonoSingleton<BasicCalculator>.Instance.GetPlayerCost(int_temp + i);
				cost_temp3 += cost_temp2;
				if(cost_temp3 < gold_temp) {
					cost_temp = cost_temp3;
					lv_temp = lv_temp + 1;
				} else {
					maxLv_temp = true;
				}
				if(lv_temp >= item.MaxLv) {
					maxLv_temp = true;
					break;
				}
			}

			ap_temp = MonoSingleton<BasicCalculator>.Instance.GetPlayerAP(int_temp + 10);
			// Attack at level + 10 gets the tap bonus, rounded: for example 500 with a bonus of
			// 2000 becomes 500 + 100 = 600.
			ap_temp = ap_temp + double.Parse((TapBonusPercent_temp*double.Parse(ap_temp.ToString())*.0001).ToString("#0"));
			// Discount: for example a total of 1200 with a level-gold bonus of 2000 becomes 1200 /
			// 1.2 = 1000.
			double cost_temp10 = cost_temp3/(1+LvBonusPercent_temp*.0001);
			item.cost[1] = (cost_temp10).ToString("#0");
			setText(cost[1], Constant.Constant.GetTextUnit(double.Parse((cost_temp10).ToString("#0"))));
			setText(desc[3], new StringBuilder("+").Append(Constant.Constant.GetTextUnit((ap_temp - player._tapDamage)).ToString()).ToString());

			enable[1].gameObject.SetActive(!maxLv_temp);
			disable[1].gameObject.SetActive(maxLv_temp);
			button[1].GetComponent<BoxCollider>().enabled = !maxLv_temp;
			if(lv_temp >= item.MaxLv) 
			{
				setText(buttonText[1], "MaxLv");
			}
			else
			{
				setText(buttonText[1], "+10");
			}

			// Continues from level + 10 onto the same running total and lv_temp, so the +100 price
			// includes the first ten levels.
			for(int i = 10; i < 100; i ++) 
			{
				cost_temp2 = MonoSingleton<BasicCalculator>.Instance.GetPlayerCost(int_temp + i);
				cost_temp3 += cost_temp2;
				if(cost_temp3 < gold_temp) {
					cost_temp = cost_temp3;
					lv_temp = lv_temp + 1;
				} else {
					maxLv_temp2 = true;
				}
				if(lv_temp >= item.MaxLv) {
					maxLv_temp2 = true;
					break;
				}
			}

			ap_temp = MonoSingleton<BasicCalculator>.Instance.GetPlayerAP(int_temp + 100);
			ap_temp = ap_temp + double.Parse((TapBonusPercent_temp*double.Parse(ap_temp.ToString())*.0001).ToString("#0"));
			cost_temp3 = cost_temp3/(1+LvBonusPercent_temp*.0001);
			item.cost[2] = (cost_temp3).ToString("#0");
			setText(cost[2], Constant.Constant.GetTextUnit(double.Parse((cost_temp3).ToString("#0"))));
			setText(desc[4], new StringBuilder("+").Append(Constant.Constant.GetTextUnit((ap_temp - player._tapDamage)).ToString()).ToString());

			enable[2].gameObject.SetActive(!maxLv_temp2);
			disable[2].gameObject.SetActive(maxLv_temp2);
			button[2].GetComponent<BoxCollider>().enabled = !maxLv_temp2;
			// Checks lv_temp after both loops, so the +100 caption reads "MaxLv" whenever the
			// affordable run reaches the cap.
			if(lv_temp >= item.MaxLv) 
			{
				setText(buttonText[2], "MaxLv");
			}
			else
			{
				setText(buttonText[2], "+100");
			}
		}else{
			multiObj.SetActive(false);
		}
	}

	void setMultiClickSkill()
	{
		if((int.Parse(item.level) < item.MaxLv) && item.clickCount > 4){
			setText(multiObj.transform.GetChild(5).GetComponent<UILabel>(), new StringBuilder("Lv.").Append(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL1 + this.item.Index - 1, USER_COLUMN.VALUE, 1).ToString()).ToString());
			multiObj.SetActive(true);
			double icost = 0;
			double gold_temp = MonoSingleton<UserDataManager>.Instance.GetGold();
			double level_temp = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL1 + this.item.Index - 1, USER_COLUMN.VALUE, 1);
			int int_temp = (int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL1 + this.item.Index - 1, USER_COLUMN.VALUE, 1);
			string sLevel = level_temp.ToString();
			int level = int.Parse(sLevel);
			double lv_temp = level_temp;
			double cost_temp2 = 0;
			double cost_temp3 = 0;
			bool maxLv_temp = false;
			bool maxLv_temp2 = false;

			for(int i = 0; i < 10; i ++) 
			{
				// Per-level skill cost = pow[level + i] * GOLD_UNLOCK * (level + i), which matches
				// the single-step formula used in Awake and UpdateData.
				icost = MonoSingleton<UserDataManager>.Instance.playerSkillCost_Pow[int_temp + i] * MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, this.item.Index) * (level_temp + i);
				cost_temp3 += icost;
				if(cost_temp3 < gold_temp) {
					cost_temp2 = cost_temp3;
					lv_temp = lv_temp + 1;
				} else {
					maxLv_temp = true;
				}
				if(lv_temp >= item.MaxLv) {
					maxLv_temp = true;
					break;
				}
			}
			item.cost[1] = cost_temp3.ToString();

			double res = MonoSingleton<dataScr>.Instance.relicOption._UnlockGold[0];	
			// Same relic discount as the single skill price in UpdateData, applied to the
			// ten-level total.
			res = double.Parse((double.Parse(item.cost[1])/((100f+double.Parse(res.ToString())*.01)*.01)).ToString("#0"));
			item.cost[1] = res.ToString();
			setText(cost[1], Constant.Constant.GetTextUnit(double.Parse(item.cost[1].ToString())));

			if(this.item.Index==4){
				// The +10 gain is VALUE_LV / 10 percent, and the +100 gain below is VALUE_LV
				// percent. For example VALUE_LV 5 shows "+0.5%" and "+5%", in line with the /100
				// scale used in Awake.
				setText(desc[3], new StringBuilder("+").Append(double.Parse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, this.item.Index))*(.1)).Append("%").ToString());
			}else{
				setText(desc[3], new StringBuilder("+").Append((MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, this.item.Index)/10).ToString()).Append("%").ToString());
			}
			enable[1].gameObject.SetActive(!maxLv_temp);
			disable[1].gameObject.SetActive(maxLv_temp);
			button[1].GetComponent<BoxCollider>().enabled = !maxLv_temp;

			if(lv_temp >= item.MaxLv) 
			{
				setText(buttonText[1], "MaxLv");
			}
			else
			{
				setText(buttonText[1], "+10");
			}
			
			// Adds levels 10 to 99 on top of the first ten, as in the player version.
			for(int i = 10; i < 100; i ++) 
			{
				icost = MonoSingleton<UserDataManager>.Instance.playerSkillCost_Pow[int_temp + i] * MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, this.item.Index) * (level_temp + i);
				cost_temp3 += icost;
				if(cost_temp3 < gold_temp) {
					cost_temp2 = cost_temp3;
					lv_temp = lv_temp + 1;
				} else {
					maxLv_temp2 = true;
				}
				if(lv_temp >= item.MaxLv) {
					maxLv_temp2 = true;
					break;
				}
			}
			item.cost[2] = cost_temp3.ToString();
			
			res = MonoSingleton<dataScr>.Instance.relicOption._UnlockGold[0];	
			res = double.Parse((double.Parse(item.cost[2])/((100f+double.Parse(res.ToString())*.01)*.01)).ToString("#0"));
			item.cost[2] = res.ToString();
			setText(cost[2], Constant.Constant.GetTextUnit(double.Parse(item.cost[2].ToString())));
			if(this.item.Index==4){
				setText(desc[4], new StringBuilder("+").Append(double.Parse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, this.item.Index))).Append("%").ToString());
			}else{
				setText(desc[4], new StringBuilder("+").Append(MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, this.item.Index).ToString()).Append("%").ToString());
			}
			enable[2].gameObject.SetActive(!maxLv_temp2);
			disable[2].gameObject.SetActive(maxLv_temp2);
			button[2].GetComponent<BoxCollider>().enabled = !maxLv_temp2;
			if(lv_temp >= item.MaxLv) 
			{
				setText(buttonText[2], "MaxLv");
			}
			else
			{
				setText(buttonText[2], "+100");
			}
		}else{
			multiObj.SetActive(false);
		}
	}

	void setMultiClickHeroes()
	{
		if((int.Parse(item.level) < item.MaxLv) && item.clickCount > 4){
			multiObj.SetActive(true);
			UnitAttribute heroes = MonoSingleton<UnitManager>.Instance._troopList[0][this.item.Index]._unit[0]._attribute;
			double icost = 0;
			double gold_temp = MonoSingleton<UserDataManager>.Instance.GetGold();
			double cost_temp = 0;
			double level_temp = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, int.Parse(item.Id));
			double race_temp = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_GOLD_LV, int.Parse(item.Id));	
			double LvBonusPercent = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_ATK, int.Parse(item.Id));
			int int_temp = int.Parse(level_temp.ToString());
			double lv_temp = level_temp;
			double cost_temp2 = 0;
			double cost_temp3 = 0;
			double TapBonusPercent = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.GOLD_LV, int.Parse(item.Id));
			double RaceBonusPercent = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ATK, int.Parse(item.Id));
			double ap_temp = 0;
			int sumRace=0;
			cost_temp3 = 0;

			cost_temp = 0;

			// Sums every hero's buff for the race of this hero (1, 2 or 3) and remembers that race
			// in sumRace.
			for (int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++) 
			{
				if (MonoSingleton<UserDataManager>.Instance.GetHeroBuff(int.Parse(item.Id) -1).race == 1) 
				{
					cost_temp += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).humanValue [(int)BUFF_STATE.LEVELUP_GOLD];
					cost_temp2 += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).humanValue [(int)BUFF_STATE.ATK];
					sumRace=1;
				}
				else if (MonoSingleton<UserDataManager>.Instance.GetHeroBuff(int.Parse(item.Id) -1).race == 2) 
				{
					cost_temp += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).noachiaValue [(int)BUFF_STATE.LEVELUP_GOLD];
					cost_temp2 += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).noachiaValue [(int)BUFF_STATE.ATK];
					sumRace=2;
				}
				else if (MonoSingleton<UserDataManager>.Instance.GetHeroBuff(int.Parse(item.Id) -1).race == 3) 
				{
					cost_temp += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).amaneValue [(int)BUFF_STATE.LEVELUP_GOLD];
					cost_temp2 += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).amaneValue [(int)BUFF_STATE.ATK];
					sumRace=3;
				}
			}
			
			// Adds the relic bonus at index sumRace + 1 to the one at index 1; for example race 2
			// reads indexes 3 and 1.
			cost_temp += MonoSingleton<dataScr>.Instance.relicOption._LvGold [sumRace+1]+ MonoSingleton<dataScr>.Instance.relicOption._LvGold [1];
			cost_temp2 += MonoSingleton<dataScr>.Instance.relicOption._Attack [sumRace+1] + MonoSingleton<dataScr>.Instance.relicOption._Attack [1];
			
			// The hero's own buffValues are added last, giving the level-gold and attack totals in
			// hundredths of a percent.
			cost_temp = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(int.Parse(item.Id) -1).buffValues [(int)BUFF_STATE.LEVELUP_GOLD] + cost_temp;
			cost_temp2 = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(int.Parse(item.Id) -1).buffValues [(int)BUFF_STATE.ATK] + cost_temp2;
			
			double LvBonusPercent_temp=MonoSingleton<UserDataManager>.Instance.GetHeroBuff(int.Parse(item.Id) -1).buffValues [(int)BUFF_STATE.LEVELUP_GOLD];
			
			bool checkAttackBuff=true;		
			
			if(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, int.Parse(item.Id))==0){
				checkAttackBuff=false;
			}

			double cost_temp4 = 0;
			bool maxLv_temp = false;
			bool maxLv_temp2 = false;

			for(int i = 0; i < 10; i ++) 
			{
				icost = MonoSingleton<BasicCalculator>.Instance.GetHeroCost(int.Parse(item.Id), Convert.ToInt32(int_temp + i));
				cost_temp3 += icost;
				if(cost_temp3 < gold_temp) {
					cost_temp4 = cost_temp3;
					lv_temp = lv_temp + 1;
				} else {
					maxLv_temp = true;
				}
				if(lv_temp >= item.MaxLv) {
					maxLv_temp = true;
					break;
				}
			}
			
			ap_temp = MonoSingleton<BasicCalculator>.Instance.GetHeroAP(int.Parse(item.Id), int_temp + 10);
			
			// An active attack buff is scaled by 100 into the same units before it is applied to
			// attack.
			if(heroes._isAttackBuff){
				cost_temp2 += (heroes._attackBuff*100);
			}			
			// For example attack 1000 with a total of 500 becomes 1000 + 500 * 1000 * 0.0001 =
			// 1050.
			ap_temp += cost_temp2*ap_temp*.0001;
			// The price is the summed cost divided by 1 + summed buffs (the own level-gold buff
			// among them) * 0.0001, in the same hundredths-of-a-percent units as elsewhere.
			item.cost[1] = (cost_temp3/(1+cost_temp*.0001)).ToString("#0");
			setText(cost[1], Constant.Constant.GetTextUnit(double.Parse((cost_temp3/(1+cost_temp*.0001)).ToString("#0"))));
			setText(desc[4], new StringBuilder("+").Append(Constant.Constant.GetTextUnit((ap_temp - MonoSingleton<UnitManager>.Instance._troopList[0][this.item.Index]._unit[0]._attribute._nowAttackPower)).ToString()).ToString());
			enable[1].gameObject.SetActive(!maxLv_temp);
			disable[1].gameObject.SetActive(maxLv_temp);
			button[1].GetComponent<BoxCollider>().enabled = !maxLv_temp;
			if(lv_temp >= item.MaxLv) 
			{
				setText(buttonText[1], "MaxLv");
			}
			else
			{
				setText(buttonText[1], "+10");
			}

			// Levels 10 to 99 are added to the same total, so the +100 price includes the first
			// ten.
			for(int i = 10; i < 100; i ++) 
			{
				icost = MonoSingleton<BasicCalculator>.Instance.GetHeroCost(int.Parse(item.Id), Convert.ToInt32(int_temp + i));
				cost_temp3 += icost;
				if(cost_temp3 < gold_temp) {
					cost_temp4 = cost_temp3;
					lv_temp = lv_temp + 1;
				} else {
					maxLv_temp2 = true;
				}
				if(lv_temp >= item.MaxLv) {
					maxLv_temp2 = true;
					break;
				}
			}

			ap_temp = MonoSingleton<BasicCalculator>.Instance.GetHeroAP(int.Parse(item.Id), int_temp + 100);
			ap_temp += cost_temp2*ap_temp*.0001;
			item.cost[2] = (cost_temp3/(1+cost_temp*.0001)).ToString("#0");
			setText(cost[2], Constant.Constant.GetTextUnit(double.Parse((cost_temp3/(1+cost_temp*.0001)).ToString("#0"))));
			// Heroes show the +100 attack gain in desc[5], because desc[3] holds the single-level
			// gain.
			setText(desc[5], new StringBuilder("+").Append(Constant.Constant.GetTextUnit((ap_temp - MonoSingleton<UnitManager>.Instance._troopList[0][this.item.Index]._unit[0]._attribute._nowAttackPower)).ToString()).ToString());
			enable[2].gameObject.SetActive(!maxLv_temp2);
			disable[2].gameObject.SetActive(maxLv_temp2);
			button[2].GetComponent<BoxCollider>().enabled = !maxLv_temp2;	
			if(lv_temp >= item.MaxLv) 
			{
				setText(buttonText[2], "MaxLv");
			}
			else
			{
				setText(buttonText[2], "+100");
			}
		}else{
			multiObj.SetActive(false);
		}
	}

	void setMultiClickQuest()
	{
		if((int.Parse(item.level) < item.MaxLv) && item.clickCount > 4){
			multiObj.SetActive(true);
			bool maxLv_temp = false;
			int currQuestLV = MonoSingleton<BasicCalculator>.Instance.GetCurrentQuestLV(int.Parse(item.Id));
			int currHeroLV = int.Parse(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, item.Index + 1).ToString());
			double gold_temp = MonoSingleton<UserDataManager>.Instance.GetGold();
			// Both bulk checks compare gold with the prices stored before they are recomputed
			// below.
			double cost_temp = double.Parse(item.cost[1]);
			double cost_temp2 = double.Parse(item.cost[2]);

			// +10 is allowed only when gold exceeds the old price and the hero's level is above
			// quest level + 10. For example hero 50 and quest 35 allow +10 (50 > 45) but not +100
			// (50 > 135 fails).
			if(gold_temp > cost_temp && currHeroLV > currQuestLV + 10)
			{
				maxLv_temp = true;
			}
			else
			{
				maxLv_temp = false;
			}	

			item.cost[1] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpCostCalculatorMulti(int.Parse(item.Id), 10).ToString();
			setText(cost[1], Constant.Constant.GetTextUnit(double.Parse(item.cost[1])));

			if(MonoSingleton<BasicCalculator>.Instance.GetRewardType(int.Parse(item.Id)) == "Money_Topaz_01") { 
				string _suffix;
				if(PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0) {
					_suffix = " 초";
				} else {
					_suffix = " sec";
				}
				// Topaz quests show the time reduction times the level count instead of a reward
				// amount.
				desc[3].text = (MonoSingleton<BasicCalculator>.Instance.GetProgressTimeReduction * (10d)) + _suffix;
			} else {
				setText(desc[3], Constant.Constant.GetTextUnit(double.Parse(item.desc[3])));	
			}
			
			button[1].GetComponent<BoxCollider>().enabled = maxLv_temp;
			enable[1].gameObject.SetActive(maxLv_temp);
			disable[1].gameObject.SetActive(!maxLv_temp);
			// The caption reads "MaxLv" once ten more levels would reach the quest cap, whatever
			// the gold.
			if(currQuestLV + 10 >= item.MaxLv) 
			{
				setText(buttonText[1], "MaxLv");
			}
			else
			{
				setText(buttonText[1], "+10");
			}

			if(gold_temp > cost_temp2 && currHeroLV > currQuestLV + 100)
			{
				maxLv_temp = true;
			}
			else
			{
				maxLv_temp = false;
			}	

			item.cost[2] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpCostCalculatorMulti(int.Parse(item.Id), 100).ToString();
			setText(cost[2], Constant.Constant.GetTextUnit(double.Parse(item.cost[2])));
			
			if(MonoSingleton<BasicCalculator>.Instance.GetRewardType(int.Parse(item.Id)) == "Money_Topaz_01") { 
				string _suffix;
				if(PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0) {
					_suffix = " 초";
				} else {
					_suffix = " sec";
				}
				desc[4].text = (MonoSingleton<BasicCalculator>.Instance.GetProgressTimeReduction * 100d) + _suffix;
			} else {
				setText(desc[4], Constant.Constant.GetTextUnit(double.Parse(item.desc[4])));	
			}
			
			button[2].GetComponent<BoxCollider>().enabled = maxLv_temp;
			enable[2].gameObject.SetActive(maxLv_temp);
			disable[2].gameObject.SetActive(!maxLv_temp);
			if(currQuestLV + 100 >= item.MaxLv) 
			{
				setText(buttonText[2], "MaxLv");
			}
			else
			{
				setText(buttonText[2], "+100");
			}
		}else{
			multiObj.SetActive(false);
		}
	}	

	/// <summary>
	/// Assigns only when the text differs, so repeated redraws such as the per-frame UpdateData of
	/// running quests leave unchanged labels alone; the label must not be null.
	/// </summary>
	public void setText(UILabel label, string text) 
	{
		if(label.text != text) label.text = text;
	}
}
