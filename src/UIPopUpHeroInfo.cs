/*
 * Fills a hero detail popup and handles ClickTrancsButton, which spends gold and rewrites that
 * hero's saved data. Awake caches every label and sprite through SetChild, which walks a fixed
 * child hierarchy by name and index. SetHeroInfo then copies prepared strings into those
 * references, or, when given null, fills only the basic labels from the player's own data. For a
 * hero, SetHeroInfo stores the hero's id and level, and CheckSkill uses that level to set the
 * state of each of the eight passive skill slots. ClickTrancsButton depends on the id kept from
 * the last non-null SetHeroInfo call, and it ends by closing the popup with the same scale tween
 * as Close.
 */
using UnityEngine;

public class UIPopUpHeroInfo : MonoSingleton<UIPopUpHeroInfo> {

	/// <summary>
	/// Holds the cached UI references. SetHeroInfo rebuilds it through SetChild if it is still
	/// null, so it works even if it runs before Awake.
	/// </summary>
	public HeroPopUpChilds _childs;
	/// <summary>
	/// Set only from strHeroInfo._idseq in the non-null branch of SetHeroInfo. ClickTrancsButton
	/// uses it as-is for data rows and rim colour, and minus one as the troop and unit-power index,
	/// so id 3 reaches troop index 2.
	/// </summary>
	private int idSeq;
	/// <summary>
	/// Level of the last hero shown. CheckSkill compares it against the passive-skill thresholds. A
	/// null SetHeroInfo call leaves it unchanged.
	/// </summary>
	private double _lv;

	private UIButton _transButton;
	private double transCost;

	/// <summary>
	/// SetChild must run first so the references exist before SetHeroInfo is called. Passing true
	/// to GetComponentsInChildren also reaches labels on inactive objects, so hidden tabs get the
	/// outline too.
	/// </summary>
	void Awake() {
		SetChild();
		UILabel[] _allLabels = transform.GetComponentsInChildren<UILabel>(true);
		for (int i = 0; i < _allLabels.Length; ++i) {
			_allLabels[i].effectStyle = UILabel.Effect.Outline;
		}
	}

