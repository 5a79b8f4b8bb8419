/*
 * Drives the stats popup for the player (entry 0) and the heroes (entries 1 and up). clickInfo
 * sets currentIdx, sends the header data to UIPopUpHeroInfo, rebuilds the three tab button
 * handlers and runs the tab 1 handler, which shows one content panel and calls a tab filler. The
 * fillers write label text by child position and take their numbers from getHeroLevel,
 * getHeroAttack, getHeroState, their player counterparts and getGamePlayerInfo. Each of these
 * helpers adds up hero item, hero skill, relic option and active player skill bonuses for the one
 * source kind it is asked for. currentIdx is the shared state: setLeft and setRight step it, and
 * every filler reads it.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// Popup controller for the stats panel. Index 0 is the player and indices 1 and up are heroes;
/// hero index i reads user and game rows at i and buff slots at i - 1.
/// </summary>
public class heroInfo : MonoSingleton<heroInfo> {
	private heroInfo hero;
	/// <summary>
	/// Entry shown now. It is -1 until clickInfo first runs. setLeft and setRight step from it, and
	/// the tab fillers read this field instead of taking an index parameter, so it has to hold the
	/// right entry before any filler runs.
	/// </summary>
	public int currentIdx = -1;
	/// <summary>
	/// Highest entry the arrows can reach, with the player at 0 below it. Only clickInfo changes
	/// it. When no hero row is flagged active, clickInfo leaves it as it was, which is 1 on the
	/// first call.
	/// </summary>
	public int maxIdx = 1;

	/// <summary>
	/// Starts hidden, so the popup only appears once clickInfo runs.
	/// </summary>
	void Start () {
		Close ();
	}

	void Update () {
	
	}

	/// <summary>
	/// Opens the popup on the player entry by the same path a click on entry 0 takes, so the player
	/// header, the player tab captions and the player tab 1 panel all get filled.
	/// </summary>
	public void testinit(){
		clickInfo (0);
	}

	/// <summary>
	/// Shrinks the popup to zero scale over 0.2 s, and iTween then calls deactivate on completion.
	/// Under the UIDEV test mode nothing is animated or hidden.
	/// </summary>
	public void Close(){
		// Test
		if (MonoSingleton<mainManager>.Instance.test != TEST.UIDEV) {
			// The popup is looked up again by name on every call rather than kept in a field. Only
			// its scale is tweened here, so the object stays active until the tween ends.
			GameObject thePopup = MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel ().getPopup (0, "PanelHeroInfoNew");
			// iTween sends the oncomplete message to the tweened object unless another target is
			// given, so the popup object itself must carry a component with a deactivate method.
			// After 0.2 s its scale is zero.
			iTween.ScaleTo (thePopup, iTween.Hash ("scale", Vector3.zero, "time", 0.2f, "oncomplete", "deactivate"));
		}
	}

	/// <summary>
	/// The iTween "oncomplete" callback from Close. Renaming this method breaks the hide step,
	/// because iTween looks it up by name.
	/// </summary>
	public void deactivate(){
		// Looks the popup up again instead of taking it from Close. Deactivating it does not
		// restore its scale, so it is still zero when the object is next made active.
		GameObject thePopup = MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel ().getPopup (0, "PanelHeroInfoNew");
		thePopup.SetActive (false);
	}

	/// <summary>
	/// Steps backward with wraparound. For example, with maxIdx 3 and currentIdx 0 the result is 3.
	/// </summary>
	public void setLeft(){
		// Decrements first and then checks the lower bound, so going left from the player (0)
		// wraps to the last hero and does not land on -1.
		currentIdx--;
		if (currentIdx < 0) {
			currentIdx = maxIdx;
		}
		// clickInfo recomputes maxIdx after this step, so the wrap above uses the maxIdx from the
		// previous clickInfo call.
		clickInfo (currentIdx);
	}

	/// <summary>
	/// Steps forward with wraparound. Stepping past maxIdx returns to 0, the player.
	/// </summary>
	public void setRight(){
		currentIdx++;
		// For example, with maxIdx 3, stepping right from 3 gives 4. That is past the limit, so
		// the index goes back to 0 and clickInfo shows the player.
		if (currentIdx > maxIdx) {
			currentIdx = 0;
		}
		clickInfo (currentIdx);
	}

	/// <summary>
	/// Shows entry idx, where 0 is the player. The tab handlers are rebuilt on every call so that
	/// they capture the current idx.
	/// </summary>
	public void clickInfo(int idx){
		// Must be set before setHeroInfo below, because setHeroInfo and the tab fillers read
		// currentIdx and do not receive idx.
		currentIdx = idx;

		// set maxIdx
		for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++) {
			// ACTIVE is compared with the string "2". Rows are scanned in order and each match
			// overwrites maxIdx, so it ends as the highest active hero row. For example, with
			// heroes 1 and 3 active out of 5, maxIdx becomes 3. Hero 2 can still be reached by
			// stepping, because the arrows walk every index from 0 to maxIdx.
			if (MonoSingleton<dataScr>.Instance.getUserData (USER_ROW.HERO, USER_COLUMN.ACTIVE, i + 1) == "2") {
				maxIdx = i + 1;
			}
		}


		// Pushes the header data before the tab contents are filled.
		setHeroInfo ();
		// tempPop is captured by the three tab delegates built below, so each handler works on the
		// popup found in this call.
		GameObject tempPop= MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "PanelHeroInfoNew");
		// Hides every face child, then shows only child idx. Child order under SpriteHeroFace must
		// therefore match the entry index, with child 0 being the player.
		foreach (Transform child in tempPop.transform.FindChild("SpriteHeroFace").transform) {
			child.gameObject.SetActive(false);
		}

		// GetChild throws when idx is not below the number of face children, so SpriteHeroFace
		// needs one child for every index from 0 to maxIdx.
		tempPop.transform.FindChild("SpriteHeroFace").transform.GetChild(idx).gameObject.SetActive(true);

		// Moves the face onto the uiCharacter layer so the camera for that layer renders it.
		NGUITools.SetChildLayer(tempPop.transform.FindChild("SpriteHeroFace"), LayerMask.NameToLayer("uiCharacter"));
		// Clear comes before Add. Otherwise every call would stack one more handler on the button.
		tempPop.transform.FindChild("tab1").GetComponent<UIButton>().onClick.Clear();
		// The delegate gets idx as a string through the EventDelegate parameter, and "0" picks the
		// player panels. Each handler marks its own tab's child 1 active, clears the other two
		// tabs, shows its own content parent, and hides the other two before filling it.
		tempPop.transform.FindChild("tab1").GetComponent<UIButton>().onClick.Add(new EventDelegate((delegate(string obj) {
			tempPop.transform.FindChild("tab1").GetChild(1).gameObject.SetActive(true);
			tempPop.transform.FindChild("tab2").GetChild(1).gameObject.SetActive(false);
			tempPop.transform.FindChild("tab3").GetChild(1).gameObject.SetActive(false);
			if(obj == "0") tempPop.transform.FindChild("tabParentPlayer1").gameObject.SetActive(true);
			else tempPop.transform.FindChild("tab1Parent").gameObject.SetActive(true);
			if (obj == "0") tempPop.transform.FindChild("tabParentPlayer2").gameObject.SetActive(false);
			else tempPop.transform.FindChild("tab2Parent").gameObject.SetActive(false);
			if (obj == "0") tempPop.transform.FindChild("tabParentPlayer3").gameObject.SetActive(false);
			else tempPop.transform.FindChild("tab3Parent").gameObject.SetActive(false);
			// The filler runs after the show and hide calls, so it writes into a panel that has
			// just been made active. The mode check uses the captured string, while the filler
			// reads currentIdx.
			if (obj == "0") setPlayerTab1();
			else setHeroTab1();
		}), idx.ToString()));
		tempPop.transform.FindChild("tab2").GetComponent<UIButton>().onClick.Clear();
		// Same pattern as the tab1 handler with the roles rotated. The tab2 marker and the second
		// content parent of the current mode are shown, and the tab1 and tab3 ones are hidden.
		tempPop.transform.FindChild("tab2").GetComponent<UIButton>().onClick.Add(new EventDelegate((delegate(string obj) {
			tempPop.transform.FindChild("tab2").GetChild(1).gameObject.SetActive(true);
			tempPop.transform.FindChild("tab1").GetChild(1).gameObject.SetActive(false);
			tempPop.transform.FindChild("tab3").GetChild(1).gameObject.SetActive(false);
			if(obj == "0") tempPop.transform.FindChild("tabParentPlayer2").gameObject.SetActive(true);
			else tempPop.transform.FindChild("tab2Parent").gameObject.SetActive(true);
			if (obj == "0") tempPop.transform.FindChild("tabParentPlayer1").gameObject.SetActive(false);
			else tempPop.transform.FindChild("tab1Parent").gameObject.SetActive(false);
			if (obj == "0") tempPop.transform.FindChild("tabParentPlayer3").gameObject.SetActive(false);
			else tempPop.transform.FindChild("tab3Parent").gameObject.SetActive(false);
			if (obj == "0") setPlayerTab2();
			else setHeroTab2();
		}), idx.ToString()));
		tempPop.transform.FindChild("tab3").GetComponent<UIButton>().onClick.Clear();
		// Same pattern again for tab3. It shows the third content parent of the current mode and
		// calls setPlayerTab3, or setHeroTab3 for a hero.
		tempPop.transform.FindChild("tab3").GetComponent<UIButton>().onClick.Add(new EventDelegate((delegate(string obj) {
			tempPop.transform.FindChild("tab3").GetChild(1).gameObject.SetActive(true);
			tempPop.transform.FindChild("tab1").GetChild(1).gameObject.SetActive(false);
			tempPop.transform.FindChild("tab2").GetChild(1).gameObject.SetActive(false);
			if(obj == "0") tempPop.transform.FindChild("tabParentPlayer3").gameObject.SetActive(true);
			else tempPop.transform.FindChild("tab3Parent").gameObject.SetActive(true);
			if (obj == "0") tempPop.transform.FindChild("tabParentPlayer1").gameObject.SetActive(false);
			else tempPop.transform.FindChild("tab1Parent").gameObject.SetActive(false);
			if (obj == "0") tempPop.transform.FindChild("tabParentPlayer2").gameObject.SetActive(false);
			else tempPop.transform.FindChild("tab2Parent").gameObject.SetActive(false);
			if (obj == "0") setPlayerTab3();
			else setHeroTab3();
		}), idx.ToString()));
		// Tab captions depend on the mode: the player gets PLAYER, GAME PLAY and RECORDS, while
		// heroes get HERO, SKILLS and EQUIPMENTS.
		if (idx == 0) {
			// Child 0 of each tab button holds the caption label. The handlers toggle child 1, the
			// selection marker, so the two must not swap places in the hierarchy.
			tempPop.transform.FindChild ("tab1").GetChild (0).GetComponent<UILabel> ().text = "PLAYER";
			tempPop.transform.FindChild ("tab2").GetChild (0).GetComponent<UILabel> ().text = "GAME PLAY";
			tempPop.transform.FindChild ("tab3").GetChild (0).GetComponent<UILabel> ().text = "RECORDS";
		} else {
			tempPop.transform.FindChild ("tab1").GetChild (0).GetComponent<UILabel> ().text = "HERO";
			tempPop.transform.FindChild ("tab2").GetChild (0).GetComponent<UILabel> ().text = "SKILLS";
			tempPop.transform.FindChild ("tab3").GetChild (0).GetComponent<UILabel> ().text = "EQUIPMENTS";
		}

		// All six content parents are hidden first, in both sets. That way panels from the other
		// mode never stay visible after a switch.
		tempPop.transform.FindChild("tab1Parent").gameObject.SetActive(false);
		tempPop.transform.FindChild("tab2Parent").gameObject.SetActive(false);
		tempPop.transform.FindChild("tab3Parent").gameObject.SetActive(false);
		tempPop.transform.FindChild("tabParentPlayer1").gameObject.SetActive(false);
		tempPop.transform.FindChild("tabParentPlayer2").gameObject.SetActive(false);
		tempPop.transform.FindChild("tabParentPlayer3").gameObject.SetActive(false);
		// Opens tab 1 by running its freshly added handler. This only works because the handler
		// list was cleared and refilled above, so index 0 is the new delegate.
		tempPop.transform.FindChild ("tab1").GetComponent<UIButton> ().onClick [0].Execute ();
	}

	/// <summary>
	/// Builds the header data for UIPopUpHeroInfo. For the player, sendInfo stays null and only
	/// level, race and type text are sent.
	/// </summary>
	public void setHeroInfo(){
		// For a hero it is filled field by field in the branch below. The player branch passes
		// null instead, so the player header gets only level, race and type.
		StrHeroPopUpChilds sendInfo;
		double sendLevel = 0;
		int rase = 0;
		string type = string.Empty;
		string m_sType = string.Empty;		//2, 3
		if (currentIdx != 0) {
			sendInfo = new StrHeroPopUpChilds ();
			// _idseq keeps the 1-based hero row, the same index used for the HEROES game table and
			// the HERO user row.
			sendInfo._idseq = currentIdx;
			// Icon and name come from the HEROES table at row currentIdx. The item and skill data
			// further down come from buff slot currentIdx - 1.
			sendInfo._spriteHeroFace = MonoSingleton<dataScr>.Instance.getGameData (DATA_TABLE.HEROES, (int)HEROES_COLUMN.ICON, currentIdx);
			sendInfo._labelHeroName = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.HEROES, (int)HEROES_COLUMN.NAME_E, currentIdx);
			// The level text has the form "Lv." plus the current level from user data.
			sendInfo._labelHeroLv = new StringBuilder("Lv.").Append(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.CURRENT).ToString()).ToString();

			// Test
			if (MonoSingleton<mainManager>.Instance.test != TEST.UIDEV) {
				// DPS
				UnitAttribute nowHero = MonoSingleton<UnitManager>.Instance._troopList [0] [currentIdx - 1]._unit [0]._attribute;
				// When the attack buff is on, the shown DPS adds _attackBuff percent of power0.
				// For example, power0 1000 with a 20 buff adds 200.
				sendInfo._labelHeroDps = Constant.Constant.GetTextUnit (nowHero._nowAttackPower + (nowHero._isAttackBuff ? nowHero._attackBuff * nowHero.power0 * 0.01 : 0));
				// _totalHp is formatted as it is, with no buff added, unlike the DPS line above.
				sendInfo._labelHeroHp = Constant.Constant.GetTextUnit (nowHero._totalHp);
			}


			// The divisor depends on the option state. State 6 divides by 1000 and any other state
			// divides by 100. It is re-chosen before every value because each option has its own
			// state.
			int thePercentCode;
			//공격 장비
			if (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_states[0] == 6){
				thePercentCode = 1000;
				}else{
				thePercentCode = 100;
				}
			// Slot [0] of every per-item array belongs to the attack item, [1] to the defence item
			// and [2] to the accessory. Each item shows two options, read from the item_1 and
			// item_2 arrays at that slot.
			sendInfo._attackItem._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).itemIcons[0];
			sendInfo._attackItem._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).itemNames[0];
			sendInfo._attackItem._labelItemInfo_1 = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_strings[0].ToString();
			// Option 1's stored value is divided by the divisor chosen just above. For example, a
			// stored 2500 is divided by 1000 when option 1's state is 6, and by 100 for any other
			// state.
			sendInfo._attackItem._labelItemNumerical_1 = (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_realValues[0] / thePercentCode).ToString();
			if (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_2_opt_states[0] == 6) {
				thePercentCode = 1000;
			} else {
				thePercentCode = 100;
			}
			sendInfo._attackItem._labelItemInfo_2 = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef (currentIdx - 1).item_2_opt_strings [0].ToString();
			sendInfo._attackItem._labelItemNumerical_2 = (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_2_opt_realValues[0] / thePercentCode).ToString();
			// The item level shown is taken from option 1's level.
			sendInfo._attackItem._labelItemLevel = "Lv." + MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_realLv[0].ToString();

			//방어 장비
			if (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_states[1] == 6) {
				thePercentCode = 1000;
			} else {
				thePercentCode = 100;
			}
			// The defence item repeats the attack item steps at slot 1, including a fresh divisor
			// for each of its two options.
			sendInfo._defenceItem._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).itemIcons[1];
			sendInfo._defenceItem._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).itemNames[1];
			sendInfo._defenceItem._labelItemInfo_1 = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef (currentIdx - 1).item_1_opt_strings [1].ToString();
			sendInfo._defenceItem._labelItemNumerical_1 = (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_realValues[1] / thePercentCode).ToString();

			if (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_2_opt_states[1] == 6) {
				thePercentCode = 1000;
			} else {
				thePercentCode = 100;
			}
			sendInfo._defenceItem._labelItemInfo_2 = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef (currentIdx - 1).item_2_opt_strings [1].ToString();
			sendInfo._defenceItem._labelItemNumerical_2 = (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_2_opt_realValues[1] / thePercentCode).ToString();
			sendInfo._defenceItem._labelItemLevel = "Lv." + MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_realLv[1].ToString();

			//보조 장비
			if (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_states[2] == 6) {
				thePercentCode = 1000;
			} else {
				thePercentCode = 100;
			}
			// The accessory item repeats the same steps at slot 2.
			sendInfo._accessoryItem._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).itemIcons[2];
			sendInfo._accessoryItem._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).itemNames[2];
			sendInfo._accessoryItem._labelItemInfo_1 = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef (currentIdx - 1).item_1_opt_strings [2].ToString();
			sendInfo._accessoryItem._labelItemNumerical_1 = (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_realValues[2] / thePercentCode).ToString();

			if (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_2_opt_states[2] == 6) {
				thePercentCode = 1000;
			} else {
				thePercentCode = 100;
			}
			sendInfo._accessoryItem._labelItemInfo_2 = MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef (currentIdx - 1).item_2_opt_strings [2].ToString();
			sendInfo._accessoryItem._labelItemNumerical_2 = (MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_2_opt_realValues[2] / thePercentCode).ToString();
			sendInfo._accessoryItem._labelItemLevel = "Lv." + MonoSingleton<UserDataManager>.Instance.GetHeroBuffDef(currentIdx - 1).item_1_opt_realLv[2].ToString();

			//스킬 파트
			sendInfo._passiveSkill_1._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillIcons[0].ToString();
			sendInfo._passiveSkill_1._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillName_E[0].ToString();
			// A VALUE2 above 0 in the hero's user row selects skillValueTrans, otherwise
			// skillValueNormal. Every skill reads the same row, so all eight skills use the same
			// array. The chosen value is divided by 100 before it is turned into text.
			// getHeroLevel reads the same column as a string and compares it with "0".
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0) {
				sendInfo._passiveSkill_1._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueTrans [0] / 100).ToString ();
			} else {
				sendInfo._passiveSkill_1._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueNormal [0] / 100).ToString ();
			}
			sendInfo._passiveSkill_1._labelPassiveInfo = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillStrings[0].ToString();

			sendInfo._passiveSkill_2._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillIcons[1].ToString();
			sendInfo._passiveSkill_2._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillName_E[1].ToString();
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0) {
				sendInfo._passiveSkill_2._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueTrans [1] / 100).ToString ();
			} else {
				sendInfo._passiveSkill_2._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueNormal [1] / 100).ToString ();
			}
			sendInfo._passiveSkill_2._labelPassiveInfo = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillStrings[1].ToString();

			sendInfo._passiveSkill_3._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillIcons[2].ToString();
			sendInfo._passiveSkill_3._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillName_E[2].ToString();
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0) {
				sendInfo._passiveSkill_3._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueTrans [2] / 100).ToString ();
			} else {
				sendInfo._passiveSkill_3._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueNormal [2] / 100).ToString ();
			}
			sendInfo._passiveSkill_3._labelPassiveInfo = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillStrings[2].ToString();

			sendInfo._passiveSkill_4._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillIcons[3].ToString();
			sendInfo._passiveSkill_4._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillName_E[3].ToString();
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0) {
				sendInfo._passiveSkill_4._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueTrans [3] / 100).ToString ();
			} else {
				sendInfo._passiveSkill_4._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueNormal [3] / 100).ToString ();
			}
			sendInfo._passiveSkill_4._labelPassiveInfo = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillStrings[3].ToString();

			sendInfo._passiveSkill_5._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillIcons[4].ToString();
			sendInfo._passiveSkill_5._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillName_E[4].ToString();
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0) {
				sendInfo._passiveSkill_5._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueTrans [4] / 100).ToString ();
			} else {
				sendInfo._passiveSkill_5._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueNormal [4] / 100).ToString ();
			}
			sendInfo._passiveSkill_5._labelPassiveInfo = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillStrings[4].ToString();

			sendInfo._passiveSkill_6._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillIcons[5].ToString();
			sendInfo._passiveSkill_6._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillName_E[5].ToString();
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0) {
				sendInfo._passiveSkill_6._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueTrans [5] / 100).ToString ();
			} else {
				sendInfo._passiveSkill_6._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueNormal [5] / 100).ToString ();
			}
			sendInfo._passiveSkill_6._labelPassiveInfo = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillStrings[5].ToString();

			sendInfo._passiveSkill_7._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillIcons[6].ToString();
			sendInfo._passiveSkill_7._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillName_E[6].ToString();
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0) {
				sendInfo._passiveSkill_7._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueTrans [6] / 100).ToString ();
			} else {
				sendInfo._passiveSkill_7._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueNormal [6] / 100).ToString ();
			}
			sendInfo._passiveSkill_7._labelPassiveInfo = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillStrings[6].ToString();

			sendInfo._passiveSkill_8._spriteItemIcon = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillIcons[7].ToString();
			sendInfo._passiveSkill_8._labelItemName = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillName_E[7].ToString();

			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0) {
				sendInfo._passiveSkill_8._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueTrans [7] / 100).ToString ();
			} else {
				sendInfo._passiveSkill_8._labelItemNumerical = (MonoSingleton<UserDataManager>.Instance.GetHeroBuff (currentIdx - 1).skillValueNormal [7] / 100).ToString ();
			}
			sendInfo._passiveSkill_8._labelPassiveInfo = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).skillStrings[7].ToString();

			// Values "2" and "3" swap before the lookup, and any other value is used as is.
			m_sType = MonoSingleton<dataScr>.Instance.getGameData (DATA_TABLE.HEROES, (int)HEROES_COLUMN.RACE_NO, currentIdx);
			if (m_sType == "2") {
				m_sType = "3";
			} else if (m_sType == "3") {
				m_sType = "2";
			}

			// The same current level already used for _labelHeroLv, this time passed as a number.
			sendLevel = MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.CURRENT);
			// For a hero, the race sent is the buff slot's race and not the swapped type number
			// used for the text just below.
			rase = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(currentIdx - 1).race;
			// The type text row is 41 + type - 1. For example, a raw "2" becomes "3" and reads row
			// 43.
			type = Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.RNAME_Human + int.Parse(m_sType) - 1));
		} else {
			// The player always reads PLAYER row 1, since there is a single player row.
			m_sType = MonoSingleton<dataScr>.Instance.getGameData (DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.RACE_NO, 1);
			if (m_sType == "2") {
				m_sType = "3";
			} else if (m_sType == "3") {
				m_sType = "2";
			}

			sendInfo = null;
			// The header level for the player is the LV user row alone, without the cap or bonuses
			// that the tab shows.
			sendLevel = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.LV, USER_COLUMN.VALUE, 1);
			// In player mode the race sent is the swapped type number itself.
			rase = int.Parse(m_sType);
			type = Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.RNAME_Human + int.Parse(m_sType) - 1));
		}
			
		// Runs once per clickInfo, before the tab handlers are rebuilt, so the header is filled
		// even if no tab handler runs.
		MonoSingleton<UIPopUpHeroInfo>.Instance.SetHeroInfo(sendInfo, sendLevel, rase, type);
	}

	/// <summary>
	/// Fills the hero stat tab. Each of the seven blocks has the same layout: child 1 is the title,
	/// child 2 is the value, child 3 is the total bonus line, child 4 is the description, and
	/// children 5 to 8 are the relic, item, hero skill and user skill source labels, each with its
	/// value on child 0.
	/// </summary>
	public void setHeroTab1(){
		// Reads the entry from currentIdx as set by clickInfo. The popup and tab1Parent are looked
		// up by name on each call, and the blocks are its children 0 to 6 in the order level,
		// gold, attack, crit rate, crit power, attack speed and HP.
		GameObject tempPop= MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "PanelHeroInfoNew");
		GameObject tabParent= tempPop.transform.FindChild ("tab1Parent").gameObject;
		GameObject tempParent = tabParent.transform.GetChild (0).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_LEVEL_TITLE);
		// Has the form "Lv.current/max+bonus". The color tag after the slash tints the max part.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder("Lv.").Append(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.CURRENT)).Append("/[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.MAX)).Append("+").Append(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.ALL_EFF)).ToString();
		// The total line repeats the ALL_EFF bonus after a caption, with one color tag on the
		// caption and a white tag on the number.
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_LEVEL_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.ALL_EFF)).ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_LEVEL_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		// RELIC, HERO_ITEM and HERO_SKILL each return one part of the ALL_EFF sum. getHeroLevel
		// has no USER_SKILL case, so the value under child 8 in this block always reads 0.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.RELIC).ToString()).ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.HERO_ITEM).ToString()).ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.HERO_SKILL).ToString()).ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroLevel(currentIdx, ADD_KIND.USER_SKILL).ToString()).ToString();

		// Gold block. It has no "current ▶ total" pair because gold has no base value, so child 2
		// shows the total bonus alone.
		tempParent = tabParent.transform.GetChild (1).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_COST_TITLE);
		// Shows the summed level-up gold bonus as a percentage with one decimal.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_COST_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		// getHeroState returns stat directly for LEVELUP_GOLD for every kind except CURRENT. It
		// has no USER_SKILL source in any state, so the user skill value reads 0.0% in this block
		// and in every later block of this tab.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_SKILL, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.USER_SKILL, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();

		// Attack block. It uses getHeroAttack, which has its own CURRENT, ALL and USER_SKILL
		// cases.
		tempParent = tabParent.transform.GetChild (2).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_TITLE);
		// Goes from the base attack to the attack with buffs applied. Both pass through
		// GetTextUnit, so large numbers get unit suffixes.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(Constant.Constant.GetTextUnit(MonoSingleton<heroInfo>.Instance.getHeroAttack(currentIdx, ADD_KIND.CURRENT))).Append(" ▶ ").Append("[6EEEC3FF]").Append(Constant.Constant.GetTextUnit(MonoSingleton<heroInfo>.Instance.getHeroAttack(currentIdx, ADD_KIND.ALL))).ToString();
		// ALL_EFF from getHeroAttack is the sum of the four source parts below. For example, item
		// 0.2, skill 0.1, relic 0.3 and user 0 print as "0.6%".
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getHeroAttack(currentIdx, ADD_KIND.ALL_EFF).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		// Unlike getHeroState, getHeroAttack has a USER_SKILL case, so the value under child 8
		// shows the live attack buff plus the item share of the relic attack option.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroAttack(currentIdx, ADD_KIND.RELIC).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroAttack(currentIdx, ADD_KIND.HERO_ITEM).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroAttack(currentIdx, ADD_KIND.HERO_SKILL).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroAttack(currentIdx, ADD_KIND.USER_SKILL).ToString("f1")).Append("%").ToString();

		// Crit rate block, built from the unit's _criticalRate.
		tempParent = tabParent.transform.GetChild (3).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_CRI_RATE_TITLE);
		// The current value uses default formatting, while the right side uses "f1".
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.CURRENT, BUFF_STATE.CRI_RATE).ToString()).Append("%").Append(" ▶ ").Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		// For example, a base rate of 10 with a summed stat of 20 shows "10% ▶ 12.0%" on child 2
		// and "2.0%" here, because ALL_EFF returns only per × stat × 0.01.
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_CRI_RATE_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_SKILL, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.USER_SKILL, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();

		// Crit power block, built from the unit's _criticalPower.
		tempParent = tabParent.transform.GetChild (4).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_CRI_AP_TITLE);
		// The crit multiplier values from getHeroState are already scaled ×100 to read as
		// percentages.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.CURRENT, BUFF_STATE.CRI).ToString()).Append("%").Append(" ▶ ").Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		// For example, a base of 1.5 with a stat of 20 gives 1.5 × 0.2 × 100 = 30, so the total
		// line reads "30.0%".
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_CRI_AP_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_SKILL, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.USER_SKILL, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();

		// Attack speed block. Its values are intervals in seconds, not percentages.
		tempParent = tabParent.transform.GetChild (5).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ATTACK_SPEED_TITLE);
		// The attack interval uses two decimals, followed by the seconds text from the system row.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.CURRENT, BUFF_STATE.ATTACK_DELAY).ToString("f2")).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).Append(" ▶ ").Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL, BUFF_STATE.ATTACK_DELAY).ToString("f2")).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
		// ALL_EFF for ATTACK_DELAY returns the seconds removed by the bonus, not a percent. Item
		// bonuses enter that sum at one tenth before the division in getHeroState is applied.
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.ATTACK_DELAY).ToString("f2")).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ATTACK_SPEED_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.ATTACK_DELAY).ToString("f2")).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.ATTACK_DELAY).ToString("f2")).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_SKILL, BUFF_STATE.ATTACK_DELAY).ToString("f2")).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.USER_SKILL, BUFF_STATE.ATTACK_DELAY).ToString("f2")).Append(" ").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();

		// HP block, built from the unit's _initHp.
		tempParent = tabParent.transform.GetChild (6).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_HP_TITLE);
		// HP is shown as a plain number with no percent sign.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.CURRENT, BUFF_STATE.HP).ToString()).Append(" ▶ ").Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL, BUFF_STATE.HP).ToString("f1")).ToString();
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_LEVEL_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.HP).ToString("f1")).ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_HP_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		// Each source row is per × stat × 0.01 for that source alone. For example, an _initHp of
		// 1000 with a relic stat of 5 shows 50.0 on the relic row.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.HP).ToString("f1")).ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.HP).ToString("f1")).ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.HERO_SKILL, BUFF_STATE.HP).ToString("f1")).ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getHeroState(currentIdx, ADD_KIND.USER_SKILL, BUFF_STATE.HP).ToString("f1")).ToString();
	}
	/// <summary>
	/// The SKILLS handler of a hero calls this method. Its body is empty, so a click only switches
	/// the visible panel and writes no labels.
	/// </summary>
	public void setHeroTab2(){}
	/// <summary>
	/// The EQUIPMENTS handler of a hero calls this method. Like setHeroTab2 it writes nothing, so
	/// the panel keeps the text it already had.
	/// </summary>
	public void setHeroTab3(){}

	/// <summary>
	/// Fills the player stat tab. The level, gold and unlock blocks only have the relic and item
	/// source rows (children 5 and 6), while attack and crit blocks have all four.
	/// </summary>
	public void setPlayerTab1(){
		// Follows setHeroTab1 on tabParentPlayer1 using the player helpers. These ignore the idx
		// they are given and read PLAYER row 1 and the player unit instead.
		GameObject tempPop= MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "PanelHeroInfoNew");
		GameObject tabParent= tempPop.transform.FindChild ("tabParentPlayer1").gameObject;
		GameObject tempParent = tabParent.transform.GetChild (0).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB1_LEVEL_TITLE);
		// The player level uses the same "Lv.current/max+bonus" form as heroes, with the max taken
		// from the player table.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder("Lv.").Append(MonoSingleton<heroInfo>.Instance.getPlayerLevel(currentIdx, ADD_KIND.CURRENT)).Append("/[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerLevel(currentIdx, ADD_KIND.MAX)).Append("+").Append(MonoSingleton<heroInfo>.Instance.getPlayerLevel(currentIdx, ADD_KIND.ALL_EFF)).ToString();
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_LEVEL_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerLevel(currentIdx, ADD_KIND.ALL_EFF)).ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_LEVEL_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		// getPlayerLevel has no HERO_ITEM case, so the equipment value here reads 0. The
		// HERO_SKILL part, which ALL_EFF does include, has no row in this block.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerLevel(currentIdx, ADD_KIND.RELIC).ToString()).ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerLevel(currentIdx, ADD_KIND.HERO_ITEM).ToString()).ToString();

		tempParent = tabParent.transform.GetChild (1).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_COST_TITLE);
		// getPlayerState returns stat for LEVELUP_GOLD for every kind except CURRENT, so the main
		// value and the total line show the same number.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_COST_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		// The relic row sums relic slot 0 and the item row sums tapValueItem over every hero slot.
		// Neither is filtered by race.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.LEVELUP_GOLD).ToString("f1")).Append("%").ToString();

		tempParent = tabParent.transform.GetChild (2).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_TITLE);
		// CURRENT is the player unit's power0. ALL is _tapDamage plus the skill 3 increase, as a
		// percent of power0, while skill 3 is active.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(Constant.Constant.GetTextUnit(MonoSingleton<heroInfo>.Instance.getPlayerAttack(currentIdx, ADD_KIND.CURRENT))).Append(" ▶ ").Append("[6EEEC3FF]").Append(Constant.Constant.GetTextUnit(MonoSingleton<heroInfo>.Instance.getPlayerAttack(currentIdx, ADD_KIND.ALL))).ToString();
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerAttack(currentIdx, ADD_KIND.ALL_EFF).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		// The item and skill rows sum tapValueItem and tapValueSkill at ATK over every hero slot.
		// USER_SKILL is the skill 3 increase plus the item share of relic attack slot 0.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerAttack(currentIdx, ADD_KIND.RELIC).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerAttack(currentIdx, ADD_KIND.HERO_ITEM).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerAttack(currentIdx, ADD_KIND.HERO_SKILL).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerAttack(currentIdx, ADD_KIND.USER_SKILL).ToString("f1")).Append("%").ToString();

		tempParent = tabParent.transform.GetChild (3).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_CRI_RATE_TITLE);
		// For example, a base chance of 5 while skill 4 is active with skill4Per 5 adds 5 × 100 /
		// 5 = 100 to stat. ALL then gives 5 + 5 × 1 = 10.0, exactly skill4Per above the base.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.CURRENT, BUFF_STATE.CRI_RATE).ToString()).Append("%").Append(" ▶ ").Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.ALL, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_CRI_RATE_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.HERO_SKILL, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.USER_SKILL, BUFF_STATE.CRI_RATE).ToString("f1")).Append("%").ToString();

		tempParent = tabParent.transform.GetChild (4).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_CRI_AP_TITLE);
		// The base is _tempCriDamage. CURRENT and every CRI result are multiplied by 100, so a
		// base of 2 reads "200%".
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.CURRENT, BUFF_STATE.CRI).ToString()).Append("%").Append(" ▶ ").Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.ALL, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_CRI_AP_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.HERO_SKILL, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.USER_SKILL, BUFF_STATE.CRI).ToString("f1")).Append("%").ToString();


		tempParent = tabParent.transform.GetChild (5).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB1_SKILL_COST_TITLE);
		// Unlock gold is only shown for the player, and the value comes straight from the summed
		// bonus.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.CURRENT, BUFF_STATE.UNLOCK_GOLD).ToString("f1")).Append("%").Append(" ▶ ").Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.ALL, BUFF_STATE.UNLOCK_GOLD).ToString("f1")).Append("%").ToString();
		// The left side of the arrow on the line above uses CURRENT, which returns per. per stays
		// 0 for UNLOCK_GOLD, so it reads "0.0%", and ALL and ALL_EFF return the same stat.
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder("[FFAE00FF]").Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_AP_EFFECT_VALUE)).Append(" [FFFFFF]").Append(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.ALL_EFF, BUFF_STATE.UNLOCK_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB1_SKILL_COST_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		// Only getPlayerState has a relic case for UNLOCK_GOLD. The item row sums tapValueItem at
		// the UNLOCK_GOLD index over every hero slot.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.RELIC, BUFF_STATE.UNLOCK_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getPlayerState(currentIdx, ADD_KIND.HERO_ITEM, BUFF_STATE.UNLOCK_GOLD).ToString("f1")).Append("%").ToString();
	}

	/// <summary>
	/// Fills the player game play tab: the enemy HP reduction range, enemy gold, and three rebirth
	/// bonuses.
	/// </summary>
	public void setPlayerTab2(){
		// Fills tabParentPlayer2 from getGamePlayerInfo, which takes no entry index, so these
		// values are the same whichever hero was shown before.
		GameObject tempPop= MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "PanelHeroInfoNew");
		GameObject tabParent= tempPop.transform.FindChild ("tabParentPlayer2").gameObject;
		GameObject tempParent = tabParent.transform.GetChild (0).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB2_ENEMY_HP_TITLE);
		// The two HP values are printed as "low% ~ high%" whatever their order. For example,
		// normal 3.0 and boss 5.5 give "3.0% ~ 5.5%".
		StringBuilder hp = new StringBuilder().Append("[6EEEC3FF]");
		// The NORMAL and BOSS kinds fall outside the relic and item checks in getGamePlayerInfo.
		// Both sources are therefore summed for the total line.
		double hp1 = getGamePlayerInfo (ADD_KIND.NORMAL, BUFF_STATE.NORMAL_HP);
		double hp2 = getGamePlayerInfo (ADD_KIND.BOSS, BUFF_STATE.BOSS_HP);
		if (hp1 < hp2) {
			hp.Append(hp1.ToString ("f1")).Append ("% ~ ").Append(hp2.ToString ("f1")).Append("%");
		} else {
			hp.Append(hp2.ToString ("f1")).Append ("% ~ ").Append(hp1.ToString ("f1")).Append("%");
		}
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = hp.ToString();
		// This tab's HP and gold blocks have no total bonus line, so child 3 is emptied.
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new StringBuilder(string.Empty).ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB2_ENEMY_HP_EFFECT)).ToString();
		// In this block, children 5 and 6 are relabelled normal and boss. They hold the full
		// normal and boss totals, while children 7 and 8 hold the relic and item ranges.
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.NORMAL);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.BOSS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		// The NORMAL kind with NORMAL_HP returns the relic part (without its item share) plus the
		// hero item part, the same total that was used for the range above.
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.NORMAL, BUFF_STATE.NORMAL_HP).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.BOSS, BUFF_STATE.BOSS_HP).ToString("f1")).Append("%").ToString();
		hp = new StringBuilder();
		// The relic-only range, with the same lower-first order.
		hp1 = getGamePlayerInfo (ADD_KIND.RELIC, BUFF_STATE.NORMAL_HP);
		hp2 = getGamePlayerInfo (ADD_KIND.RELIC, BUFF_STATE.BOSS_HP);
		if (hp1 < hp2) {
			hp.Append(hp1.ToString ("f1")).Append ("% ~ ").Append(hp2.ToString ("f1")).Append("%");
		} else {
			hp.Append(hp2.ToString ("f1")).Append ("% ~ ").Append(hp1.ToString ("f1")).Append("%");
		}
		// The RELIC kind skips the hero item loop, so this range is relic options only. The
		// HERO_ITEM range below skips every relic term.
		tempParent.transform.GetChild (7).GetChild (0).GetComponent<UILabel> ().text = hp.ToString();
		hp = new StringBuilder();
		// The item-only range, with the same lower-first order.
		hp1 = getGamePlayerInfo (ADD_KIND.HERO_ITEM, BUFF_STATE.NORMAL_HP);
		hp2 = getGamePlayerInfo (ADD_KIND.HERO_ITEM, BUFF_STATE.BOSS_HP);
		if (hp1 < hp2) {
			hp.Append(hp1.ToString ("f1")).Append ("% ~ ").Append(hp2.ToString ("f1")).Append("%");
		} else {
			hp.Append(hp2.ToString ("f1")).Append ("% ~ ").Append(hp1.ToString ("f1")).Append("%");
		}
		tempParent.transform.GetChild (8).GetChild (0).GetComponent<UILabel> ().text = hp.ToString();

		tempParent = tabParent.transform.GetChild (1).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB2_GOLD_INCREASE_TITLE);
		// ALL runs every branch of the gold case. For example, with a relic gold option of 50
		// whose item share is 10, the relic row shows 0.4, the user skill row 0.1, and ALL
		// includes both, 0.5, plus the hero sums.
		tempParent.transform.GetChild (2).GetComponent<UILabel> ().text = new System.Text.StringBuilder().Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.ALL, BUFF_STATE.ENEMY_GOLD).ToString("f1")).Append("%").ToString();
		// No total bonus line for gold either, so child 3 is emptied.
		tempParent.transform.GetChild (3).GetComponent<UILabel> ().text = new System.Text.StringBuilder(string.Empty).ToString();
		tempParent.transform.GetChild (4).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB2_GOLD_INCREASE_EFFECT)).ToString();
		tempParent.transform.GetChild (5).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent.transform.GetChild (6).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent.transform.GetChild (7).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent.transform.GetChild (8).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_ETC);
		tempParent.transform.GetChild (5).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.RELIC, BUFF_STATE.ENEMY_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (6).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.HERO_ITEM, BUFF_STATE.ENEMY_GOLD).ToString("f1")).Append("%").ToString();
		tempParent.transform.GetChild (7).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.HERO_SKILL, BUFF_STATE.ENEMY_GOLD).ToString("f1")).Append("%").ToString();
		// USER_SKILL here is the item share of the relic enemy gold option, which the relic row
		// leaves out. The two rows together make up the full relic value.
		tempParent.transform.GetChild (8).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.USER_SKILL, BUFF_STATE.ENEMY_GOLD).ToString("f1")).Append("%").ToString();

		tempParent = tabParent.transform.GetChild (2).gameObject;
		tempParent.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB2_REBIRTH_REWARD_TITLE);
		// Each rebirth block is a sub-panel. Child 0 holds the total and children 1 to 3 hold the
		// relic, item and hero skill values.
		GameObject tempParent2 = tempParent.transform.GetChild (2).gameObject;
		// tempParent2 carries the sub-panel title on its own label, unlike the stat blocks, where
		// the title is child 1.
		tempParent2.GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB2_REBIRTH_REWARD_LV);
		tempParent2.transform.GetChild (0).GetComponent<UILabel> ().text = new System.Text.StringBuilder().Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.ALL, BUFF_STATE.REBIRTH_USER).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent2.transform.GetChild (1).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.RELIC, BUFF_STATE.REBIRTH_USER).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (2).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent2.transform.GetChild (2).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.HERO_ITEM, BUFF_STATE.REBIRTH_USER).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (3).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		// The rebirth states have no USER_SKILL case in getGamePlayerInfo, so ALL equals the sum
		// of the three rows shown: relic, item and hero skill.
		tempParent2.transform.GetChild (3).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.HERO_SKILL, BUFF_STATE.REBIRTH_USER).ToString("f1")).Append("%").ToString();

		// Stage rebirth sub-panel, child 3 of the rebirth block, with the same layout as the level
		// sub-panel.
		tempParent2 = tempParent.transform.GetChild (3).gameObject;
		tempParent2.GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB2_REBIRTH_REWARD_STAGE);
		tempParent2.transform.GetChild (0).GetComponent<UILabel> ().text = new System.Text.StringBuilder().Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.ALL, BUFF_STATE.REBIRTH_STAGE).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent2.transform.GetChild (1).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.RELIC, BUFF_STATE.REBIRTH_STAGE).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (2).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent2.transform.GetChild (2).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.HERO_ITEM, BUFF_STATE.REBIRTH_STAGE).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (3).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent2.transform.GetChild (3).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.HERO_SKILL, BUFF_STATE.REBIRTH_STAGE).ToString("f1")).Append("%").ToString();

		// Hero rebirth sub-panel, child 4 of the rebirth block, with the same layout.
		tempParent2 = tempParent.transform.GetChild (4).gameObject;
		tempParent2.GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB2_REBIRTH_REWARD_HEROES);
		tempParent2.transform.GetChild (0).GetComponent<UILabel> ().text = new System.Text.StringBuilder().Append("[6EEEC3FF]").Append(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.ALL, BUFF_STATE.REBIRTH_HERO).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_RELICS);
		tempParent2.transform.GetChild (1).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.RELIC, BUFF_STATE.REBIRTH_HERO).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (2).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_EQUIPMENTS);
		tempParent2.transform.GetChild (2).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.HERO_ITEM, BUFF_STATE.REBIRTH_HERO).ToString("f1")).Append("%").ToString();
		tempParent2.transform.GetChild (3).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.HEROES_TAB1_ITEMS_HEROES_SKILL);
		tempParent2.transform.GetChild (3).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder(MonoSingleton<heroInfo>.Instance.getGamePlayerInfo(ADD_KIND.HERO_SKILL, BUFF_STATE.REBIRTH_HERO).ToString("f1")).Append("%").ToString();
	}

	/// <summary>
	/// Fills the records tab. Label rows come from STATUS row 70 + (i - 1), so their order has to
	/// match the child order.
	/// </summary>
	public void setPlayerTab3(){
		// Fills tabParentPlayer3 only from user data and dataScr counters. It reads no bonuses and
		// no unit, so it also works under UIDEV.
		GameObject tempPop= MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getPopup(0, "PanelHeroInfoNew");
		GameObject tabParent= tempPop.transform.FindChild ("tabParentPlayer3").gameObject;

		// The seconds value becomes a TimeSpan. Hours, minutes and seconds are printed, with the
		// hour part left out at 0; whole days are counted into the hours.
		System.TimeSpan tempTime = System.TimeSpan.FromMilliseconds (MonoSingleton<dataScr>.Instance.startTimeRebirth * 1000);
		// i is both the child index and the label row offset. It is incremented after each pair so
		// that the next label reads the next STATUS row.
		int i = 1;
		GameObject tempParent = tabParent.transform.GetChild (0).gameObject;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// For example, 3725 s reads "1" + hour text + " 2" + minute text + " 5" + second text.
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder().Append((int)tempTime.TotalHours == 0 ? string.Empty : ((int)tempTime.TotalHours).ToString()).Append((int)tempTime.TotalHours == 0 ? string.Empty : MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_HOUR)).Append(" ").Append(tempTime.Minutes).Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_MIN)).Append(" ").Append(tempTime.Seconds).Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
		// FromMilliseconds takes the seconds × 1000. Minutes and Seconds are the 0 to 59 parts,
		// and TotalHours is truncated by the int cast.
		i++;

		// The same format applied to the overall play time.
		tempTime = System.TimeSpan.FromMilliseconds (MonoSingleton<dataScr>.Instance.startTime * 1000);
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// Below one hour the string starts with the space before the minutes. For example, 125 s
		// gives " 2" + minute text + " 5" + second text.
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = new System.Text.StringBuilder().Append((int)tempTime.TotalHours == 0 ? string.Empty : ((int)tempTime.TotalHours).ToString()).Append((int)tempTime.TotalHours == 0 ? string.Empty : MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_HOUR)).Append(" ").Append(tempTime.Minutes).Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_MIN)).Append(" ").Append(tempTime.Seconds).Append(MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC)).ToString();
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// TROPHY_LIST values are turned into 1-based user rows by the + 1. The VALUE3 column of
		// that row is printed with "n0", which means group separators and no decimals.
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.STAGE + 1).ToString("n0");
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.MONSTER_KILL + 1).ToString("n0");
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.BOSS_SKILL + 1).ToString("n0");
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// This record row always shows 0.
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = 0.ToString("n0");
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// Gold goes through GetTextUnit, the same unit formatting used for attack values, instead
		// of "n0".
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = Constant.Constant.GetTextUnit(MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.GOLD + 1));
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// Prestige is a single user row and is read at index 1.
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.PRESTIGE, USER_COLUMN.VALUE, 1).ToString("n0");
		// At this point i is 9, after eight rows.
		i++;		

		int equipSequence = 0;
		double equipStat = 0;
		// Counts relics whose ACTIVE value is 2 and sums the VALUE column over every relic row,
		// active or not.
		for (int j = 0; j < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; j++) {
			// Here the relic ACTIVE flag is compared as the number 2 through getUserDataDouble.
			// clickInfo compares the hero flag as the string "2".
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.RELICS, USER_COLUMN.ACTIVE, j+1) == 2) {
				equipSequence++;
			}
			equipStat = equipStat + MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.RELICS, USER_COLUMN.VALUE, j+1);
		}

		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// Ninth row: the count of relics flagged active.
		tempParent.transform.GetChild (i).GetChild (0).GetComponent<UILabel> ().text = equipSequence.ToString ("n0");
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// Tenth row: the VALUE sum over all relic rows, printed with "n0".
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = equipStat.ToString("n0");
		i++;

		// Both accumulators are reset so that the equipment loop does not add onto the relic
		// totals.
		equipSequence = 0;
		equipStat = 0;
		// The same count and sum for hero equipment rows.
		for (int j = 0; j < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.EQUIPMENT).Rows.Count; j++) {
			// Same test over the EQUIPMENT table size, reading HERO_EQUIP user rows 1 to n.
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, j+1) == 2) {
				equipSequence++;
			}
			equipStat = equipStat + MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, j+1);
		}

		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// Eleventh and twelfth rows: the active equipment count, then the equipment VALUE sum.
		tempParent.transform.GetChild (i).GetChild (0).GetComponent<UILabel> ().text = equipSequence.ToString ("n0");
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = equipStat.ToString("n0");
		i++;

		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// Rows 13 and 14: rebirth points earned and rebirth points used, both formatted with
		// GetTextUnit.
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = Constant.Constant.GetTextUnit (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.TOTAL_REBIRTH_POINT, USER_COLUMN.VALUE, 1));
		i++;
		tempParent.transform.GetChild (i).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (i).GetChild(0).GetComponent<UILabel> ().text = Constant.Constant.GetTextUnit (MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.TOTAL_REBIRTH_POINT_USE, USER_COLUMN.VALUE, 1));
		i++;

		// Rows 15 to 18 use fixed child indices, while i keeps driving the text rows. Here i is
		// 15, so the label row is 84. Children 15.1 and 15.2 then use i 16 and 17, so child 16
		// reads row 87.
		tempParent.transform.GetChild (15).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (15).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.TOTAL_TOPAZ, USER_COLUMN.VALUE, 1).ToString("n0");
		i++;
		tempParent.transform.GetChild (15).GetChild(1).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		// Children 1 and 2 of child 15 are nested labels, each with its own value on child 0,
		// holding the free and bought topaz totals.
		tempParent.transform.GetChild (15).GetChild(1).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.TOTAL_TOPAZ_FREE, USER_COLUMN.VALUE, 1).ToString("n0");
		i++;
		tempParent.transform.GetChild (15).GetChild(2).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (15).GetChild(2).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.TOTAL_TOPAZ_BUY, USER_COLUMN.VALUE, 1).ToString("n0");
		i++;

		tempParent.transform.GetChild (16).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (16).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.TOTAL_TOPAZ_USE, USER_COLUMN.VALUE, 1).ToString("n0");
		i++;

		// Child 17 takes label offset 18 and child 18 offset 19, so the STATUS rows run on without
		// gaps from the first record.
		tempParent.transform.GetChild (17).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (17).GetChild(0).GetComponent<UILabel> ().text = Constant.Constant.GetTextUnit(MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.TAP_COUNT + 1));
		i++;

		tempParent.transform.GetChild (18).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getLanguageGameData (DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.PLAYER_TAB3_GOLD_CONTENTS_1+(i-1));
		tempParent.transform.GetChild (18).GetChild(0).GetComponent<UILabel> ().text = MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.TOTAL_ADS_VIEW, USER_COLUMN.VALUE, 1).ToString("n0");
		i++;

	}
	/// <summary>
	/// Hero level part by source. CURRENT returns the owned level. MAX gives only the cap, and ALL
	/// adds the cap to the bonuses. ALL_EFF sums the bonuses only. idx must be 1 or more, since
	/// buff slot idx - 1 is read.
	/// </summary>
	public double getHeroLevel(int idx, ADD_KIND kind){
		// rase is read from buff slot idx - 1 before any kind is checked, even for CURRENT, which
		// does not use it. So idx needs to be 1 or more for every kind.
		int rase = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(idx - 1).race;
		double level = 0;

		if(kind == ADD_KIND.CURRENT){
			// CURRENT returns the owned level from the HERO user row and skips every bonus below.
			level += MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, idx);
			return level;
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.MAX){
			// When VALUE2 is anything other than "0", the cap comes from column 37 instead of
			// column 14.
			if(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, idx) != "0")
				level += MonoSingleton<dataScr>.Instance.getGameDataDouble (DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_MAX_LV, idx);
			else
				level += MonoSingleton<dataScr>.Instance.getGameDataDouble (DATA_TABLE.HEROES, (int)HEROES_COLUMN.NORMAL_MAX_LEVEL, idx);
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_ITEM){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				if(rase == 1)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).humanValueItem[(int)BUFF_STATE.MAX_LV];
				else if(rase == 2)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).noachiaValueItem[(int)BUFF_STATE.MAX_LV];
				else if(rase == 3)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).amaneValueItem[(int)BUFF_STATE.MAX_LV];
			}
			// The item bonus to level comes from BasicCalculator. The race loop above does not
			// feed into it.
			level += MonoSingleton<BasicCalculator>.Instance.GetHeroAddBasicLvValue(idx - 1);
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_SKILL){
			double heroPer = 0;
			// Race 1, 2 or 3 picks the human, noachia or amane skill array of every hero slot at
			// MAX_LV. Any other race adds nothing from this loop.
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				if(rase == 1)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).humanValueSkill[(int)BUFF_STATE.MAX_LV];
				else if(rase == 2)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).noachiaValueSkill[(int)BUFF_STATE.MAX_LV];
				else if(rase == 3)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).amaneValueSkill[(int)BUFF_STATE.MAX_LV];
			}
			// The hero's own skill buff at MAX_LV is added once, on top of the race-wide sum.
			heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(idx - 1).buffValuesSkill[(int)BUFF_STATE.MAX_LV];
			// Skill values are in hundredths of a level. For example, a sum of 250 adds 2.5
			// levels.
			level += (heroPer * 0.01);
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.RELIC){
			// The relic level bonus takes no index, so every hero gets the same relic part.
			level += MonoSingleton<BasicCalculator>.Instance.GetHeroAddMaxLvValue();
		}
		// For example, ALL with a cap of 100, an item part of 5, a skill sum of 250 and a relic
		// part of 3 gives 100 + 5 + 2.5 + 3 = 110.5. ALL_EFF gives the same without the 100.
		return level;
	}

	/// <summary>
	/// Hero attack part by source. CURRENT returns power0 and ALL returns the live _nowAttackPower.
	/// The other kinds return percent sums ×0.01. Under UIDEV it returns 0 before the troop list is
	/// touched.
	/// </summary>
	public double getHeroAttack(int idx, ADD_KIND kind){
		if (MonoSingleton<mainManager>.Instance.test == TEST.UIDEV) {
			return 0;
		}
		// The unit is the first member of troop 0 at idx - 1, the same lookup setHeroInfo uses for
		// DPS. That is why the UIDEV check above has to come first.
		UnitAttribute nowHero = MonoSingleton<UnitManager>.Instance._troopList [0] [idx - 1]._unit [0]._attribute;
		int rase = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(idx - 1).race;
		double attack = 0;

		if(kind == ADD_KIND.CURRENT){
			// CURRENT is the unit's power0, a plain attack number rather than a percent.
			attack += nowHero.power0;
			return attack;
		}
		if(kind == ADD_KIND.ALL){
			// ALL returns the unit's _nowAttackPower as it is and adds none of the percent parts
			// below, so the two sides of the arrow in the tab are both raw attack values.
			attack += nowHero._nowAttackPower;
			return attack;
		}

		// 장비 강화
		if(kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_ITEM){
			double heroPer = 0;
			// Race 1, 2 and 3 select which per-race array of every hero is summed. Any other race
			// adds nothing from this loop.
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				if(rase == 1)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).humanValueItem[(int)BUFF_STATE.ATK];
				else if(rase == 2)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).noachiaValueItem[(int)BUFF_STATE.ATK];
				else if(rase == 3)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).amaneValueItem[(int)BUFF_STATE.ATK];
			}
			// The hero's own item buff at ATK is added once, on top of the race-wide sum.
			heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(idx - 1).buffValuesItem[(int)BUFF_STATE.ATK];
			// For example, a summed 150 adds 1.5 to the percent total.
			attack += heroPer * 0.01;

		}
		// 액티브 스킬
		if(kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_SKILL){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				if(rase == 1)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).humanValueSkill[(int)BUFF_STATE.ATK];
				else if(rase == 2)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).noachiaValueSkill[(int)BUFF_STATE.ATK];
				else if(rase == 3)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).amaneValueSkill[(int)BUFF_STATE.ATK];
			}
			heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(idx - 1).buffValuesSkill[(int)BUFF_STATE.ATK];
			attack += heroPer * 0.01;
		}

		// 성물 적용시 계산
		if(kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.RELIC){
			// The relic part excludes the item portion of the relic attack option. That portion is
			// counted under USER_SKILL instead, so ALL_EFF does not count it twice.
			double itemPer = MonoSingleton<dataScr>.Instance.relicOption._AttackItem[nowHero._race+1] + MonoSingleton<dataScr>.Instance.relicOption._AttackItem[1];
			// itemPer is indexed by the unit's _race + 1, while _Attack is indexed by the buff
			// slot's race + 1. For example, _Attack 30 and 10 with an itemPer of 5 give (40 - 5) ×
			// 0.01 = 0.35.
			attack += (MonoSingleton<dataScr>.Instance.relicOption._Attack[rase+1] + MonoSingleton<dataScr>.Instance.relicOption._Attack[1] - itemPer)* 0.01;
		}

		// 스킬 적용시 계산
		if(kind == ADD_KIND.USER_SKILL || kind == ADD_KIND.ALL_EFF){
			if(nowHero._isAttackBuff){
				// The buff is added as-is, without the ×0.01 scale used for the other sources.
				attack += nowHero._attackBuff;
			}
			// The item share of the relic attack option is added back here, so in ALL_EFF the
			// relic part plus this part count the whole relic option once.
			attack +=  (MonoSingleton<dataScr>.Instance.relicOption._AttackItem[nowHero._race+1] + MonoSingleton<dataScr>.Instance.relicOption._AttackItem[1]) * 0.01;
		}
		// ALL_EFF runs the item, skill, relic and user skill branches. Each single kind runs only
		// its own branch.
		return attack;
	}

	/// <summary>
	/// Hero stat part by source. per is the base value from the unit. stat is the summed bonus in
	/// percent units after the ×0.01 scaling. An explicit hero skips the troop lookup.
	/// </summary>
	public double getHeroState(int idx, ADD_KIND kind, BUFF_STATE state, UnitAttribute hero=null){
		if (MonoSingleton<mainManager>.Instance.test == TEST.UIDEV) {
			return 0;
		}
		if (hero == null) {
			// When a UnitAttribute is passed in, the troop lookup is skipped. rase still comes
			// from buff slot idx - 1, so idx has to match that unit.
			hero = MonoSingleton<UnitManager>.Instance._troopList [0] [idx - 1]._unit [0]._attribute;
		}

		int rase = MonoSingleton<UserDataManager>.Instance.GetHeroBuff(idx - 1).race;
		double stat = 0;
		double per = 0;

		// per is the unit's base for the state. LEVELUP_GOLD and any state not listed keep per at
		// 0, so their scaled results are 0.
		if (state == BUFF_STATE.LEVELUP_GOLD) {
			per = per;
		} else if (state == BUFF_STATE.CRI_RATE) {
			per += hero._criticalRate;
		} else if (state == BUFF_STATE.CRI) {
			per += hero._criticalPower;
		} else if (state == BUFF_STATE.ATTACK_DELAY) {
			per += hero._attackRate;
		} else if (state == BUFF_STATE.HP) {
			per += hero._initHp;
		}

		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_ITEM){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				if(rase == 1)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).humanValueItem[(int)state];
				else if(rase == 2)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).noachiaValueItem[(int)state];
				else if(rase == 3)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).amaneValueItem[(int)state];
			}
			heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(idx - 1).buffValuesItem[(int)state];
			// Item bonuses to attack delay count at one tenth. For example, a sum of 50 adds 0.05.
			if (state == BUFF_STATE.ATTACK_DELAY) {
				stat += heroPer * 0.01 * 0.1;
			} else {
				stat += heroPer * 0.01;
			}
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_SKILL){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				if(rase == 1)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).humanValueSkill[(int)state];
				else if(rase == 2)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).noachiaValueSkill[(int)state];
				else if(rase == 3)
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).amaneValueSkill[(int)state];
			}
			heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(idx - 1).buffValuesSkill[(int)state];
			// Skill bonuses get no extra tenth for attack delay, unlike the item bonuses above.
			stat += heroPer * 0.01;
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.RELIC){
			if(state == BUFF_STATE.LEVELUP_GOLD){
				// Relic arrays are indexed race + 1 plus slot 1. For example, race 2 reads [3] +
				// [1].
				stat += (MonoSingleton<dataScr>.Instance.relicOption._LvGold[rase+1] + MonoSingleton<dataScr>.Instance.relicOption._LvGold[1]) * 0.01;
			}else if(state == BUFF_STATE.CRI_RATE){
				stat += (MonoSingleton<dataScr>.Instance.relicOption._Crirate[rase+1] + MonoSingleton<dataScr>.Instance.relicOption._Crirate[1]) * 0.01;
			}else if(state == BUFF_STATE.CRI){
				stat += (MonoSingleton<dataScr>.Instance.relicOption._Cri[rase+1] + MonoSingleton<dataScr>.Instance.relicOption._Cri[1]) * 0.01;
			}else if(state == BUFF_STATE.ATTACK_DELAY){
				stat += (MonoSingleton<dataScr>.Instance.relicOption._AttackDelay[rase+1] + MonoSingleton<dataScr>.Instance.relicOption._AttackDelay[1]) * 0.01;
			}else if(state == BUFF_STATE.HP){
				// Only these five states have relic options for heroes. Any other state gets no
				// relic part.
				stat += (MonoSingleton<dataScr>.Instance.relicOption._Hp[rase+1] + MonoSingleton<dataScr>.Instance.relicOption._Hp[1]) * 0.01;
			}
		}

		// This is the delay removed by the bonus. For example, per 2.0 and stat 25 give 2 - 2/1.25
		// = 0.4, so ALL shows 1.6.
		double before = per - (per / (1 + stat * 0.01));

		// For CURRENT the crit power is scaled ×100 to read as a percentage.
		if(kind == ADD_KIND.CURRENT && state != BUFF_STATE.CRI){
			// CURRENT returns the base only. The stat sums above are computed but not used.
			return per;
		}else if(kind == ADD_KIND.CURRENT && state == BUFF_STATE.CRI){
			return per * 100;
		}

		if(kind == ADD_KIND.ALL){
			if(state == BUFF_STATE.LEVELUP_GOLD){
				// Gold has no base to scale, so ALL returns the bonus sum itself.
				return stat;
			}else if(state == BUFF_STATE.CRI){
				// For example, per 1.5 and stat 20 give (1.5 + 0.3) × 100 = 180.
				return (per + (per * (stat * 0.01))) * 100;
			}else if(state == BUFF_STATE.ATTACK_DELAY){
				return per - before ;
			}else{
				// For example, an HP base of 1000 with a stat of 5 gives 1000 + 50 = 1050.
				return per + (per * (stat * 0.01));
			}
		}else{
			// The other kinds return only the added part, not the base.
			if(state == BUFF_STATE.LEVELUP_GOLD){
				return stat;
			}else if(state == BUFF_STATE.CRI){
				return (per * (stat * 0.01)) * 100;
			}else if(state == BUFF_STATE.ATTACK_DELAY){
				// For ATTACK_DELAY, per - before in the ALL branch and before here always add up
				// to per.
				return before;
			}else{
				// For example, a crit rate base of 10 with a stat of 20 gives 2, the added part
				// only.
				return per * (stat * 0.01);
			}
		}
	}

	/// <summary>
	/// Player level part, built like getHeroLevel. The cap is in PLAYER column 30 and the bonuses
	/// come from tap skill slot 14. idx is not read.
	/// </summary>
	public double getPlayerLevel(int idx, ADD_KIND kind){
		int rase = (int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.RACE_NO, 1);
		double level = 0;

		if(kind == ADD_KIND.CURRENT){
			// The player level comes from the LV user row 1, not from a HERO row, so idx plays no
			// part.
			level += MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.LV, USER_COLUMN.VALUE, 1);
			return level;
		}

		if(kind == ADD_KIND.ALL || kind == ADD_KIND.MAX){
			// The player cap is a single PLAYER table value, with no second cap column such as
			// heroes have.
			level += MonoSingleton<dataScr>.Instance.getGameDataDouble (DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.MAX_LEVEL, 1);
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_SKILL){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				// Player level bonuses sum tapValueSkill at MAX_LV over every hero slot, with no
				// race filter.
				heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValueSkill[(int)BUFF_STATE.MAX_LV];
			}
			level += (heroPer * 0.01);
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.RELIC){
			// The relic part comes from BasicCalculator with no index, because there is one
			// player.
			level += MonoSingleton<BasicCalculator>.Instance.GetPlayerAddMaxLvValue();
		}
		return level;
	}

	public double getPlayerAttack(int idx, ADD_KIND kind){
		if (MonoSingleton<mainManager>.Instance.test == TEST.UIDEV) {
			return 0;
		}
		// The player unit is expected to be a UserCharacter. The as-cast yields null for any other
		// type.
		UserCharacter nowHero = MonoSingleton<UnitManager>.Instance.playerUnit._unit[0] as UserCharacter;
		int rase = (int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.RACE_NO, 1);
		double attack = 0;

		if(kind == ADD_KIND.CURRENT){
			// nowHero is the result of the as-cast above. CURRENT returns power0 of the player
			// unit.
			attack += nowHero.power0;
			return attack;
		}
		if(kind == ADD_KIND.ALL){
			double buffValue = 0;
			if (nowHero._isSkill3) {
				// The increase counts only while skill 3 is active. Otherwise buffValue stays 0
				// and ALL is _tapDamage alone.
				buffValue += nowHero._tapDamageIncrease;
			}
			// In ALL, the tapDamageIncrease percent of power0 is added while skill 3 is on. For
			// example, power0 500 with an increase of 10 adds 50.
			attack += nowHero._tapDamage + (buffValue * (nowHero.power0 * 0.01));
			return attack;
		}

		// 장비 강화
		if(kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_ITEM){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				// tapValueItem at ATK is summed over every hero slot, so each hero's items can add
				// to the player's attack.
				heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValueItem[(int)BUFF_STATE.ATK];
			}
			attack += heroPer * 0.01;
		}
		// 액티브 스킬
		if(kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_SKILL){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValueSkill[(int)BUFF_STATE.ATK];
			}
			// For example, a tap skill sum of 300 adds 3 to the percent total.
			attack += heroPer * 0.01;
		}

		// 성물 적용시 계산
		if(kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.RELIC){
			// The player relic options use slot 0. The item portion is moved to USER_SKILL, the
			// same way as for heroes.
			double itemPer = MonoSingleton<dataScr>.Instance.relicOption._AttackItem[0];
			attack += (MonoSingleton<dataScr>.Instance.relicOption._Attack[0] - itemPer) * 0.01;
		}

		// 스킬 적용시 계산
		if(kind == ADD_KIND.USER_SKILL || kind == ADD_KIND.ALL_EFF){
			if(nowHero._isSkill3){
				// The increase is added as it is, without the × 0.01, the same way getHeroAttack
				// adds _attackBuff.
				attack += nowHero._tapDamageIncrease;
			}
			// Adds back the item share that the relic branch subtracted, so ALL_EFF counts relic
			// slot 0 once.
			attack +=  MonoSingleton<dataScr>.Instance.relicOption._AttackItem[0] * 0.01;
		}
		return attack;
	}

	/// <summary>
	/// Player stat part. The base per is set only for crit rate and crit damage. Every other state
	/// has base 0, so its scaled results are 0 apart from the gold states, which return stat
	/// directly.
	/// </summary>
	public double getPlayerState(int idx, ADD_KIND kind, BUFF_STATE state, UserCharacter player = null){
		if (MonoSingleton<mainManager>.Instance.test == TEST.UIDEV) {
			return 0;
		}
		if (player == null) {
			// With a non-UserCharacter player unit the cast gives null, and the base reads below
			// then fail.
			player = MonoSingleton<UnitManager>.Instance.playerUnit._unit [0] as UserCharacter;
		}

		int rase = (int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.RACE_NO, 1);
		double stat = 0;
		double per = 0;
		if (state == BUFF_STATE.LEVELUP_GOLD) {
			per = per;
		} else if (state == BUFF_STATE.CRI_RATE) {
			// _tempCriChance is the base chance. _tempCriDamage below is the base damage
			// multiplier, which is shown × 100.
			per += player._tempCriChance;
		} else if (state == BUFF_STATE.CRI) {
			per += player._tempCriDamage;
		} else if (state == BUFF_STATE.ATTACK_DELAY) {
			per = per;
		} else if (state == BUFF_STATE.HP) {
			per = per;
		} else if (state == BUFF_STATE.NORMAL_HP) {
			per = per;
		} else if (state == BUFF_STATE.BOSS_HP) {
			per = per;
		}

		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_ITEM){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				// The state's enum value indexes the tap arrays, so every BUFF_STATE passed in
				// needs a slot in tapValueItem and tapValueSkill.
				heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValueItem[(int)state];
			}
			stat += heroPer * 0.01;
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.HERO_SKILL){
			double heroPer = 0;
			for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++){
				heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValueSkill[(int)state];
			}
			stat += heroPer * 0.01;
		}
		if(kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF || kind == ADD_KIND.RELIC){
			if(state == BUFF_STATE.LEVELUP_GOLD){
				// Player relic options use slot 0 only and have no race slot, unlike the race + 1
				// and 1 pair used for heroes.
				stat += MonoSingleton<dataScr>.Instance.relicOption._LvGold[0] * 0.01;
			}else if(state == BUFF_STATE.CRI_RATE){
				stat += MonoSingleton<dataScr>.Instance.relicOption._Crirate[0] * 0.01;
			}else if(state == BUFF_STATE.CRI){
				stat += MonoSingleton<dataScr>.Instance.relicOption._Cri[0] * 0.01;
			}else if(state == BUFF_STATE.ATTACK_DELAY){
				stat += MonoSingleton<dataScr>.Instance.relicOption._AttackDelay[0] * 0.01;
			}else if(state == BUFF_STATE.HP){
				stat += MonoSingleton<dataScr>.Instance.relicOption._Hp[0] * 0.01;
			}else if(state == BUFF_STATE.UNLOCK_GOLD){
				// UNLOCK_GOLD has a relic case only in this method. getHeroState has none.
				stat += MonoSingleton<dataScr>.Instance.relicOption._UnlockGold[0] * 0.01;
			}
		}
			
		if(kind == ADD_KIND.USER_SKILL || kind == ADD_KIND.ALL || kind == ADD_KIND.ALL_EFF){
			if(state == BUFF_STATE.CRI_RATE && player._isSkill4){
				// While skill 4 is active, taps add skill4Per whole points to the chance, which is
				// skill4Per * 100 / per percent of the base rate.
				stat += player.skill4Per * 100 / per;
			}
		}


		if(kind == ADD_KIND.CURRENT && state != BUFF_STATE.CRI){
			return per;
		}else if(kind == ADD_KIND.CURRENT && state == BUFF_STATE.CRI){
			return per * 100;
		}

		if(kind == ADD_KIND.ALL){
			if(state == BUFF_STATE.LEVELUP_GOLD || state == BUFF_STATE.UNLOCK_GOLD){
				return stat;
			}else if(state == BUFF_STATE.CRI){
				// For example, a base damage of 2 with a stat of 50 gives (2 + 1) × 100 = 300.
				return (per + (per * (stat * 0.01))) * 100;
			}else if(state == BUFF_STATE.ATTACK_DELAY){
				// The player's attack delay takes one tenth of the bonus percent off per in a
				// linear way, not through the division used for heroes. per is 0 for this state,
				// so the result is 0.
				return per - (per * (stat * 0.01) * 0.1) ;
			}else{
				return per + (per * (stat * 0.01));
			}
		}else{
			if(state == BUFF_STATE.LEVELUP_GOLD || state == BUFF_STATE.UNLOCK_GOLD){
				// Both gold states return the bonus alone for every kind except CURRENT.
				return stat;
			}else if(state == BUFF_STATE.CRI){
				return (per * (stat * 0.01)) * 100;
			}else if(state == BUFF_STATE.ATTACK_DELAY){
				return (per * (stat * 0.01)) * 0.1;
			}else{
				return per * (stat * 0.01);
			}
		}
	}

	/// <summary>
	/// Game-wide player bonuses in percent. The NORMAL and BOSS kinds match none of the kind tests
	/// in the rebirth and gold cases.
	/// </summary>
	public double getGamePlayerInfo(ADD_KIND kind, BUFF_STATE state){
		// point collects percent values. Every option is scaled by 0.01 as it is added.
		double point = 0;
		// The HP states share one case, and the rebirth states share another. Any state not listed
		// returns 0.
		switch (state) {
		case BUFF_STATE.BOSS_HP:
		case BUFF_STATE.NORMAL_HP:
			// The relic part is skipped only for HERO_ITEM. The item part below is skipped only
			// for RELIC. Every other kind gets both.
			if (kind != ADD_KIND.HERO_ITEM) {
				// The item share of the all-enemy HP option is subtracted from the relic value and
				// is not added back anywhere in this method.
				double item = MonoSingleton<dataScr>.Instance.relicOption._AllEnemyHpItem [0];
				// The shared relic HP option, excluding its item portion, is counted for both HP
				// states. The state-specific option is then added on top.
				point += (MonoSingleton<dataScr>.Instance.relicOption._AllEnemyHp [0] - item) * 0.01;
				if (state == BUFF_STATE.BOSS_HP) {
					point += MonoSingleton<dataScr>.Instance.relicOption._BossEnemyHp [0] * 0.01;
				}
				if (state == BUFF_STATE.NORMAL_HP) {
					point += MonoSingleton<dataScr>.Instance.relicOption._NormalEnemyHp [0] * 0.01;
				}
			}
			if (kind != ADD_KIND.RELIC) {
				double heroPer = 0;
				for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable (DATA_TABLE.HEROES).Rows.Count; i++) {
					// Slot 22 is counted for both states. Slot 20 is added only for boss HP and
					// slot 21 only for normal HP.
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff (i).tapValueItem [(int)BUFF_STATE.ALL_ENEMY_HP];
					if (state == BUFF_STATE.BOSS_HP) {
						heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff (i).tapValueItem [(int)BUFF_STATE.BOSS_HP];
					}
					if (state == BUFF_STATE.NORMAL_HP) {
						heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff (i).tapValueItem [(int)BUFF_STATE.NORMAL_HP];
					}
				}
				// For example, tap item sums of 100 at ALL_ENEMY_HP and 50 at BOSS_HP give 1.5 for
				// BOSS_HP.
				point += heroPer * 0.01;
			}

			break;
		case BUFF_STATE.ENEMY_GOLD:
			// ALL runs every branch of this case, so it is the full relic gold value, including
			// its item share, plus the hero item and skill sums.
			if (kind == ADD_KIND.RELIC || kind == ADD_KIND.ALL) {
				double item = MonoSingleton<dataScr>.Instance.relicOption._EnemyGoldItem [0];
				// For example, _EnemyGold 50 with an item share of 10 adds 0.4 here. The remaining
				// 0.1 comes from the USER_SKILL branch.
				point += (MonoSingleton<dataScr>.Instance.relicOption._EnemyGold [0] - item) * 0.01;
			}
			if (kind == ADD_KIND.HERO_ITEM || kind == ADD_KIND.ALL) {
				double heroPer = 0;
				for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable (DATA_TABLE.HEROES).Rows.Count; i++) {
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff (i).tapValueItem [(int)BUFF_STATE.ENEMY_GOLD];
				}
				point += heroPer * 0.01;
			}
			if (kind == ADD_KIND.HERO_SKILL || kind == ADD_KIND.ALL) {
				double heroPer = 0;
				for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable (DATA_TABLE.HEROES).Rows.Count; i++) {
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff (i).tapValueSkill [(int)BUFF_STATE.ENEMY_GOLD];
				}
				point += heroPer * 0.01;
			}
			if (kind == ADD_KIND.USER_SKILL || kind == ADD_KIND.ALL) {
				// The item portion of the enemy gold relic option is counted here. The relic
				// branch above excludes it.
				point += MonoSingleton<dataScr>.Instance.relicOption._EnemyGoldItem [0] * 0.01;
			}
			
			break;
		case BUFF_STATE.REBIRTH_STAGE:
		case BUFF_STATE.REBIRTH_USER:
		case BUFF_STATE.REBIRTH_HERO:
			// Each rebirth state reads its own relic array at slot 0. Only RELIC and ALL take this
			// branch.
			if (kind == ADD_KIND.RELIC || kind == ADD_KIND.ALL) {
				if (state == BUFF_STATE.REBIRTH_USER) {
					point += MonoSingleton<dataScr>.Instance.relicOption._RebirthUser [0] * 0.01;
				}else if (state == BUFF_STATE.REBIRTH_STAGE) {
					point += MonoSingleton<dataScr>.Instance.relicOption._RebirthStage [0] * 0.01;
				}else if (state == BUFF_STATE.REBIRTH_HERO) {
					point += MonoSingleton<dataScr>.Instance.relicOption._RebirthHero [0] * 0.01;
				}
			}
			if (kind == ADD_KIND.HERO_ITEM || kind == ADD_KIND.ALL) {
				double heroPer = 0;
				for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable (DATA_TABLE.HEROES).Rows.Count; i++) {
					// The rebirth states index the tap arrays by their own enum value.
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff (i).tapValueItem [(int)state];
				}
				point += heroPer * 0.01;
			}
			if (kind == ADD_KIND.HERO_SKILL || kind == ADD_KIND.ALL) {
				double heroPer = 0;
				for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable (DATA_TABLE.HEROES).Rows.Count; i++) {
					heroPer += MonoSingleton<UserDataManager>.Instance.GetHeroBuff (i).tapValueSkill [(int)state];
				}
				// Rebirth has no USER_SKILL branch, so USER_SKILL, NORMAL and BOSS return 0 for
				// these states.
				point += heroPer * 0.01;
			}
			break;
		// Any state without a case, including the hero stat states, returns 0.
		default:
			break;
		}
		return point;
	}
}
