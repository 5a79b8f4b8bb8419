/*
 * Holds the player's progress in the dataScr user table and fills the bottom-menu lists from the
 * game data tables. ClickBottomMenu sends each tab to a Set...UI method that fills a UIReuseGrid
 * the first time and refreshes it after that, and the init flags record which grids are already
 * built. Gold, garnet and topaz pass through add/use/Set methods that write the user row and
 * update the matching label; topaz changes are applied in the awsScr.modifyTopaz callback.
 * NextWave and StageChange move the stage and wave forward or back. SetRebirthData must run before
 * SetRebirth because it computes the totalBonus that SetRebirth pays out. SetBuffSetting must run
 * before buffSet, updateUnitPower and any GetHeroBuff reader.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using Constant;
using CodeStage.AntiCheat.Detectors;

/// <summary>
/// Code here reaches this object both as UserDataManager.Instance and as
/// MonoSingleton&lt;UserDataManager&gt;.Instance, and reaches other managers the same way.
/// </summary>
public class UserDataManager : MonoSingleton<UserDataManager>
{
	/// <summary>
	/// Set only through SetUnitManager. GetUnitManager returns it unchecked, and updateUnitPower
	/// reads its _troopList and calls LevelUpPlayer, so it must be set before that runs.
	/// </summary>
	private UnitManager _unitManager; // 모 매니져의 참조. 매우 자주 사용하므로 먼저 캐싱함.

	/// <summary>
	/// Found in Awake under the child named "IngamePanel". Every gold, topaz, stage, wave and
	/// trophy label update goes through GetUIIngamePanel.
	/// </summary>
	private UIIngamePanel _uiIngamePanel;     // ui메니져의 좌표
	
	/// <summary>
	/// One entry per HEROES row, indexed from zero. buffSet builds each entry with the second
	/// getBuffs flag set to true. The array is null until SetBuffSetting runs, and GetHeroBuffDef
	/// returns null in that case.
	/// </summary>
	protected heroBuff[] _heroBuffDef;
	/// <summary>
	/// Built the same way as _heroBuffDef, but with the second getBuffs flag false. Its tapValue
	/// entries hold the rebirth and enemy-gold bonuses that SetRebirthData and getRewardGold add
	/// up.
	/// </summary>
	protected heroBuff[] _heroBuff;
	/// <summary>
	/// One entry per RELICS row, indexed from zero, while the game data row number is index + 1.
	/// Filled only by a full buffSet call; GetRelicBuff reads it without a null check.
	/// </summary>
	protected relicBuff[] _relicBuff;

	public Dictionary<string, int> upgradeDic = new Dictionary<string, int>();
	public bool _cameraFocusHero = false; // 영웅에 있으면 true

	public EnemyInfo _enemyInfo;        // Enemy 스펙을 나타내는 변수.

	public int _haveGold = 0;

	/// <summary>
	/// One PlayerSkillTable per PLAYER_SKILL row. SettingSkill rebuilds it, and SetRebirthSceneLoad
	/// calls SettingSkill after the skill rows are reset.
	/// </summary>
	public PlayerSkillTable [] _skillDataBundle;
	
	/// <summary>
	/// Each grid stays null until its Set...UI method finds it under the matching bottom-menu
	/// panel. SetRebirthSceneLoad checks for null before clearing a grid.
	/// </summary>
	public UIReuseGrid relicGrid, playerGrid, heroGrid, jewelGrid, itemGrid, addContentsGrid, questGrid;
	
	/// <summary>
	/// A flag is true once its grid is filled. ClickBottomMenu builds the grid while the flag is
	/// false and only refreshes it after that. SetRebirthSceneLoad resets the player, hero, relic,
	/// item and quest flags. It leaves jewelInit and addContentsInit as they are.
	/// </summary>
	public bool relicInit = false, playerInit = false, heroInit = false, jewelInit = false, itemInit = false, addContentsInit = false, questInit = false;

	public stageManager stageMan;
	public AD_ROW currentAD;
	public effectBottom effBottom;

	/// <summary>
	/// Awake creates 12 entries, all false.
	/// </summary>
	public bool[] shopBuy;

	/// <summary>
	/// Zero-based hero row index of the last quest that addQuest appended. CheckForUnlockHeroes
	/// appends quests only for heroes after this index.
	/// </summary>
	private int currentOpenQuestNum;


	/// <summary>
	/// When true, SetQuestUI lists every QUEST row. When false, it lists one quest for each hero
	/// whose level is not "0".
	/// </summary>
	private bool isQuestTest = false;

	public double tempStr;

	/// <summary>
	/// Lookup tables filled by SetBuffSetting: each _Pow[i] holds the FORMULA base raised to the
	/// power i, and each _Mul[i] holds the base times i, so i is a level. playerSkillCost_Pow has
	/// 700 entries and the others have 10000. A level at or past the length throws
	/// IndexOutOfRangeException.
	/// </summary>
	public double[] heroAp2_Pow;
	public double[] heroLvCostVal_Pow;
	public double[] tapDamageVal2_Pow;
	public double[] playerLvCostVal2_Pow;
	public double[] playerSkillCost_Pow;
	public double[] playerLvCostVal1_Mul;
	public double[] tapDamageVal1_Mul;

	/// <summary>
	/// Resolves the ingame panel and the stageManager by fixed child names, so renaming those
	/// objects breaks the lookup. The shop flags are allocated here as well.
	/// </summary>
	void Awake()
	{
		_uiIngamePanel = transform.FindChild("IngamePanel").GetComponent<UIIngamePanel>();
		stageMan = _uiIngamePanel.transform.FindChild("PanelResource").FindChild("stageUIParent").GetComponent<stageManager>();

		shopBuy = new bool[12];
		for (int i = 0; i < shopBuy.Length; i++) {
			shopBuy [i] = false;
		}
	}
	
	/// <summary>
	/// Seconds added up by Update since the relic list popup was last refreshed.
	/// </summary>
	private float relicTime = 0;
	
	/// <summary>
	/// Once more than one second has added up, the relic popup is told to advance its timer by
	/// exactly 1.0 and the counter resets to 0. Any overshoot is dropped: a total of 1.03 s
	/// refreshes by 1.0 s and the 0.03 s is lost.
	/// </summary>
	void Update()
	{
		relicTime += Time.deltaTime;
		if( relicTime > 1.0f )
		{
			// The popup singleton may not exist yet, so it is checked for null before the call.
			if( MonoSingleton<UIPopUpRelicList>.Instance != null )
				MonoSingleton<UIPopUpRelicList>.Instance.SetRefreshTime(1.0f);
			relicTime = 0;
		}
	}

	/// <summary>
	/// Loads the enemy data.
	/// </summary>
	public void LoadEnemyData()
	{
		// Replaces any earlier EnemyInfo, then calls SetEnemyData once for each zero-based row of
		// the ENEMY table. The table is looked up by its name through DATA_TABLE_STRING.
		_enemyInfo = new EnemyInfo();
		
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.dataTable[MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.ENEMY]].Rows.Count; i++) {
			_enemyInfo.SetEnemyData(i);
		}
	}

	/// <summary>
	/// Appends quest rows for heroes that gained a level after the quest grid was built. The loop
	/// checks the first 12 hero rows, which is a fixed count and not the table size.
	/// </summary>
	private void CheckForUnlockHeroes()
	{
		int lastHeroNum = 0;
		// lastHeroNum ends as the highest zero-based index whose level is not "0". It stays 0 if
		// no hero has a level.
		for(int i = 0; i < 12; i++)
		{
			if(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, i + 1) != "0") {
				lastHeroNum = i;
			}
		}
		
		// Example: currentOpenQuestNum 2 and heroes 0 to 4 leveled gives lastHeroNum 4, so
		// addQuest(3) and addQuest(4) run. Each addQuest call moves currentOpenQuestNum forward.
		if( lastHeroNum > currentOpenQuestNum )
		{
			for(int i=currentOpenQuestNum+1; i<lastHeroNum+1;i++) {
				addQuest(i);
			}
		}
	}

	/// <summary>
	/// Button numbers: 0 is the player and skills, 1 is heroes, 2 is relics, 3 is quests, and 4 is
	/// the jewel and item shops. Any other number does nothing. SetGold calls this with the current
	/// button number to refresh the open tab.
	/// </summary>
	public void ClickBottomMenu(int buttonNum)
	{
		switch(buttonNum)
		{
			case 0 :
			if(!playerInit) {
				playerInit = SetPlayerUI();
			} else {
				playerGrid.UpdateAllCellData();
			}
			break;
			
			case 1 :
			if(!heroInit) {
				heroInit = SetHeroUI();
			} else {
				heroGrid.UpdateAllCellData();
			}
			break;
			
			case 2 :
			if(!relicInit) {
				relicInit = SetRelicUI();
			}
			// A zero amount leaves the garnet value unchanged and only rewrites the relic panel's
			// garnet label.
			useGarnet(0);
			break;
			
			case 3 :
			if(!questInit) {
				questInit = SetQuestUI();
			} else {
				// On later visits, quest rows for newly leveled heroes are appended before the
				// refresh below.
				CheckForUnlockHeroes();
			}

			// Runs on both paths, so a grid that was just built is refreshed a second time.
			questGrid.UpdateAllCellData();
			
			break;
			
			// The jewel grid is built once and never refreshed here. Only the item grid is
			// refreshed on later clicks.
			case 4 :
			if(!jewelInit) {
				jewelInit = SetJewelUI();
			}
			
			if(!itemInit) {
				itemInit = SetItemUI();
			} else {
				itemGrid.UpdateAllCellData();
			}
			break;
		}
	}

	/// <summary>
	/// Allocates the skill array from the PLAYER_SKILL row count. For each zero-based i, it reads
	/// game data row i + 1 and the user row SKILL1 + i, which relies on the SKILL rows being
	/// consecutive enum values.
	/// </summary>
	public void SettingSkill(){
		_skillDataBundle = new PlayerSkillTable[MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.PLAYER_SKILL).Rows.Count];

		for(int i=0; i<MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.PLAYER_SKILL).Rows.Count; i++)
		{
			// A user skill value other than "0" marks the skill icon as unlocked.
			if(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.SKILL1 + i, USER_COLUMN.VALUE, 1) != "0"){
				MonoSingleton<UISkillAndState>.Instance.InitSkillIcon(i, true);
			}
			else{
				MonoSingleton<UISkillAndState>.Instance.InitSkillIcon(i, false);
			}

			_skillDataBundle[i] = new PlayerSkillTable();

			// When parsing fails, Single.TryParse leaves the out field at 0, so the skill keeps a
			// zero hold time or cool time after the error is logged.
			if(!Single.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.HOLD_TIME, i + 1), out _skillDataBundle[i]._holdTime))
				Debug.LogError("player skill holdtime not found");
			if(!Single.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.COOL_TIME, i + 1), out _skillDataBundle[i]._coolTime))
				Debug.LogError("player skill cooltime not found");

			// The stored VALUE is divided by 100: a table value of 250 becomes 2.5.
			_skillDataBundle[i]._skillValue = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE, i + 1) / 100d;
			_skillDataBundle[i]._lvUpValue = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, i + 1);
			_skillDataBundle[i]._lvUpCost = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, i + 1);
		}
	}

	/// <summary>
	/// Marks the hero's ACTIVE column "2" and the next hero's "1", the same pair SetRebirth gives
	/// the first two heroes. SetHeroUI lists both states.
	/// </summary>
	public void HeroActiveUpGrade(int heroIndex)
	{
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, "2", heroIndex + 1);
		
		// The trophy value is the hero's one-based number. CheckTrophyCount keeps only the largest
		// value, so unlocking heroes out of order cannot lower the counter.
		CheckTrophyCount( TROPHY_LIST.UNLOCK_HERO, heroIndex + 1);

		// The last hero has no next row. With 3 heroes, heroIndex 2 stops here.
		if (heroIndex < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count - 1) {
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, "1", heroIndex + 2);
		}
	}

	/// <summary>
	/// Row 0 of the grid is the player, and rows 1 to N are the N PLAYER_SKILL rows, so the loop
	/// runs Count + 1 times. Skill row i reads game row i and user row SKILL1 + i - 1. Always
	/// returns true, and the caller stores that in playerInit.
	/// </summary>
	public bool SetPlayerUI()
	{
		playerGrid = MonoSingleton<UIBottomMenu>.Instance.GetPlayerPanel().GetComponentInChildren<UIReuseGrid>();
		playerGrid.InitData();
		
		for(int i=0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.PLAYER_SKILL).Rows.Count + 1; i++)
		{
			itemCellData cellData = new itemCellData();

			cellData.Index = i;
			cellData.Id = (i + 1).ToString();

			if( i == 0 )
			{
				cellData.name = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.NAME_PLAYER, USER_COLUMN.VALUE, 1);
				cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.ICON, i + 1);
				cellData.level = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.LV, USER_COLUMN.VALUE, 1);
				
				// The player's next level-up cost comes from the first unit of the player troop.
				UserCharacter tempPlayer = MonoSingleton<UnitManager>.Instance.playerUnit._unit[0] as UserCharacter;
				
				cellData.cost = new string[3];				
				cellData.cost[0] = tempPlayer._nextLvUpCost.ToString();
				cellData.cost[1] = "0";
				cellData.cost[2] = "0";
				
				cellData.desc = new string[5];
			}
			else
			{
				cellData.name = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.NAME_E, i);
				cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.ICON, i);
				cellData.level = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.SKILL1 + i - 1, USER_COLUMN.VALUE, 1);
				
				cellData.cost = new string[3];
				
				// At level "0" the cost shown is the unlock gold from the table, unchanged.
				if(cellData.level == "0") {
					cellData.cost[0] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, i);
				} else {
					// The cost at a level above 0 is playerSkillCost_Pow[level] × unlock gold ×
					// level. Example: base 1.5 at level 2 gives 2.25, so 2.25 × 100 × 2 = 450.
					cellData.cost[0] = ( ( UserDataManager.Instance.playerSkillCost_Pow[int.Parse( cellData.level )] *
					MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, i)  ) *
					MonoSingleton<dataScr>.Instance.getUserDataDouble( USER_ROW.SKILL1 + i - 1, USER_COLUMN.VALUE, 1 ) ).ToString("#0");
					
					double tempRelic = MonoSingleton<dataScr>.Instance.relicOption._UnlockGold[0];
					
					// The relic unlock option is counted in hundredths of a percent: 450 / (1 +
					// 500 × 0.0001) = 450 / 1.05 ≈ 428.57, and formatting with "#0" gives "429".
					tempRelic = double.Parse( cellData.cost[0] ) / ( 1 + tempRelic * 0.0001);
					
					cellData.cost[0] = tempRelic.ToString("#0");
				}
				
				cellData.desc = new string[5];
				cellData.desc[0] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, i);
				
				// desc[1] is (base + level × per-level value) scaled down by 100, followed by the
				// description text. Example: base 500, per-level 20 and level 3 give 5.6. Skill
				// row 4 multiplies by 0.01 and re-parses the text value, while the other rows
				// divide by 100d.
				if(i==4) {
					cellData.desc[1] = ( (MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE, i ) +
					                  double.Parse( cellData.level ) * double.Parse( cellData.desc[0] ) ) * 0.01).ToString() +
					MonoSingleton<dataScr>.Instance.getLanguageGameData( DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.DESC_E, i );
					
					cellData.desc[2] = "+" + (double.Parse( MonoSingleton<dataScr>.Instance.getGameData( DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, i ) ) * 0.01).ToString() + "%";
				} else {
					cellData.desc[1] = ( (MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE, i ) +
					                  double.Parse( cellData.level ) * double.Parse( cellData.desc[0] ) ) / 100d).ToString() +
					MonoSingleton<dataScr>.Instance.getLanguageGameData( DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.DESC_E, i );
					
					cellData.desc[2] = "+" + (MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.VALUE_LV, i ) / 100d).ToString() + "%";
				}
			}
			
			cellData.grid = playerGrid;
			// Cells are added with false and shown by the single UpdateAllCellData call after the
			// loop.
			playerGrid.AddItem(cellData, false);
		}
						
		playerGrid.UpdateAllCellData();
		
		Constant.Constant.ChangeFont(playerGrid.gameObject);
		
		return true;
	}
	
	/// <summary>
	/// Appends one hero cell, using zero-based hero row i. The cell index is the grid's current
	/// cell count, so heroes appear in the order they are added. The cost is read from
	/// _troopList[0] at that grid position.
	/// </summary>
	public void addHero(int i)
	{
		itemCellData cellData = new itemCellData();
			
		cellData.Index = heroGrid.MaxCellData;
		cellData.Id = (i + 1).ToString();
		cellData.name = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.NAME_E, i + 1);
		cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ICON, i + 1);
		cellData.level = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, i + 1);
		
		cellData.cost = new string[3];
		cellData.cost[0] = MonoSingleton<UnitManager>.Instance._troopList[0][cellData.Index]._unit[0]._attribute._nextLvUpCost.ToString();
	
		cellData.desc = new string[6];
		// Race numbers "2" and "3" are swapped before they select a SYSTEM row. Race "2" therefore
		// reads RNAME_Human + 2, and race "1" reads RNAME_Human.
		string tempClass = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.RACE_NO, i + 1 );
		
		if(tempClass == "2")
		{
			tempClass = "3";
		}
		else if(tempClass == "3")
		{
			tempClass = "2";
		}
		cellData.desc[2] = Constant.Constant.GetSpace( MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.RNAME_Human + int.Parse( tempClass ) - 1) );
		
		cellData.weapon = new string[3];
		// Each hero owns three consecutive EQUIPMENT rows, i*3 + 1 to i*3 + 3. Hero index 2 uses
		// rows 7, 8 and 9.
		cellData.weapon[0] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.ICON, i*3 + 1);
		cellData.weapon[1] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.ICON, i*3 + 2);
		cellData.weapon[2] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.ICON, i*3 + 3);
	
		cellData.grid = heroGrid;
		heroGrid.AddItem(cellData, false);
	}
	
	/// <summary>
	/// Rebuilds the hero grid from scratch and lists every hero whose ACTIVE value is not "0",
	/// through addHero. Always returns true.
	/// </summary>
	public bool SetHeroUI() // 일반유닛
	{
		heroGrid = MonoSingleton<UIBottomMenu>.Instance.GetHeroPanel().GetComponentInChildren<UIReuseGrid>();
		heroGrid.InitData();
		
		for(int i=0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
		{
			if(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, i + 1) != "0")
			{
				addHero(i);
			}
		}

		heroGrid.UpdateAllCellData();

		Constant.Constant.ChangeFont(heroGrid.gameObject);
		
		return true;
	}
	
	/// <summary>
	/// Lists only relic rows whose ACTIVE value is "2". seq counts the rows listed and becomes the
	/// cell index, while Id keeps the one-based table row. GetRelicBuff(i) needs a full buffSet
	/// call first.
	/// </summary>
	public bool SetRelicUI()
	{
		relicGrid = MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().GetComponentInChildren<UIReuseGrid>();
		relicGrid.InitData();
		int seq = 0;
		
		for(int i=0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; i++)
		{
			if(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, i + 1) == "2")
			{
				itemCellData cellData = new itemCellData();
			
				cellData.Index = seq;
				cellData.Id = (i + 1).ToString();
				cellData.name = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.NAME_E, i + 1);
				cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ICON, i + 1);
				cellData.level = MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, i + 1);
				
				cellData.cost = new string[1];
				cellData.cost[0] = MonoSingleton<BasicCalculator>.Instance.GetRelicCost(i + 1, double.Parse(cellData.level)).ToString();
				
				cellData.desc = new string[2];
				
				// Each option line shows realValue / 100 and then the option string. A realValue
				// of 250 gives "2.5" plus the string, and 0 gives the string alone.
				cellData.desc[0] = new System.Text.StringBuilder( GetRelicBuff(i).item_1_opt_realValues / 100.0f == 0 ? string.Empty : (GetRelicBuff(i).item_1_opt_realValues / 100.0f).ToString() )
				.Append( GetRelicBuff(i).item_1_opt_strings.ToString()).ToString();
				
				
				cellData.desc[1] = new System.Text.StringBuilder( GetRelicBuff(i).item_2_opt_realValues / 100.0f == 0 ? string.Empty : (GetRelicBuff(i).item_2_opt_realValues / 100.0f).ToString() )
				.Append( GetRelicBuff(i).item_2_opt_strings.ToString()).ToString();
				
				cellData.grid = relicGrid;
				relicGrid.AddItem(cellData, false);
				
				seq++;
			}
		}
		
		relicGrid.UpdateAllCellData();
		
		Constant.Constant.ChangeFont(relicGrid.gameObject);
		
		// With no relic listed, the first grandchild label of the panel shows the INFO_RELIC_EMPTY
		// text with "@1" replaced by the REBIRTH_MIN_LEVEL formula value. The label is set to size
		// 22 and two clamped lines. The GetChild indices depend on the panel's child order.
		if(seq == 0) {
			MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text
			= Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.INFO_RELIC_EMPTY).Replace("@1", MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_MIN_LEVEL)));
			Constant.Constant.ChangeFont(MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(0).GetChild(0).gameObject);
			MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(0).GetChild(0).GetComponent<UILabel>().fontSize = 22;
			MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(0).GetChild(0).GetComponent<UILabel>().maxLineCount = 2;
			MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(0).GetChild(0).GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ClampContent;
			
			MonoSingleton<HBTotalRelicInfo>.Instance.TotalRelicInfoObjSwitch();
																										  
		} else {
			// With relics listed, the empty message is hidden, child 5 of the panel is shown, and
			// the total relic info is filled in.
			MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
			MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(5).gameObject.SetActive(true);
			
			MonoSingleton<HBTotalRelicInfo>.Instance.TotalRelicInfoObjSwitch();
			MonoSingleton<HBTotalRelicInfo>.Instance.SetTotalRelicInfo();
		}
		
		return true;
	}
	
	public bool SetJewelUI()
	{
		// Passing true to GetComponentInChildren finds the grid even while the jewel panel or the
		// grid object is inactive.
		jewelGrid = MonoSingleton<UIBottomMenu>.Instance.GetJewelPanel().GetComponentInChildren<UIReuseGrid>(true);
		jewelGrid.InitData();
		
		for(int i=0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.SHOP_TOPAZ).Rows.Count; i++)
		{
			itemCellData cellData = new itemCellData();
			
			cellData.Index = i;
			cellData.Id = (i + 1).ToString();
			cellData.name = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_TOPAZ, (int)SHOP_TOPAZ_COLUMN.NAME_E, i + 1);
			cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_TOPAZ, (int)SHOP_TOPAZ_COLUMN.ICON, i + 1);
			
			cellData.cost = new string[1];
			cellData.cost[0] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_TOPAZ, (int)SHOP_TOPAZ_COLUMN.COST_VALUE_E, i + 1);
			
			cellData.desc = new string[3];
			cellData.desc[0] = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_TOPAZ, (int)SHOP_TOPAZ_COLUMN.DESC_E, i + 1);
			cellData.desc[1] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_TOPAZ, (int)SHOP_TOPAZ_COLUMN.ID, i + 1);
			cellData.desc[2] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_TOPAZ, (int)SHOP_TOPAZ_COLUMN.ITEM_VALUE, i + 1);
			
			cellData.grid = jewelGrid;
			jewelGrid.AddItem(cellData, false);
		}
		
		jewelGrid.UpdateAllCellData();
		
		Constant.Constant.ChangeFont(jewelGrid.gameObject);
		
		return true;
	}

	/// <summary>
	/// Builds one cell per SHOP_ITEM row. Only the description depends on the row; see the branches
	/// below.
	/// </summary>
	public bool SetItemUI()
	{
		itemGrid = MonoSingleton<UIBottomMenu>.Instance.GetItemPanel().GetComponentInChildren<UIReuseGrid>();
		itemGrid.InitData();
		
		for(int i=0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.SHOP_ITEM).Rows.Count; i++)
		{
			itemCellData cellData = new itemCellData();
			
			cellData.Index = i;
			cellData.Id = (i + 1).ToString();
			cellData.name = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.NAME_E, i + 1);
			cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ICON, i + 1);
			
			cellData.cost = new string[1];
			cellData.cost[0] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.COST_VALUE, i + 1);
			
			cellData.desc = new string[1];

			
			// Row 0 replaces "@" in its description with ITEM_VALUE. Values over 999 are divided
			// by 100, so 1500 shows "15" and 500 shows "500". Rows 1 and 2 take neither branch and
			// keep a one-slot desc that is left null.
			if(i == 0)
			{
				cellData.desc[0] = new System.Text.StringBuilder( MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.DESC_E, i + 1)
				                  .Replace( "@", ( MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, i + 1) > 999 ?
				                 MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, i + 1) / 100 :
				                 MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, i + 1) ).ToString("#0"))).ToString();
			}
			else if(i > 2)
			{
				// Rows after 2 use the same "@" value, then append ", ", RETENTION_TIME divided by
				// 60 and the minute word. A retention of 1800 gives "30".
				cellData.desc[0] = new System.Text.StringBuilder( MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.DESC_E, i + 1)
				                  .Replace( "@", ( MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, i + 1) > 999 ?
				                 MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, i + 1) / 100 :
				                 MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, i + 1) ).ToString("#0") ) )
				                  .Append( ", " ).Append( ( MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.RETENTION_TIME, i + 1) / 60 ).ToString("#0") )
				                  .Append( " " ).Append( MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_MIN) ).ToString();
			}
			
			cellData.grid = itemGrid;
			itemGrid.AddItem(cellData, false);
		}
		
		itemGrid.UpdateAllCellData();
		
		Constant.Constant.ChangeFont(itemGrid.gameObject);
		
		return true;
	}
	
	/// <summary>
	/// One cell per NETWORK_EVENT row, with a name, an icon and a single description.
	/// ClickBottomMenu does not call this method.
	/// </summary>
	public bool SetAddContentsUI()
	{
		addContentsGrid = MonoSingleton<UIBottomMenu>.Instance.GetAddContentsPanel().GetComponentInChildren<UIReuseGrid>();
		addContentsGrid.InitData();
		
		for(int i=0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.NETWORK_EVENT).Rows.Count; i++)
		{
			itemCellData cellData = new itemCellData();
			
			cellData.Index = i;
			cellData.Id = (i + 1).ToString();
			cellData.name = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.NETWORK_EVENT, (int)NETWORK_EVENT_COLUMN.NAME_E, i + 1);
			cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.NETWORK_EVENT, (int)NETWORK_EVENT_COLUMN.ICON, i + 1);
	
			cellData.desc = new string[1];
			cellData.desc[0] = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.NETWORK_EVENT, (int)NETWORK_EVENT_COLUMN.DESC_E, i + 1);
						
			cellData.grid = addContentsGrid;
			addContentsGrid.AddItem(cellData, false);
		}
		
		addContentsGrid.UpdateAllCellData();
		
		Constant.Constant.ChangeFont(addContentsGrid.gameObject);
		
		return true;
	}
	
	public bool SetQuestUI()
	{
		questGrid = MonoSingleton<UIBottomMenu>.Instance.getQuestPanel().GetComponentInChildren<UIReuseGrid>();
		
		questGrid.InitData();
		
		// The test path builds every QUEST row inline, with the same fields addQuest fills. It
		// does not move currentOpenQuestNum.
		if(isQuestTest) {
			for(int i=0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.QUEST).Rows.Count; i++)
			{
				itemCellData cellData = new itemCellData();
				
				cellData.Index = i;
				cellData.Id = (i + 1).ToString(); 
				cellData.name = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.QUEST_NAME_E, i + 1);
				cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.ICON, i + 1);
				cellData.level = MonoSingleton<BasicCalculator>.Instance.GetCurrentQuestLV(i + 1).ToString();
				
				cellData.cost = new string[3];
				cellData.cost[0] = MonoSingleton<BasicCalculator>.Instance.GetQuestIncreaseValue(i + 1, int.Parse(cellData.level)).ToString();
				cellData.cost[1] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpCostCalculatorMulti(i + 1, 10).ToString();
				cellData.cost[2] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpCostCalculatorMulti(i + 1, 100).ToString();
				
				cellData.desc = new string[5];
				cellData.desc[0] = MonoSingleton<BasicCalculator>.Instance.GetQuestRewardValue(i + 1, int.Parse(cellData.level)).ToString();
				cellData.desc[1] = MonoSingleton<BasicCalculator>.Instance.GetProgressTime(i+1).ToString();
				cellData.desc[2] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(i + 1, 1).ToString();
				cellData.desc[3] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(i + 1, 10).ToString();
				cellData.desc[4] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(i + 1, 100).ToString();
	
				cellData.weapon = new string[2];
				cellData.weapon[0] = MonoSingleton<BasicCalculator>.Instance.GetRewardType(i + 1);
				
				cellData.weapon[1] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ICON, i + 1);
				
				cellData.MaxLv = System.Convert.ToInt32( MonoSingleton<BasicCalculator>.Instance.GetQuestMaxLv( int.Parse( cellData.Id ) ) );
				cellData.grid = questGrid;
				questGrid.AddItem(cellData, false);
			}
		} else {
			// The normal path passes the hero index to addQuest, so quest row i + 1 is paired with
			// hero row i + 1.
			for(int i=0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++) {
				if(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE, i + 1) != "0") {
					addQuest(i);
				}
			}
		}

		questGrid.UpdateAllCellData();
		
		Constant.Constant.ChangeFont(questGrid.gameObject);
		
		return true;
	}
	
	/// <summary>
	/// Appends a quest cell for zero-based row i and refreshes the grid at once. During SetQuestUI
	/// the grid is therefore refreshed once per hero, plus once more at the end.
	/// </summary>
	public void addQuest(int i) // 추가된 유닛가의 반복 체크가 안됨. 새로운 리스트가 생기기 때문에..
	{
		itemCellData cellData = new itemCellData();
		
		// The cell index is the hero row index and not the position in the grid.
		cellData.Index = i;
		cellData.Id = (i + 1).ToString();
		cellData.name = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.QUEST_NAME_E, i + 1);
		cellData.imgName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.ICON, i + 1);
		cellData.level = MonoSingleton<BasicCalculator>.Instance.GetCurrentQuestLV(i + 1).ToString();
		
		cellData.cost = new string[3];
		cellData.cost[0] = MonoSingleton<BasicCalculator>.Instance.GetQuestIncreaseValue(i + 1, int.Parse(cellData.level)).ToString();
		cellData.cost[1] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpCostCalculatorMulti(i + 1, 10).ToString();
		cellData.cost[2] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpCostCalculatorMulti(i + 1, 100).ToString();
		
		cellData.desc = new string[5];
		cellData.desc[0] = MonoSingleton<BasicCalculator>.Instance.GetQuestRewardValue(i + 1, int.Parse(cellData.level)).ToString();
		cellData.desc[1] = MonoSingleton<BasicCalculator>.Instance.GetProgressTime(i+1).ToString();
		cellData.desc[2] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(i + 1, 1).ToString();
		cellData.desc[3] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(i + 1, 10).ToString();
		cellData.desc[4] = MonoSingleton<BasicCalculator>.Instance.GetQuestLvUpRewardValue(i + 1, 100).ToString();
		
		cellData.weapon = new string[2];
		cellData.weapon[0] = MonoSingleton<BasicCalculator>.Instance.GetRewardType(i + 1);
		cellData.weapon[1] = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ICON, i + 1);
		
		cellData.MaxLv = System.Convert.ToInt32( MonoSingleton<BasicCalculator>.Instance.GetQuestMaxLv( int.Parse( cellData.Id ) ) );
		// Recorded so that CheckForUnlockHeroes appends only rows after this one.
		currentOpenQuestNum = i;
		cellData.grid = questGrid;
		questGrid.AddItem(cellData, false);
		
		questGrid.UpdateAllCellData();
	}

	/// <summary>
	/// Must be called before updateUnitPower, which reads the troops through GetUnitManager.
	/// </summary>
	public void SetUnitManager(UnitManager unitmanager)
	{
		_unitManager = unitmanager;
	}
	
	public UnitManager GetUnitManager()
	{
		return _unitManager;
	}

	public UIIngamePanel GetUIIngamePanel()
	{
		return _uiIngamePanel;
	}

	/// <summary>
	/// time is the elapsed span. It is first taken off the stored catalog refresh countdown, then,
	/// past a minimum, turned into gold. Example: a countdown of 600 with 200 s elapsed leaves
	/// "400", and 900 s elapsed leaves "0".
	/// </summary>
	public void SetSleepGold(TimeSpan time)
	{
		double tempGold = 0;
		double tempTime = time.TotalSeconds;

		// Convert.ToInt32 rounds the stored countdown to the nearest whole second.
		int refreshTime = System.Convert.ToInt32(MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.CATALOG_REFRESHTIME, USER_COLUMN.VALUE, 1));
		
		string updateTime = (refreshTime - System.Convert.ToInt32(tempTime) <= 0)? "0" : (refreshTime - System.Convert.ToInt32(tempTime)).ToString();
		
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.CATALOG_REFRESHTIME, USER_COLUMN.VALUE, updateTime, 1 );
		


		// Below SLEEP_GOLD_MIN seconds no gold is computed.
		if(tempTime >= MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.SLEEP_GOLD_MIN))
		{
			// Elapsed time is capped at SLEEP_GOLD_MAX seconds.
			if(time.TotalSeconds >= MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.SLEEP_GOLD_MAX))
			{
				tempTime = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.SLEEP_GOLD_MAX);
			}
			
			// Seconds are turned into minutes and divided by SLEEP_GOLD_TERM, so the term is
			// counted in minutes. Example: 3600 s, a term of 10 and a reward of 50 give 50 × (60 /
			// 10) = 300.
			tempGold = getRewardGold() * ( tempTime/60 / MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.SLEEP_GOLD_TERM));
			
			// Gold below 1 is not paid, and nothing is paid unless mainManager's test mode is
			// FLIGHT.
			if(tempGold >= 1 &&( mainManager.Instance.test == TEST.FLIGHT ) )
			{
				// After a 1 s delay the gold is added. rewardMultiple 0 and addStage 0 make
				// addGold use this amount instead of recomputing it. Then the popup shows the
				// amount.
				awsScr.Instance.delayFuncTemp<double>( 1.0f, ( goldDouble ) => {
					
					addGold( tempGold, true, 0, 0, false );
					
					GetUIIngamePanel().VisibleSleepPopUp();
					
					MonoSingleton<UISleepGold>.Instance.SetSleepGoldPopupText( tempGold );
				}, tempGold );
			}
		}
	}

	/// <summary>
	/// Computes the rebirth garnet payout from three parts: stage, player level and hero levels.
	/// Each part is raised by a bonus counted in hundredths of a percent, summed from every hero
	/// buff plus a relic option. The sum is kept in totalBonus for SetRebirth and shown in the
	/// rebirth popup.
	/// </summary>
	public void SetRebirthData()
	{		
		int stageNum = (int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
		// The stage part starts as stage × REBIRTH_POINT_VAL_STAGE. Stage 50 with a value of 2
		// gives 100.
		float tempTotalValue = float.Parse(stageNum.ToString()) * MonoSingleton<dataScr>.Instance.getGameDataFloat(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_POINT_VAL_STAGE);

		// The weight grows with the stage: with a weight of 0.5 and a unit of 100, stage 50 gives
		// 1 + 0.5 × 0.5 = 1.25.
		float tempmultiple = 1 + MonoSingleton<dataScr>.Instance.getGameDataFloat(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_POINT_WEIGHT_VAL) * ( float.Parse( stageNum.ToString() ) / MonoSingleton<dataScr>.Instance.getGameDataFloat( DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_POINT_WEIGHT_UNIT ) );
		// Rounded by "#0" and parsed back as an int, so 100 × 1.25 gives 125.
		double stageValue = int.Parse( (tempTotalValue * tempmultiple).ToString("#0"));
		
		double resultPercentPoint = 0;
		
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
			resultPercentPoint += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.REBIRTH_STAGE];
		
		resultPercentPoint += MonoSingleton<dataScr>.Instance.relicOption._RebirthStage[0];
		
		// A bonus sum of 500 multiplies by 1.05, so 125 becomes 131.25.
		stageValue *= (1 + (resultPercentPoint / 10000d));
		
		// The player level part is level / FORMULA row 24, then raised by hero tap bonus 25 plus
		// the relic rebirth-player option.
		double lvValue = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.LV, USER_COLUMN.VALUE, 1) / MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_POINT_PLAYER_LV_WEIGHT);
		
		resultPercentPoint = 0;
		
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
			resultPercentPoint += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.REBIRTH_USER];
		
		resultPercentPoint += MonoSingleton<dataScr>.Instance.relicOption._RebirthPlayer[0];
		
		lvValue *= (1 + (resultPercentPoint / 10000d));
		
		double heroLvValue = 0;
		
		// Each hero's level is divided by FORMULA row 25 and summed, then raised by hero tap bonus
		// 26 plus the relic rebirth-hero option.
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
			heroLvValue += MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, i + 1) / MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_POINT_HERO_LV_WEIGHT);
		
		resultPercentPoint = 0;
		
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
			resultPercentPoint += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.REBIRTH_HERO];
		
		resultPercentPoint += MonoSingleton<dataScr>.Instance.relicOption._RebirthHero[0];
		
		heroLvValue *= (1 + (resultPercentPoint / 10000d));
		
		// Stays in the field until the next SetRebirthData call. SetRebirth reads it and does not
		// recompute it.
		totalBonus = stageValue + lvValue + heroLvValue;
		
		// The popup receives the player-level, hero-level, stage and total parts, in that order.
		MonoSingleton<UIPopUpPlayerRebirth>.Instance.SetLabel( Constant.Constant.GetSpace( MonoSingleton<dataScr>.Instance.getLanguageGameData( DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.REBIRTH_INFO ) ), MonoSingleton<dataScr>.Instance.doubleToString(lvValue), MonoSingleton<dataScr>.Instance.doubleToString(heroLvValue), MonoSingleton<dataScr>.Instance.doubleToString(stageValue), MonoSingleton<dataScr>.Instance.doubleToString(totalBonus));
	}

	/// <summary>
	/// Zero until SetRebirthData has run once.
	/// </summary>
	private double totalBonus;	// 가넷

	// 환생
	public void SetRebirth(bool isDouble = false)
	{
		// Counts one more rebirth, pays out the garnet, then resets stage, wave, gold, player
		// level, quests, skills and heroes in the user table. The scene and the grids are reset
		// separately by SetRebirthSceneLoad.
		MonoSingleton<UISkillAndState>.Instance.InitDpsLabel();
		
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.PRESTIGE, USER_COLUMN.VALUE, (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.PRESTIGE, USER_COLUMN.VALUE, 1) + 1).ToString() , 1); // 유저정보 갱신 ( 환생 )
		
		// isDouble doubles only the garnet paid. A totalBonus of 131 adds 262.
		if(isDouble) {
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.GARNET, USER_COLUMN.VALUE, getGarnet() + totalBonus * 2, 1);
		} else {
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.GARNET, USER_COLUMN.VALUE, getGarnet() + totalBonus, 1);
		}

		
		// The rebirth trophy counter is read and raised by one, then checked against its tiers.
		CheckTrophyCount( TROPHY_LIST.REBIRTH, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.REBIRTH + 1) + 1 );

		// 스테이지 , 웨이브 1로
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.STAGE, USER_COLUMN.VALUE, "1", 1);
		// Stage and wave both return to 1.
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.WAVE, USER_COLUMN.VALUE, "1", 1);

		// 골드, 플레이어의 레벨 1로		
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.GOLD, USER_COLUMN.VALUE, "0", 1);

		// The player level goes back to 1 in both the ACTIVE and VALUE columns.
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.LV, USER_COLUMN.ACTIVE, "1", 1);
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.LV, USER_COLUMN.VALUE, "1", 1);
		
		MonoSingleton<BasicCalculator>.Instance.ResetQuestData();

		// 스킬 잠금
		for(int i = 0; i < 5; i ++) {
			// Clears the five rows SKILL1 to SKILL1 + 4, both the unlock state and the level.
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.SKILL1 + i, USER_COLUMN.ACTIVE, "0", 1);
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.SKILL1 + i, USER_COLUMN.VALUE, "0", 1);
		}

		// 유닛 잠금, 첫번째 기본유닛만 해금

		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
		{
			// Every hero is reset: the first is unlocked with level GetHeroAddBasicLvValue(0) + 1,
			// the second is marked "1" as next, and the rest are locked at level "0". VALUE2 is
			// set to "0" for all.
			string heroActive = "0";
			string heroLevel = "0";
			string heroTransLv = "0";
			
			if(i == 0) {
				heroActive = "2";
				heroLevel = (MonoSingleton<BasicCalculator>.Instance.GetHeroAddBasicLvValue(i) + 1).ToString();
			} else if(i == 1) {
				heroActive = "1";
			}

			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, heroActive, i + 1);
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE, heroLevel, i + 1);
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, heroTransLv, i + 1);		
		}

		// Reads back the stage just set to 1, so the panel shows stage 1 with the name of the
		// current stage map row.
		double stageNum = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
		GetUIIngamePanel().SetStage(stageNum, MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STAGE_MAP, (int)STAGE_MAP_COLUMN.NAME_E, Constant.Constant.GetStage() ), false);

		GetUIIngamePanel().SetWaveText(1);
		
		// Clears the HERO_ACT row of each hero, the same reset StageChange does when the map block
		// changes.
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO_ACT_01 + i, USER_COLUMN.VALUE, "0", 1);
		
		// The lifetime total adds totalBonus once, even when isDouble doubled the garnet paid.
		MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.TOTAL_REBIRTH_POINT, USER_COLUMN.VALUE, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_REBIRTH_POINT, USER_COLUMN.VALUE, 1) + totalBonus, 1);

		// Rebirth play time is reset both in the saved row and in dataScr's start value.
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.PLAY_TIME_REBIRTH, USER_COLUMN.VALUE, "0", 1);
		MonoSingleton<dataScr>.Instance.startTimeRebirth = 0;
	}

	// 환생 씬 로드
	public void SetRebirthSceneLoad()
	{
			// The order is: stop the stage and the skills, rebuild the skill table from the reset
			// rows, rebuild every buff, turn the effects off, then recompute power for all heroes
			// with -1. The data from SetRebirth must already be written.
			stageMan.setState(STAGE_STATE.IDLE);

			MonoSingleton<UISkillManager>.Instance.stopAllSkill();
			
			SettingSkill();
			
			buffSet();
			effBottom.allDisable();
			
			updateUnitPower(-1);
			
			// Each built grid is emptied and its flag cleared, so the next tab click rebuilds it
			// from the reset data. The jewel and add-contents grids are not touched.
			if(playerGrid != null) {
				playerGrid.ClearItem(true);
				playerInit = false;
			}
			
			if(heroGrid != null) {
				heroGrid.ClearItem(true);
				heroInit = false;
			}
			
			if(relicGrid != null) {
				relicGrid.ClearItem(true);
				relicInit = false;
			}
			
			if(itemGrid != null) {
				itemGrid.ClearItem(true);
				itemInit = false;
			}

			if(questGrid != null) {
				questGrid.ClearItem(true);
				questInit = false;
			}

			// The menu is closed before the scene init coroutine starts. IsRebirthSceneInit is
			// then set.
			MonoSingleton<UIBottomMenu>.Instance.ClickCloseButton();
			
			StartCoroutine(mainManager.Instance.sceneInit());
			
			HBUtility.Instance.IsRebirthSceneInit = true;
		
		// Two seconds later the gold is written as 0 through SetGold, which also refreshes the
		// open tab and the gold label.
		awsScr.Instance.delayFunc( 2.0f, () => {
			
			SetGold( 0 );
		});
	}
	
	/// <summary>
	/// Returns the SCENE column of the stage map row that Constant.GetStage selects. The stage
	/// parsed here is used only for the store check.
	/// </summary>
	public string GetStageName()
	{
		int stage = 1;
		// If parsing fails, the error is logged and TryParse leaves stage at 0. 0 % 10 is 0, so
		// the store check can still pass.
		if(!Int32.TryParse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.STAGE, USER_COLUMN.VALUE, 1), out stage))
			Debug.LogError("wave data not found");

		// PlayerPrefs.GetInt returns 0 for a key that was never set. The store panel is scheduled
		// on stages 10, 20, 30 and so on, until "store" becomes nonzero, and only in FLIGHT mode.
		if( PlayerPrefs.GetInt( "store" ) == 0 && stage % 10 == 0 && mainManager.Instance.test == TEST.FLIGHT ) {
			StartCoroutine( setVisibleStore() );
		}

		return MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.STAGE_MAP, (int)STAGE_MAP_COLUMN.SCENE, Constant.Constant.GetStage());
	}
	
// REAL STORE REVIEW
	private IEnumerator setVisibleStore()
	{
		yield return new WaitForSeconds(2.0f);
		
		GetUIIngamePanel().VisiblePlayStore();
	}

	/// <summary>
	/// Moves the saved position forward by one wave and returns which kind of step happened. The
	/// tenth wave moves to the next stage and schedules StageChange. A new stage whose number ends
	/// in 1 reports NEXT_MAP.
	/// </summary>
	public STAGE_FINITE_STATE NextWave()
	{
		double tempStageNum = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
		double tempWaveNum = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.WAVE, USER_COLUMN.VALUE, 1);

		// The best progress is stored as stage × 10 + wave and is only ever raised. Stage 7 wave 4
		// gives 74.
		if( MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.MAX_STAGE, USER_COLUMN.VALUE, 1) < tempStageNum * 10 + tempWaveNum ) {
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.MAX_STAGE, USER_COLUMN.VALUE, (tempStageNum * 10 + tempWaveNum).ToString(), 1);
		}

		tempWaveNum = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.WAVE, USER_COLUMN.VALUE, 1);
		
		// Wave 10 counts a BOSS_SKILL trophy, resets the wave to 1 and raises the stage.
		// tempWaveNum is reused to hold the stage number.
		if((tempWaveNum % 10) == 0) {
			CheckTrophyCount( TROPHY_LIST.BOSS_SKILL, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.BOSS_SKILL + 1) + 1 );
			
			tempWaveNum = 1;
			
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.WAVE, USER_COLUMN.VALUE, tempWaveNum.ToString(), 1);
			
			tempWaveNum = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
			tempWaveNum++;
			
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.STAGE, USER_COLUMN.VALUE, tempWaveNum.ToString(), 1);

			// The STAGE trophy takes the new stage number directly, not an increment.
			CheckTrophyCount( TROPHY_LIST.STAGE, tempWaveNum );

			// 다음 스테이지에 들어가면, 넘어간다.
			bool map = (((tempWaveNum - 1) % 10) == 0);

			// Stage 11 gives (11 - 1) % 10 = 0, so the map flag is true: a 2 s delay and NEXT_MAP.
			// Stage 8 gives a 1 s delay and NEXT_STAGE.
			awsScr.Instance.delayFunc(map ? 2.0f : 1.0f , () => {
				StageChange();
			});
			
			if(map) {
				return STAGE_FINITE_STATE.NEXT_MAP;
			} else {
				return STAGE_FINITE_STATE.NEXT_STAGE;
			}
		} else {
			// Every wave that is not the tenth counts one MONSTER_KILL.
			CheckTrophyCount( TROPHY_LIST.MONSTER_KILL, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.MONSTER_KILL + 1) + 1 );

			tempWaveNum++;
			
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.WAVE, USER_COLUMN.VALUE, tempWaveNum.ToString(), 1);
			
			// The label shows 10 for a multiple of 10 and wave % 10 otherwise. Going from wave 9
			// to 10 shows 10.
			if((tempWaveNum % 10) == 0) {
				GetUIIngamePanel().SetWaveText(10);

			} else {
				GetUIIngamePanel().SetWaveText((tempWaveNum % 10));
			} 

			// Runs only on a plain wave step, after the wave has been saved.
			MonoSingleton<awsScr>.Instance.getCurrency();

			return STAGE_FINITE_STATE.NEXT_WAVE;
		}
		
		
	}
	
	/// <summary>
	/// Going forward, it reads the stage NextWave already raised, and the old stage is one less.
	/// Going back, it lowers the stage and resets the wave. A change of ten-stage map block, or any
	/// step back, reloads the scene and the hero buffs.
	/// </summary>
	public void StageChange(bool backStage = false)
	{
		double tempStageNum = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
		double oldStageNum = tempStageNum;
		
		// Example: stage 25 with STAGE_BACK 5 gives 20, and stage 3 gives 1.
		if(backStage) {
			// Going back subtracts FORMULA row 58, and stays at stage 1 when that would go below 1.
			tempStageNum = tempStageNum - MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.STAGE_BACK) < 1 ? 1 : tempStageNum - MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.STAGE_BACK);
			
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.STAGE, USER_COLUMN.VALUE, tempStageNum.ToString(), 1);
			MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.WAVE, USER_COLUMN.VALUE, "1", 1);
			
			// Tutorial 5 is shown on a step back while "chap5" is unset and awsScr.getIDentity()
			// is true.
			if( PlayerPrefs.GetInt( "chap5" ) == 0 && awsScr.Instance.getIDentity() == true ) {
				MonoSingleton<UITutorialSystem>.Instance.SetTutorialNum( 5 );
			}

			MonoSingleton<UIBattlePage>.Instance.Clear();
			
		} else {
			// Only the forward path takes one off the old stage. On the back path the old stage
			// stays at the value before the step.
			oldStageNum -= 1;
		}
		
		// Integer division groups stages 1–10 as block 0 and 11–20 as block 1. Going forward from
		// 10 to 11 changes the block, and 7 to 8 does not. Going back from 25 to 20 moves from
		// block 2 to block 1.
		int newMapBlock = System.Convert.ToInt32(tempStageNum-1) / 10;
		int oldMapBlock = System.Convert.ToInt32(oldStageNum-1) / 10;
		
		bool isChange = !(newMapBlock == oldMapBlock);
		
		GetUIIngamePanel().SetStage(tempStageNum, MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STAGE_MAP, (int)STAGE_MAP_COLUMN.NAME_E, Constant.Constant.GetStage()),isChange);
		GetUIIngamePanel().SetWaveText(1);

		// Clears each HERO_ACT row, reloads the scene, refreshes an already built hero grid, and
		// rebuilds only the hero buffs. Relic buffs are left as they are.
		if(isChange || backStage) {
			for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.HERO_ACT_01 + i, USER_COLUMN.VALUE, "0", 1);

			StartCoroutine(mainManager.Instance.sceneInit());
			
			if(heroGrid != null) {
				heroGrid.UpdateAllCellData();
			}
			
			UserDataManager.Instance.buffSet(true);
		}
	}
	
	/// <summary>
	/// Resets only the saved wave and stage. Labels and the scene are not updated here.
	/// </summary>
	public void setReStage() // 완료 되었을 경우.
	{
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.WAVE, USER_COLUMN.VALUE, 1.ToString(), 1);
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.STAGE, USER_COLUMN.VALUE, 1.ToString(), 1);
	}
	
	/// <summary>
	/// Allocates the hero and relic buff arrays from the table row counts and fills the lookup
	/// tables. Must run before buffSet and before any reader of the tables.
	/// </summary>
	public void SetBuffSetting()
	{
		_heroBuff = new heroBuff[MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count];
		_heroBuffDef = new heroBuff[MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count];

		_relicBuff = new relicBuff[MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count];
		
		// The two hero sizes are equal, so the first check inside the loop always passes. Only the
		// 700 skill entries are cut short.
		int tempHeroSize = 10000, tempHeroSize2 = 10000, tempPlayerSkillSize = 700;

		heroAp2_Pow = new double[ tempHeroSize ];
		heroLvCostVal_Pow = new double[ tempHeroSize ];
		tapDamageVal2_Pow = new double[ tempHeroSize2 ];
		playerLvCostVal2_Pow = new double[ tempHeroSize2 ];
		playerSkillCost_Pow = new double[ tempPlayerSkillSize ];
		playerLvCostVal1_Mul = new double[ tempHeroSize2 ];
		tapDamageVal1_Mul = new double[ tempHeroSize2 ];


		double heroAp2 = MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.HERO_AP_VAL2 );										
		double heroLvCostVal = MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.HERO_LVUP_COST_VAL1 );								
		double tapDamageVal2 = MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.TAP_DAMAGE_VAL2 );									
		double playerLvCostVal2 = MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.PLAYER_LVUP_COST_VAL2 );							
		double playerSkillCost = MonoSingleton<dataScr>.Instance.getGameDataDouble( DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.PLAYER_SKILL_LVUP_COST_VAL1 );							
		double playerLvCostVal1 = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.PLAYER_LVUP_COST_VAL1);							
		double tapDamageVal1 = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.TAP_DAMAGE_VAL1);								

		for( int i = 0; i < tempHeroSize; i++ )
		{
			// Entry i is base^i: a base of 1.1 gives 1, 1.1, 1.21 and so on. For a base above 1,
			// Math.Pow gives positive infinity once the result passes the largest double.
			heroAp2_Pow[i] = Math.Pow( heroAp2, i );
			heroLvCostVal_Pow[i] = Math.Pow( heroLvCostVal, i );

			if( i < tempHeroSize2 )
			{
				tapDamageVal1_Mul[i] = tapDamageVal1 * i;
				tapDamageVal2_Pow[i] = Math.Pow( tapDamageVal2, i );
				playerLvCostVal1_Mul[i] = playerLvCostVal1 * i;
				playerLvCostVal2_Pow[i] = Math.Pow( playerLvCostVal2, i );
			}

			// Only entries 0 to 699 of the skill cost table are filled.
			if( i < tempPlayerSkillSize )
				playerSkillCost_Pow[i] = Math.Pow( playerSkillCost, i );
		}
	}

	/// <summary>
	/// A full call replaces dataScr.relicOption with a new RelicOption and rebuilds every relic
	/// buff before the hero buffs. onlyUnit skips the relic step and rebuilds only the two hero
	/// buff arrays. The arrays from SetBuffSetting must exist.
	/// </summary>
	public void buffSet(bool onlyUnit = false)
	{
		if( !onlyUnit )
		{
			MonoSingleton<dataScr>.Instance.relicOption = new RelicOption();
			
			for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; i++)
			{
				_relicBuff[i] = new relicBuff(i + 1);
				
				_relicBuff[i].getBuffs(true);
			}
			
		}

		// Each hero gets two new buff objects, built with the second getBuffs flag false and true.
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++) {
			_heroBuff[i] = new heroBuff(i + 1);
			_heroBuff[i].getBuffs( true, false );

			_heroBuffDef[i] = new heroBuff(i + 1);
			_heroBuffDef[i].getBuffs( true, true );
		}
	}
	
	/// <summary>
	/// heroIndex -1 refreshes the buffs of every hero. A given index with relic false refreshes
	/// only that hero. A given index with relic true skips the refresh. Every hero's attack power
	/// is then reset, and the player is levelled last.
	/// </summary>
	public void updateUnitPower(int heroIndex, bool relic = false)
	{
		if(heroIndex == -1 || !relic)
		{
			for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++) {
				
				if(i == heroIndex || heroIndex == -1) {
					_heroBuff[i].getBuffs(false, false);
					_heroBuffDef[i].getBuffs(false, true);
				}
			}
		}
		// SetAttackPower receives true only for the given hero. With -1, every hero receives
		// false.
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++) {
			GetUnitManager()._troopList[0][i]._unit[0]._attribute.SetAttackPower(i == heroIndex);
		}
		
		GetUnitManager().LevelUpPlayer();
	}
	
	/// <summary>
	/// idSeq is the one-based relic row, so relic 1 uses index 0.
	/// </summary>
	public void SetRelicBuff(int idSeq)
	{
		_relicBuff[idSeq - 1].getBuffs(false);
	}

	/// <summary>
	/// Zero-based index. Returns null before SetBuffSetting. getRewardGold and SetRebirthData read
	/// tapValue from the result directly.
	/// </summary>
	public heroBuff GetHeroBuff(int charNum)
	{
		if(_heroBuff == null)
			return null;
		return _heroBuff[charNum];
	}

	public heroBuff GetHeroBuffDef(int charNum)
	{
		if(_heroBuffDef == null)
			return null;
	
		return _heroBuffDef[charNum];
	}

	/// <summary>
	/// Zero-based index with no null check, so a full buffSet call must have run first.
	/// </summary>
	public relicBuff GetRelicBuff(int relicIndex )
	{
		return _relicBuff[relicIndex];
	}
	
	/// <summary>
	/// A nonzero amount is taken from the garnet value and added to the lifetime usage total. There
	/// is no floor at zero. The label on child 4 of the relic panel is always rewritten, which is
	/// how ClickBottomMenu refreshes it with 0.
	/// </summary>
	public void useGarnet( double garnet )
	{
		if( garnet != 0 )
		{
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.GARNET, USER_COLUMN.VALUE, getGarnet() - garnet, 1);
			
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.TOTAL_REBIRTH_POINT_USE, USER_COLUMN.VALUE, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_REBIRTH_POINT_USE, USER_COLUMN.VALUE, 1) + garnet, 1);
		}
		
		MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(4).GetComponent<UILabel>().text = Constant.Constant.GetTextUnit(getGarnet(), false);
	}
	
	/// <summary>
	/// Adds to the garnet value without touching any total, then rewrites the same relic panel
	/// label.
	/// </summary>
	public void addGarnet(double garnet)
	{
		MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.GARNET, USER_COLUMN.VALUE, getGarnet() + garnet, 1);
		
		MonoSingleton<UIBottomMenu>.Instance.getRelicPanel().transform.GetChild(4).GetComponent<UILabel>().text = Constant.Constant.GetTextUnit(getGarnet(), false);
	}

	public double getGarnet()
	{
		return MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.GARNET, USER_COLUMN.VALUE, 1);
	}

	/// <summary>
	/// Hands the product id to awsScr.purchase. Nothing is credited in this method.
	/// </summary>
	public void buyJewel(string id)
	{
		awsScr.Instance.purchase(id);
		return;
	}
	
	// 젬 내역
	public double GetJewel()
	{
		return MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOPAZ, USER_COLUMN.VALUE, 1);
	}

	public void zeroJewel()
	{
	}

	/// <summary>
	/// With direct, the amount is added to TOPAZ and TOTAL_TOPAZ at once, and action is not called.
	/// Otherwise the amount goes to awsScr.modifyTopaz. Its callback adds the returned value t,
	/// then passes t to action when action is given.
	/// </summary>
	public void addJewel(double TopazCount, Action<double> action = null, bool direct = false)
	{
		Action<double> add = (topaz) =>
		{
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.TOTAL_TOPAZ, USER_COLUMN.VALUE, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_TOPAZ, USER_COLUMN.VALUE, 1) + topaz, 1);
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.TOPAZ, USER_COLUMN.VALUE, GetJewel() + topaz, 1);

			GetUIIngamePanel().SetLabelJewel(GetJewel());
		};

		if(direct) {
			add(TopazCount);
			TopazCount = 0;
		} else {
			MonoSingleton<awsScr>.Instance.modifyTopaz(TopazCount, (t) =>
			{
				add(t);
				
				if(action != null)
				{
					action(t);
				}
			});
		}
	}

	public void useJewel(double TopazCount, Action<double, itemCellData> action, itemCellData obj = null )
	{
		// The server is sent the negative amount, and the callback adds the returned value to
		// TOPAZ and subtracts it from the usage total, so the total grows; action must not be null.
		MonoSingleton<awsScr>.Instance.modifyTopaz(-TopazCount, (t) =>
		{
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.TOTAL_TOPAZ_USE, USER_COLUMN.VALUE, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_TOPAZ_USE, USER_COLUMN.VALUE, 1) - t, 1);
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.TOPAZ, USER_COLUMN.VALUE, GetJewel() + t, 1);
			
			GetUIIngamePanel().SetLabelJewel(GetJewel());
			
			// obj is passed through unchanged so the caller receives the cell it started from.
			action(t, obj);
		});
	}

	// 골드 내역
	public double GetGold()
	{
		return MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.GOLD, USER_COLUMN.VALUE, 1);
	}

	/// <summary>
	/// Takes the cost from the gold and stops at zero: 100 gold with a cost of 150 leaves 0.
	/// SetGold is called with final true, so the open tab refreshes.
	/// </summary>
	public void useGold( double upgradeGold )
	{
		double resetGold = UserDataManager.Instance.GetGold() - upgradeGold;
		
		if(resetGold <= 0) {
			resetGold = 0;
		}
		
		UserDataManager.Instance.SetGold(resetGold);
	}

	public void addGold( double gold, bool final = true, int rewardMultiple = 1, double addStage = 0, bool itemShop = false )
	{
		// With the default rewardMultiple of 1, the gold passed in is replaced by getRewardGold ×
		// rewardMultiple. A reward of 40 with a multiple of 3 gives 120. To add a fixed amount,
		// pass rewardMultiple 0 and addStage 0.
		if(rewardMultiple != 0 || addStage != 0) {

			gold = getRewardGold(addStage, 0, itemShop) * rewardMultiple;
		}
		// The GOLD trophy gets this single gain. CheckTrophyCount keeps only the largest value, so
		// it tracks the biggest single gain.
		CheckTrophyCount( TROPHY_LIST.GOLD, gold );

		// The gain is added to the stored gold, then the total is written.
		SetGold( gold + UserDataManager.Instance.GetGold(), final );
	}
	
	/// <summary>
	/// At most one tutorial branch runs per call, checked in the order chap2, chap4, chap3, chap9,
	/// chap10. The gold is then saved. With final, the open tab and the auto-quest cost check are
	/// refreshed. The gold label is always rewritten.
	/// </summary>
	public void SetGold(double gold, bool final = true)
	{
		// The first unset chapter whose gold threshold is passed wins. For gold 100 with chap2
		// done and chap4 unset, 100 is not above 108, so tutorial 3 is shown if chap3 is unset.
		if(PlayerPrefs.GetInt("chap2") == 0 && 6<gold) {
			MonoSingleton<UITutorialSystem>.Instance.SetTutorialNum(2);
		}else if(PlayerPrefs.GetInt("chap4") == 0 && 108<gold) {
			MonoSingleton<UITutorialSystem>.Instance.SetTutorialNum(4);
		}else if(PlayerPrefs.GetInt("chap3") == 0 && 95<gold) {
			MonoSingleton<UITutorialSystem>.Instance.SetTutorialNum(3);
		}
		else if(PlayerPrefs.GetInt("chap9") == 0 && MonoSingleton<BasicCalculator>.Instance.GetQuestIncreaseValue(1, 0)<gold) {
			// If quest 1 already has a level, chap9 is marked done without showing the tutorial.
			if(MonoSingleton<BasicCalculator>.Instance.GetCurrentQuestLV(1) != 0) {
				PlayerPrefs.SetInt("chap9", 1);
			}
			
			// Tutorial 9 is shown only after chapters 2, 3 and 4 are done and while quest 1 is
			// still at level 0.
			if(PlayerPrefs.GetInt("chap2") == 1 && PlayerPrefs.GetInt("chap4") == 1 && PlayerPrefs.GetInt("chap3") == 1) {
				if(MonoSingleton<BasicCalculator>.Instance.GetCurrentQuestLV(1) == 0 ) {
					MonoSingleton<UITutorialSystem>.Instance.SetTutorialNum(9);
				}
			}
		}
		else if(PlayerPrefs.GetInt("chap10") == 0 && MonoSingleton<BasicCalculator>.Instance.GetAutoQuestCost(1)<gold) {
			// If auto quest 1 is already on, chap10 is marked done. Otherwise tutorial 10 is shown
			// once quest 1 has a level and chapters 2, 3 and 4 are done.
			if(MonoSingleton<BasicCalculator>.Instance.GetEnabledAutoQuest(1) != 0) {
				PlayerPrefs.SetInt("chap10", 1);
			}else if(MonoSingleton<BasicCalculator>.Instance.GetCurrentQuestLV(1) != 0 ) {
				if( PlayerPrefs.GetInt("chap2") == 1 && PlayerPrefs.GetInt("chap4") == 1 && PlayerPrefs.GetInt("chap3") == 1 ) {
					MonoSingleton<UITutorialSystem>.Instance.SetTutorialNum(10);
				}
			}
		}

		MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.GOLD, USER_COLUMN.VALUE, gold, 1);
		
		// With final false, the gold is saved and the label updated, but the tab is not rebuilt.
		if(final) {
			ClickBottomMenu(MonoSingleton<UIBottomMenu>.Instance.GetButtonNum());

			if(MonoSingleton<HBAutoQuestManager>.Instance != null) {
				MonoSingleton<HBAutoQuestManager>.Instance.CheckForLackOFCost();
			}
		}
		
		GetUIIngamePanel()._goldLabel.text = Constant.Constant.GetTextUnit(MonoSingleton<UserDataManager>.Instance.GetGold(), false);
	}
	
	/// <summary>
	/// The trophy counter is kept in VALUE3 of row trophyType + 1 and only ever raised. Callers
	/// pass either the stored counter plus one or an absolute amount such as a stage number.
	/// </summary>
	public void CheckTrophyCount( TROPHY_LIST trophyType, double value )
	{
		if( MonoSingleton<dataScr>.Instance.getUserDataDouble( USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)trophyType + 1 ) < value )
		{
			MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, value, (int)trophyType + 1);
		}
			
		// completeNum is the number of tiers already claimed, stored in the VALUE column. Claiming
		// happens in SetTrophyValue.
		int completeNum = (int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, (int)trophyType + 1);
		
		// Returns when the claimed count is greater than the number of tiers. Equal counts run an
		// empty loop.
		if(MonoSingleton<dataScr>.Instance.achieveList[(int)trophyType].options.Count < completeNum)
			return;
		
		// Every unclaimed tier whose threshold the stored counter meets writes its number, so the
		// last met tier wins.
		value = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)trophyType + 1);
		// Example: thresholds 10, 50 and 100, nothing claimed and a counter of 60. VALUE2 becomes
		// "1" and then "2", and the notice is raised twice.
		for(int i=completeNum; i<MonoSingleton<dataScr>.Instance.achieveList[(int)trophyType].options.Count; i++)
		{
			if(MonoSingleton<dataScr>.Instance.achieveList[(int)trophyType].options[i]._countValue <= value)
			{
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE2, (i + 1).ToString(), (int)trophyType + 1);
				GetUIIngamePanel().SetTrophyNotice();
			}
		}
	}
	
	/// <summary>
	/// seq is the one-based trophy row. The topaz reward goes through the server, and its callback
	/// refreshes the open tab. The claimed count is raised at once, without waiting for that
	/// callback.
	/// </summary>
	public void SetTrophyValue( int seq, int jewelCount )
	{
		addJewel( jewelCount, (success) => {
			ClickBottomMenu(MonoSingleton<UIBottomMenu>.Instance.GetButtonNum());
		}, false);
		
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE, seq) + 1).ToString() , seq );
		
		// Claims on row 1 do not raise the ACHIEVEMENT counter.
		if(seq != 1)
			CheckTrophyCount( TROPHY_LIST.ACHIEVEMENT, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.ACHIEVEMENT + 1) + 1 );
	}
	
	/// <summary>
	/// Computes the enemy gold at the current stage and wave, offset by addStage and addWave. It
	/// then adds the enemy-gold bonus counted in hundredths of a percent. Needs the hero buff array
	/// from SetBuffSetting.
	/// </summary>
	public double getRewardGold(double addStage = 0, double addWave = 0, bool itemShop = false)
	{
		double tempStageNum = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1) + addStage;
		double tempWaveNum = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.WAVE, USER_COLUMN.VALUE, 1) + addWave;

		// Offsets that push the stage or wave below 1 are held at 1.
		if(tempStageNum < 1) {
			tempStageNum = 1;
		}
		
		if(tempWaveNum < 1) {
			tempWaveNum = 1;
		}

		// Shop rewards always use wave 1 of the stage.
		if(itemShop) {
			tempWaveNum = 1;
		}

		double rewardGold = MonoSingleton<BasicCalculator>.Instance.GetEnemyReward(tempStageNum, tempWaveNum);
		
		double enemyGoldResult = 0;

		// The bonus is summed from every hero's ENEMY_GOLD entry plus the relic enemy-gold option.
		for(int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
			enemyGoldResult += UserDataManager.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.ENEMY_GOLD];

		enemyGoldResult += MonoSingleton<dataScr>.Instance.relicOption._EnemyGold[0];
		
		// Rewards and bonuses below 1 count as 0.
		if(rewardGold < 1) {
			rewardGold = 0;
		}
		
		if(enemyGoldResult < 1) {
			enemyGoldResult = 0;
		}
		
		// Example: a reward of 200 with a bonus of 2500 adds 200 × 2500 × 0.0001 = 50, which gives
		// 250.
		rewardGold += rewardGold * enemyGoldResult * 0.0001;

		return rewardGold;
	}

	/// <summary>
	/// Stops speed-hack detection, turns off the main camera and pauses the bottom effects. Play
	/// time and skill data are saved before the unit restart, the asset unload and the removal of
	/// persistent objects.
	/// </summary>
	public void reLoad()
	{
		SpeedHackDetector.StopDetection();
		
		Camera.main.enabled = false;
		
		UserDataManager.Instance.effBottom.OnApplicationPause(true);
		
		MonoSingleton<dataScr>.Instance.setPlayTime();
		MonoSingleton<UISkillManager>.Instance.SaveData();
		
		MonoSingleton<UnitManager>.Instance.restart();
		MonoSingleton<mainManager>.Instance.UnloadAssets();
		
		dontDestroyManager.deleteDontDestroyObj();
		
		// Loads the scene at build index 0.
		SceneManager.LoadScene(0);
	}
}