	public void Close() {
		// iTween sends the oncomplete message by name to this gameObject when the 0.2 second
		// shrink ends, so renaming deactivate would leave the popup shrunk to zero but still
		// active.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.2f,

		                                       "oncomplete", "deactivate"

		               )

		               );
		
	}

	/// <summary>
	/// Called by the string name in Close's tween hash, so it must keep this exact name and stay
	/// public.
	/// </summary>
	public void deactivate() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The gold cost comes from the TRANS_COST column of the HEROES row idSeq. Both saved values
	/// for that row are written before updateUnitPower runs, so the power recalculation reads the
	/// new data.
	/// </summary>
	public void ClickTrancsButton() {
		MonoSingleton<UserDataManager>.Instance.useGold(MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_COST, idSeq));

		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, "1", idSeq); // 해당 히어로 등급 올리기

		// The value is written as the string "1001" into the hero's VALUE column of the user data.
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE, "1001", idSeq);
		MonoSingleton<UserDataManager>.Instance.updateUnitPower(idSeq - 1);

		// GetTroop is called again for each step. Both the troop entry and its inner troop object
		// are null-checked before the renderer is reached.
		if (MonoSingleton<UnitManager>.Instance.GetTroop(true, idSeq - 1) != null) {
			if (MonoSingleton<UnitManager>.Instance.GetTroop(true, idSeq - 1).GetTroop() != null) {
				// Renderer.material returns this renderer's own material instance, so the rim
				// power and colour change only this troop's model. The colour is looked up with
				// idSeq, not idSeq - 1.
				MonoSingleton<UnitManager>.Instance.GetTroop(true, idSeq - 1).GetTroop().gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_RimPower", 6);
				MonoSingleton<UnitManager>.Instance.GetTroop(true, idSeq - 1).GetTroop().gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_RimColor", MonoSingleton<BasicCalculator>.Instance.GetHeroRimColor(idSeq));
			}
		}


		// The rows are rebuilt from the saved levels, so the hero's row shows the new level.
		MonoSingleton<UserDataManager>.Instance.heroInit = false;
		// heroInit is cleared just before the bottom menu is reopened with argument 1, and Close
		// runs last so the tween starts after the data and menu updates.
		MonoSingleton<UserDataManager>.Instance.ClickBottomMenu(1);
		Close();
	}

	/// <summary>
	/// With a null strHeroInfo, the popup shows the player: DPS from getPlayerAttack formatted by
	/// GetTextUnit, "Lv." plus lv (12 gives "Lv.12"), and the saved player name. The item and skill
	/// labels, idSeq and _lv are then left as they were, and CheckSkill is not run.
	/// </summary>
	public void SetHeroInfo(StrHeroPopUpChilds strHeroInfo, double lv, int race, string raceName) {
		if (_childs == null) {
			SetChild();
		}
		// The HP label is shown only for a hero and hidden for the player view.
		_childs._labelHeroHp.gameObject.SetActive(strHeroInfo != null);

		// The race name is set in both branches, before the null check.
		_childs._state._raceName.text = raceName;


		if (strHeroInfo == null) {
			_childs._labelHeroDps.text = Constant.Constant.GetTextUnit(MonoSingleton<heroInfo>.Instance.getPlayerAttack(0, ADD_KIND.ALL));
			_childs._labelHeroLv.text = "Lv." + lv.ToString();
			_childs._labelHeroName.text = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.NAME_PLAYER, USER_COLUMN.VALUE, 1);
			
		} else {
			// idSeq and _lv are stored before the labels are filled, so CheckSkill at the end sees
			// this hero's level.
			idSeq = strHeroInfo._idseq;
			_lv = lv;

			_childs._labelHeroDps.text = strHeroInfo._labelHeroDps;
			_childs._labelHeroHp.text = strHeroInfo._labelHeroHp;
			_childs._labelHeroLv.text = strHeroInfo._labelHeroLv;
			_childs._labelHeroName.text = strHeroInfo._labelHeroName;

			// attack item
			_childs._attackItem._labelItemInfo_1.text = "[FFCC99]" + strHeroInfo._attackItem._labelItemNumerical_1 + "[FFCC99]" + strHeroInfo._attackItem._labelItemInfo_1;
			// Each info line is the numerical text followed directly by the description, both
			// after the same [FFCC99] NGUI colour tag. No separator is added, so any spacing must
			// come from the strings themselves. The item name gets a space and the coloured level
			// appended.
			_childs._attackItem._labelItemInfo_2.text = "[FFCC99]" + strHeroInfo._attackItem._labelItemNumerical_2 + "[FFCC99]" + strHeroInfo._attackItem._labelItemInfo_2;
			// item icon
			_childs._attackItem._spriteItemIcon.spriteName = strHeroInfo._attackItem._spriteItemIcon;
			// item name
			_childs._attackItem._labelItemName.text = strHeroInfo._attackItem._labelItemName + " [FFCC99]" + strHeroInfo._attackItem._labelItemLevel;
			
			
			
			// defence item
			_childs._defenceItem._labelItemInfo_1.text = "[FFCC99]" + strHeroInfo._defenceItem._labelItemNumerical_1 + "[FFCC99]" + strHeroInfo._defenceItem._labelItemInfo_1;
			_childs._defenceItem._labelItemInfo_2.text = "[FFCC99]" + strHeroInfo._defenceItem._labelItemNumerical_2 + "[FFCC99]" + strHeroInfo._defenceItem._labelItemInfo_2;
			// item icon
			_childs._defenceItem._spriteItemIcon.spriteName = strHeroInfo._defenceItem._spriteItemIcon;
			// item name
			_childs._defenceItem._labelItemName.text = strHeroInfo._defenceItem._labelItemName + " [FFCC99]" + strHeroInfo._defenceItem._labelItemLevel;
			
			
			
			// accessory item
			_childs._accessoryItem._labelItemInfo_1.text = "[FFCC99]" + strHeroInfo._accessoryItem._labelItemNumerical_1 + "[FFCC99]" + strHeroInfo._accessoryItem._labelItemInfo_1;
			_childs._accessoryItem._labelItemInfo_2.text = "[FFCC99]" + strHeroInfo._accessoryItem._labelItemNumerical_2 + "[FFCC99]" + strHeroInfo._accessoryItem._labelItemInfo_2;
			//item icon
			_childs._accessoryItem._spriteItemIcon.spriteName = strHeroInfo._accessoryItem._spriteItemIcon;
			//item name
			_childs._accessoryItem._labelItemName.text = strHeroInfo._accessoryItem._labelItemName + " [FFCC99]" + strHeroInfo._accessoryItem._labelItemLevel;
			

			
			// passiveSkill 1
			_childs._passiveSkill_1._labelPassiveInfo.text = "[FFCC99]" + strHeroInfo._passiveSkill_1._labelItemNumerical + "[FFCC99]" + strHeroInfo._passiveSkill_1._labelPassiveInfo;
			// Each passive skill slot gets the coloured numerical plus description, its icon
			// sprite name and a plain name. Unlike the item names, no level is appended.
			_childs._passiveSkill_1._spriteItemIcon.spriteName = strHeroInfo._passiveSkill_1._spriteItemIcon;
			_childs._passiveSkill_1._labelItemName.text = strHeroInfo._passiveSkill_1._labelItemName;
			
			// passiveSkill 2
			_childs._passiveSkill_2._labelPassiveInfo.text = "[FFCC99]" + strHeroInfo._passiveSkill_2._labelItemNumerical + "[FFCC99]" + strHeroInfo._passiveSkill_2._labelPassiveInfo;
			_childs._passiveSkill_2._spriteItemIcon.spriteName = strHeroInfo._passiveSkill_2._spriteItemIcon;
			_childs._passiveSkill_2._labelItemName.text = strHeroInfo._passiveSkill_2._labelItemName;
			
			// passiveSkill 3
			_childs._passiveSkill_3._labelPassiveInfo.text = "[FFCC99]" + strHeroInfo._passiveSkill_3._labelItemNumerical + "[FFCC99]" + strHeroInfo._passiveSkill_3._labelPassiveInfo;
			_childs._passiveSkill_3._spriteItemIcon.spriteName = strHeroInfo._passiveSkill_3._spriteItemIcon;
			_childs._passiveSkill_3._labelItemName.text = strHeroInfo._passiveSkill_3._labelItemName;
			
			// passiveSkill 4
			_childs._passiveSkill_4._labelPassiveInfo.text = "[FFCC99]" + strHeroInfo._passiveSkill_4._labelItemNumerical + "[FFCC99]" + strHeroInfo._passiveSkill_4._labelPassiveInfo;
			_childs._passiveSkill_4._spriteItemIcon.spriteName = strHeroInfo._passiveSkill_4._spriteItemIcon;
			_childs._passiveSkill_4._labelItemName.text = strHeroInfo._passiveSkill_4._labelItemName;
			

			// passiveSkill 5
			_childs._passiveSkill_5._labelPassiveInfo.text = "[FFCC99]" + strHeroInfo._passiveSkill_5._labelItemNumerical + "[FFCC99]" + strHeroInfo._passiveSkill_5._labelPassiveInfo;
			_childs._passiveSkill_5._spriteItemIcon.spriteName = strHeroInfo._passiveSkill_5._spriteItemIcon;
			_childs._passiveSkill_5._labelItemName.text = strHeroInfo._passiveSkill_5._labelItemName;
			
			// passiveSkill 6
			_childs._passiveSkill_6._labelPassiveInfo.text = "[FFCC99]" + strHeroInfo._passiveSkill_6._labelItemNumerical + "[FFCC99]" + strHeroInfo._passiveSkill_6._labelPassiveInfo;
			_childs._passiveSkill_6._spriteItemIcon.spriteName = strHeroInfo._passiveSkill_6._spriteItemIcon;
			_childs._passiveSkill_6._labelItemName.text = strHeroInfo._passiveSkill_6._labelItemName;
			
			// passiveSkill 7
			_childs._passiveSkill_7._labelPassiveInfo.text = "[FFCC99]" + strHeroInfo._passiveSkill_7._labelItemNumerical + "[FFCC99]" + strHeroInfo._passiveSkill_7._labelPassiveInfo;
			_childs._passiveSkill_7._spriteItemIcon.spriteName = strHeroInfo._passiveSkill_7._spriteItemIcon;
			_childs._passiveSkill_7._labelItemName.text = strHeroInfo._passiveSkill_7._labelItemName;
			
			// passiveSkill 8
			_childs._passiveSkill_8._labelPassiveInfo.text = "[FFCC99]" + strHeroInfo._passiveSkill_8._labelItemNumerical + "[FFCC99]" + strHeroInfo._passiveSkill_8._labelPassiveInfo;
			_childs._passiveSkill_8._spriteItemIcon.spriteName = strHeroInfo._passiveSkill_8._spriteItemIcon;
			_childs._passiveSkill_8._labelItemName.text = strHeroInfo._passiveSkill_8._labelItemName;

			// Runs only for a hero, after all eight slots are filled, so the slot states match the
			// stored level.
			CheckSkill();
		}
	}

	/// <summary>
	/// Every slot's icon first child and level label are switched on first, and then switched off
	/// for each threshold the level has reached. The reset is needed because the popup is reused:
	/// after a level 500 hero, a level 20 hero would otherwise keep slots 2 to 6 switched off. For
	/// example, _lv 60 reaches 10, 25 and 50, so slots 1 to 3 are switched off and slots 4 to 8
	/// stay on.
	/// </summary>
	public void CheckSkill() {
		_childs._passiveSkill_1._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(true);
		_childs._passiveSkill_1._labelLv.gameObject.SetActive(true);
		
		_childs._passiveSkill_2._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(true);
		_childs._passiveSkill_2._labelLv.gameObject.SetActive(true);
		
		_childs._passiveSkill_3._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(true);
		_childs._passiveSkill_3._labelLv.gameObject.SetActive(true);
		
		_childs._passiveSkill_4._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(true);
		_childs._passiveSkill_4._labelLv.gameObject.SetActive(true);
		
		_childs._passiveSkill_5._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(true);
		_childs._passiveSkill_5._labelLv.gameObject.SetActive(true);
		
		_childs._passiveSkill_6._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(true);
		_childs._passiveSkill_6._labelLv.gameObject.SetActive(true);
		
		_childs._passiveSkill_7._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(true);
		_childs._passiveSkill_7._labelLv.gameObject.SetActive(true);
		
		_childs._passiveSkill_8._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(true);
		_childs._passiveSkill_8._labelLv.gameObject.SetActive(true);

		// The thresholds are 10, 25, 50, 100, 200, 400, 800 and 1000, checked with >=, so a level
		// of exactly 10 already switches slot 1 off. The checks are independent, and each reached
		// threshold switches off its own slot.
		if (_lv >= 10) {
			_childs._passiveSkill_1._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(false);
			_childs._passiveSkill_1._labelLv.gameObject.SetActive(false);
		}
		if (_lv >= 25) {
			_childs._passiveSkill_2._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(false);
			_childs._passiveSkill_2._labelLv.gameObject.SetActive(false);
		}
		if (_lv >= 50) {
			_childs._passiveSkill_3._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(false);
			_childs._passiveSkill_3._labelLv.gameObject.SetActive(false);
		}
		if (_lv >= 100) {
			_childs._passiveSkill_4._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(false);
			_childs._passiveSkill_4._labelLv.gameObject.SetActive(false);
		}
		if (_lv >= 200) {
			_childs._passiveSkill_5._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(false);
			_childs._passiveSkill_5._labelLv.gameObject.SetActive(false);
		}
		if (_lv >= 400) {
			_childs._passiveSkill_6._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(false);
			_childs._passiveSkill_6._labelLv.gameObject.SetActive(false);
		}
		if (_lv >= 800) {
			_childs._passiveSkill_7._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(false);
			_childs._passiveSkill_7._labelLv.gameObject.SetActive(false);
		}
		if (_lv >= 1000) {
			_childs._passiveSkill_8._spriteItemIcon.transform.GetChild(0).gameObject.SetActive(false);
			_childs._passiveSkill_8._labelLv.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Always replaces _childs with a new HeroPopUpChilds. Lookups go by child name under
	/// basicParent, tab2Parent and tab3Parent and then by child index. A renamed object makes
	/// FindChild return null, and a missing index makes GetChild throw, so either one breaks the
	/// chained calls.
	/// </summary>
	void SetChild() {
		// main
		_childs = new HeroPopUpChilds();
		// label
		_childs._labelHeroDps = 	transform.FindChild("basicParent").FindChild("LabelHeroDps").GetComponent<UILabel>();
		// The DPS, HP, level and name labels, like the race label, are direct children of
		// basicParent.
		_childs._labelHeroHp = 		transform.FindChild("basicParent").FindChild("LabelHeroHp").GetComponent<UILabel>();
		_childs._labelHeroLv = 		transform.FindChild("basicParent").FindChild("LabelHeroLv").GetComponent<UILabel>();
		_childs._labelHeroName = 	transform.FindChild("basicParent").FindChild("LabelHeroName").GetComponent<UILabel>();
		
		// passive skill 1
		_childs._passiveSkill_1._labelPassiveInfo =
			transform.FindChild("tab2Parent").FindChild("LabelPassiveSkill_1").GetComponent<UILabel>();
		// Under each LabelPassiveSkill_N label, child 0 is the icon sprite, child 1 the level
		// label and child 2 the name label. CheckSkill reaches child 0 of that icon, so the icon
		// needs at least one child.
		_childs._passiveSkill_1._spriteItemIcon =
			_childs._passiveSkill_1._labelPassiveInfo.transform.GetChild(0).GetComponent<UISprite>();
		_childs._passiveSkill_1._labelLv =
			_childs._passiveSkill_1._labelPassiveInfo.transform.GetChild(1).GetComponent<UILabel>();
		_childs._passiveSkill_1._labelItemName =
			_childs._passiveSkill_1._labelPassiveInfo.transform.GetChild(2).GetComponent<UILabel>();
		// passive skill 2
		_childs._passiveSkill_2._labelPassiveInfo =
			transform.FindChild("tab2Parent").FindChild("LabelPassiveSkill_2").GetComponent<UILabel>();
		_childs._passiveSkill_2._spriteItemIcon =
			_childs._passiveSkill_2._labelPassiveInfo.transform.GetChild(0).GetComponent<UISprite>();
		_childs._passiveSkill_2._labelLv =
			_childs._passiveSkill_2._labelPassiveInfo.transform.GetChild(1).GetComponent<UILabel>();
		_childs._passiveSkill_2._labelItemName =
			_childs._passiveSkill_2._labelPassiveInfo.transform.GetChild(2).GetComponent<UILabel>();
		// passive skill 3
		_childs._passiveSkill_3._labelPassiveInfo =
			transform.FindChild("tab2Parent").FindChild("LabelPassiveSkill_3").GetComponent<UILabel>();
		_childs._passiveSkill_3._spriteItemIcon =
			_childs._passiveSkill_3._labelPassiveInfo.transform.GetChild(0).GetComponent<UISprite>();
		_childs._passiveSkill_3._labelLv =
			_childs._passiveSkill_3._labelPassiveInfo.transform.GetChild(1).GetComponent<UILabel>();
		_childs._passiveSkill_3._labelItemName =
			_childs._passiveSkill_3._labelPassiveInfo.transform.GetChild(2).GetComponent<UILabel>();
		// passive skill 4
		_childs._passiveSkill_4._labelPassiveInfo =
			transform.FindChild("tab2Parent").FindChild("LabelPassiveSkill_4").GetComponent<UILabel>();
		_childs._passiveSkill_4._spriteItemIcon =
			_childs._passiveSkill_4._labelPassiveInfo.transform.GetChild(0).GetComponent<UISprite>();
		_childs._passiveSkill_4._labelLv =
			_childs._passiveSkill_4._labelPassiveInfo.transform.GetChild(1).GetComponent<UILabel>();
		_childs._passiveSkill_4._labelItemName =
			_childs._passiveSkill_4._labelPassiveInfo.transform.GetChild(2).GetComponent<UILabel>();
		// passive skill 5
		_childs._passiveSkill_5._labelPassiveInfo =
			transform.FindChild("tab2Parent").FindChild("LabelPassiveSkill_5").GetComponent<UILabel>();
		_childs._passiveSkill_5._spriteItemIcon =
			_childs._passiveSkill_5._labelPassiveInfo.transform.GetChild(0).GetComponent<UISprite>();
		_childs._passiveSkill_5._labelLv =
			_childs._passiveSkill_5._labelPassiveInfo.transform.GetChild(1).GetComponent<UILabel>();
		_childs._passiveSkill_5._labelItemName =
			_childs._passiveSkill_5._labelPassiveInfo.transform.GetChild(2).GetComponent<UILabel>();
		// passive skill 6
		_childs._passiveSkill_6._labelPassiveInfo =
			transform.FindChild("tab2Parent").FindChild("LabelPassiveSkill_6").GetComponent<UILabel>();
		_childs._passiveSkill_6._spriteItemIcon =
			_childs._passiveSkill_6._labelPassiveInfo.transform.GetChild(0).GetComponent<UISprite>();
		_childs._passiveSkill_6._labelLv =
			_childs._passiveSkill_6._labelPassiveInfo.transform.GetChild(1).GetComponent<UILabel>();
		_childs._passiveSkill_6._labelItemName =
			_childs._passiveSkill_6._labelPassiveInfo.transform.GetChild(2).GetComponent<UILabel>();
		// passive skill 7
		_childs._passiveSkill_7._labelPassiveInfo =
			transform.FindChild("tab2Parent").FindChild("LabelPassiveSkill_7").GetComponent<UILabel>();
		_childs._passiveSkill_7._spriteItemIcon =
			_childs._passiveSkill_7._labelPassiveInfo.transform.GetChild(0).GetComponent<UISprite>();
		_childs._passiveSkill_7._labelLv =
			_childs._passiveSkill_7._labelPassiveInfo.transform.GetChild(1).GetComponent<UILabel>();
		_childs._passiveSkill_7._labelItemName =
			_childs._passiveSkill_7._labelPassiveInfo.transform.GetChild(2).GetComponent<UILabel>();
		// passive skill 8
		_childs._passiveSkill_8._labelPassiveInfo =
			transform.FindChild("tab2Parent").FindChild("LabelPassiveSkill_8").GetComponent<UILabel>();
		_childs._passiveSkill_8._spriteItemIcon =
			_childs._passiveSkill_8._labelPassiveInfo.transform.GetChild(0).GetComponent<UISprite>();
		_childs._passiveSkill_8._labelLv =
			_childs._passiveSkill_8._labelPassiveInfo.transform.GetChild(1).GetComponent<UILabel>();
		_childs._passiveSkill_8._labelItemName =
			_childs._passiveSkill_8._labelPassiveInfo.transform.GetChild(2).GetComponent<UILabel>();


		// attack item
		_childs._attackItem._spriteItemIcon =
			transform.FindChild("tab3Parent").FindChild("SpriteAttackItem").GetComponent<UISprite>();
		// Each item sprite is found by name under tab3Parent. Its children 1, 2 and 3 are read as
		// the name label and the two info labels, and child 0 is not read.
		_childs._attackItem._labelItemName =
			_childs._attackItem._spriteItemIcon.transform.GetChild(1).GetComponent<UILabel>();
		_childs._attackItem._labelItemInfo_1 =
			_childs._attackItem._spriteItemIcon.transform.GetChild(2).GetComponent<UILabel>();
		_childs._attackItem._labelItemInfo_2 =
			_childs._attackItem._spriteItemIcon.transform.GetChild(3).GetComponent<UILabel>();
		// def item
		_childs._defenceItem._spriteItemIcon =
			transform.FindChild("tab3Parent").FindChild("SpriteDefenceItem").GetComponent<UISprite>();
		_childs._defenceItem._labelItemName =
			_childs._defenceItem._spriteItemIcon.transform.GetChild(1).GetComponent<UILabel>();
		_childs._defenceItem._labelItemInfo_1 =
			_childs._defenceItem._spriteItemIcon.transform.GetChild(2).GetComponent<UILabel>();
		_childs._defenceItem._labelItemInfo_2 =
			_childs._defenceItem._spriteItemIcon.transform.GetChild(3).GetComponent<UILabel>();
		// acc item
		_childs._accessoryItem._spriteItemIcon =
			transform.FindChild("tab3Parent").FindChild("SpriteAccessoryItem").GetComponent<UISprite>();
		_childs._accessoryItem._labelItemName =
			_childs._accessoryItem._spriteItemIcon.transform.GetChild(1).GetComponent<UILabel>();
		_childs._accessoryItem._labelItemInfo_1 =
			_childs._accessoryItem._spriteItemIcon.transform.GetChild(2).GetComponent<UILabel>();
		_childs._accessoryItem._labelItemInfo_2 =
			_childs._accessoryItem._spriteItemIcon.transform.GetChild(3).GetComponent<UILabel>();


		// Race
		_childs._state._raceName = transform.FindChild("basicParent").FindChild("LabelRace").GetComponent<UILabel>();

	}
}
