/*
 * Runs the battle for one user-controlled unit, a row of hero troops and a row of enemy troops.
 * Both rows live in _troopList: index 0 holds the heroes and index 1 holds the enemies of the
 * current wave. Init calls UnitInit once to build start points, the unit factory, pooled effects
 * and the user and hero troops. It then starts BattleStart, which spawns the wave's enemies from
 * the stored stage and wave, parents them in the scene and sets _isBattleStart so Update ticks
 * every troop. When TroopAnnihilation finds a side with no active lead unit, BattleEnd stops all
 * troops and then either moves to the next wave and re-enters BattleStart, or plays the defeat
 * sequence and changes stage. UnitInit must run first, because methods such as Update, GetTroop
 * and LevelUpPlayer index _troopList or playerUnit directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MarchingBytes;
using UnityEngine;

/// <summary>
/// The unit factory is built from an EffectManager fetched with GetComponent, so that component
/// must be on the same GameObject as this one.
/// </summary>
public class UnitManager : MonoSingleton<UnitManager>
{
	/// <summary>
	/// Holds two rows. Row 0 is the same array object as _playerTroopControllers, one troop per
	/// hero table row. Row 1 has six enemy slots, of which only the first EnemyCount are filled.
	/// The outer array is created only on the first UnitInit.
	/// </summary>
	public TroopController[][] _troopList { get; private set; }

	private GameObject _rangeBound;
	
	/// <summary>
	/// Reuse list searched by EnemyTroopArrangement. A unit whose prefab name matches the new
	/// enemy's is taken out of this list and refilled to full HP instead of being instantiated.
	/// </summary>
	protected readonly List<UnitBase> _enemyUnits = new List<UnitBase>();

	/// <summary>
	/// Set true at the end of BattleStart. Set false when a side is wiped out or a boss wave is
	/// forced. Update only ticks troops while it is true.
	/// </summary>
	[HideInInspector]
	public bool _isBattleStart;
	
	/// <summary>
	/// Sized in UnitInit to the hero table's row count. Slot i is read from the start point child
	/// "player" + i.
	/// </summary>
	private Vector3[] _startDummyPlayerPostion;
	/// <summary>
	/// Six enemy spawn points, read from the children "enemy0" to "enemy5". Slot 0 is also the
	/// point every new unit turns to face, and the source of _enemyViewDirection.
	/// </summary>
	private Vector3[] _startDummyEnemyPostion = new Vector3[6];

	/// <summary>
	/// Local offsets for soldier units 1 and 2 under their lead unit, indexed as index - 1.
	/// </summary>
	private readonly Vector3[] _soliderPostion = new Vector3[]{new Vector3(1, 0, -2), new Vector3(-1, 0, -2)};

	/// <summary>
	/// Where the user unit is placed, read from the start point child "userPosition".
	/// </summary>
	private Vector3 _userPosition;
	/// <summary>
	/// Despite the name, this holds the average of all player start points, which is a position.
	/// For example, points (0,0,0) and (2,0,0) average to (1,0,0). With enemy slot 0 at (1,0,10),
	/// the facing (enemy - player).normalized is (0,0,1).
	/// </summary>
	private Vector3 _playerViewDirection;
	/// <summary>
	/// A copy of enemy start point 0. Subtracting _playerViewDirection from it gives the forward
	/// vector for the player side, and the reverse gives it for the enemy side.
	/// </summary>
	private Vector3 _enemyViewDirection;
	
	/// <summary>
	/// One entry per user skill slot, 0 to 4. A value of -1 means the slot is ready. UseUserSkill
	/// stores the duration and refuses to fire while the entry is not -1, and ResetSkillCoolTime
	/// puts -1 back.
	/// </summary>
	protected float[] _actionSkillTime = new float[5];

	public UIIngamePanel _uiIngame;

	private MakeUnit _makeUnit;

	/// <summary>
	/// The user's own troop, built by MakeUser from PLAYER table row 1. It is not part of
	/// _troopList, so every place that stops or starts troops calls it separately.
	/// </summary>
	public TroopController playerUnit;

	private GameObject objectPool;

	/// <summary>
	/// Found once in UnitInit through the scene object named "ObjectPool(Clone)". That object must
	/// already exist, or UnitInit throws when it reads the component.
	/// </summary>
	private EasyObjectPool pool;

	/// <summary>
	/// AllParent, PlayerParent and EnemyParent are created lazily by MakeHierarchy and group units
	/// in the scene.
	/// </summary>
	private GameObject allParent;
	private GameObject playerParent;
	private GameObject enemyParent;

	/// <summary>
	/// Set to the number of enemies spawned for the wave, and decremented by each enemy-side
	/// TroopAnnihilation call.
	/// </summary>
	public int EnemyCount;
	/// <summary>
	/// Selects between the full first-time build and the lighter reset branch in UnitInit.
	/// </summary>
	private bool initTrue;

	public GameObject rangeParent;

	/// <summary>
	/// Created once, with one controller per hero row, and reused across waves and calls to
	/// BackWave.
	/// </summary>
	private TroopController[] _playerTroopControllers;

	private Dictionary<int, CsvUserData> _playerUnitList;

	/// <summary>
	/// The number of enemies in the current wave, either 1 or 2. EnemyTroopArrangement also reads
	/// it to choose spawn slots.
	/// </summary>
	private int randEnemy;

	/// <summary>
	/// Overwritten by each arranged enemy, so after MakeEnemyUnit it holds the last enemy's name,
	/// including on non-boss waves.
	/// </summary>
	private string bossName;

	/// <summary>
	/// Builds or resets the units, then starts the battle coroutine. That coroutine waits at least
	/// 0.1 s before spawning enemies.
	/// </summary>
	public void Init()
	{
		UnitInit();
		StartCoroutine(BattleStart());
	}

	/// <summary>
	/// Forwards to the user troop, so MakeUser must already have run.
	/// </summary>
	public void UnLockPlayerTap()
	{
		playerUnit.UnLockPlayerTapAttack();
	}

	/// <summary>
	/// The first call builds everything. Later calls only reset each hero to full HP at its start
	/// point in the idle state, and reapply its visibility and rim glow from user data.
	/// </summary>
	private void UnitInit()
	{
		if (!initTrue)
		{
			// Opens the gate that lets TroopAnnihilation start BattleEnd.
			_isEndCoroutine = true;

			// Created only once and kept across scene loads through dontDestroyManager.
			if (rangeParent == null)
			{
				rangeParent = new GameObject("RangeParent");
				dontDestroyManager.donDestroyObj(rangeParent);
				NGUITools.DestroyChildren(rangeParent.transform);
			}
			
			MonoSingleton<UserDataManager>.Instance.SetUnitManager(this);

			// Marks all five skill slots as ready.
			for (int pos = 0; pos < _actionSkillTime.Length; pos++)
			{
				_actionSkillTime[pos] = -1;
			}
		
			_rangeBound = MonoSingleton<mainManager>.Instance.Load("Prefabs/RangeBound");
		
			_uiIngame = FindObjectOfType<UIIngamePanel>();
		
			// Sized before SetStartPosition runs, because that method writes one entry per hero
			// row into this array.
			_startDummyPlayerPostion = new Vector3[MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count];

			// Must run before the view directions and troops are made, because those steps read
			// the start point arrays filled here.
			SetStartPosition();
		
			_makeUnit = new MakeUnit(GetComponent<EffectManager>());
		
			_troopList = new TroopController[2][];
		
			// The enemy reference point and the player centroid computed below give the facing
			// direction used by MakeUser and MakePlayerUnit.
			_enemyViewDirection = _startDummyEnemyPostion[0];

			for (int pos = 0; pos < _startDummyPlayerPostion.Length; pos++)
			{
				_playerViewDirection += _startDummyPlayerPostion[pos];
			}
			// The sum is divided by the number of points to give their average.
			_playerViewDirection /= _startDummyPlayerPostion.Length;
		
			objectPool = GameObject.Find("ObjectPool(Clone)");
			pool = objectPool.GetComponent<EasyObjectPool>();
			// The user unit is made before the heroes. Both must exist before InitPlayerUpGrade,
			// because level slot 5 walks _troopList[0].
			MakeUser();
			_troopList[0] = MakePlayerUnit();
		
		
			// Hands the pool the effect data collected while the units above were instantiated.
			pool.SetEffectData(_makeUnit._effectSaveData);
			// Registers shared effect and coin prefabs under fixed keys, each with its own count
			// argument.
			pool.AddPool("coin", MonoSingleton<mainManager>.Instance.Load("Prefabs/UI/coin"), 20, false,"coin");
			pool.AddPool("Unit_Dead", MonoSingleton<mainManager>.Instance.Load("Effects/Monster_Dead"), 3, false,"dead");
			pool.AddPool("Hero_Dead", MonoSingleton<mainManager>.Instance.Load("Effects/Hero_dead"), 14, false,"hero_dead");
			pool.AddPool("Summon_Effect", MonoSingleton<mainManager>.Instance.Load("Effects/Monster_Summon"), 3, false,"summon");
			pool.AddPool("Player_Warp", MonoSingleton<mainManager>.Instance.Load("Effects/Hero1004_Start"), 2, false,"player_warp");
			pool.AddPool("Player_Skill1", MonoSingleton<mainManager>.Instance.Load("Effects/Hero1004_Skill1"), 1, false,"player_skill1");
			pool.AddPool("Player_Skill2", MonoSingleton<mainManager>.Instance.Load("Effects/Test_Hero_1004_skill2"), 1, false,"player_skill2");
			pool.AddPool("Hit_Effect", MonoSingleton<mainManager>.Instance.Load("Effects/Hit_effect"), 30, false,"hit_effect");
			pool.AddPool("Skill2_Hit_Effect", MonoSingleton<mainManager>.Instance.Load("Effects/Skill2_Hit_effect"), 20, false,"skill2_hit_effect");
			pool.AddPool("Hero_Summon", MonoSingleton<mainManager>.Instance.Load("Effects/Hero_Summon"), 5, false,"hero_Summon");
			pool.AddPool("Hero_Upgrade", MonoSingleton<mainManager>.Instance.Load("Effects/Hero_Upgrade"), 10, false,"hero_Upgrade"); 

			// Resets both power gauges in the UI to 0.
			CheckPowerGage();
			
			// Reapplies the stored levels of user skills 1 to 5.
			InitPlayerUpGrade();
			
			MonoSingleton<UISkillAndState>.Instance.SetDpsLabel(2, 0);

			initTrue = true;
		}
		else
		{
			// Reset branch. Hero row pos maps to user data row pos + 1.
			for (int pos = 0; pos < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; pos++)
			{
				Vector3 temp = _startDummyPlayerPostion[pos];
				// Declared inside the loop, so it is 0 on every pass and only each troop's lead
				// unit is reset.
				int firstLoopCount = 0;
				// The unit is activated before it is reset, and hidden again by the check below
				// when the hero is not available.
				_troopList[0][pos]._unit[firstLoopCount].gameObject.SetActive(true);
				_troopList[0][pos]._unit[firstLoopCount].SetFullHp();
				_troopList[0][pos]._unit[firstLoopCount].SetInitStartPosition(new Vector3(temp.x, 0, temp.z));
				_troopList[0][pos]._unit[firstLoopCount].transform.LookAt(_startDummyEnemyPostion[0]);
				_troopList[0][pos]._unit[firstLoopCount].GetComponent<UnitBase>()._state = UnitBase.UNIT_STATE.IDLE;
				_troopList[0][pos]._unit[firstLoopCount].GetComponent<UnitBase>().SetUnitIdle();
			
				_troopList[0][pos].SetTroopKind(_troopList[0][pos]._unit[firstLoopCount]._attribute._class);
			
				// A hero stays visible only when its HERO ACTIVE value is "2" and its HERO_ACT
				// row, which is HERO_ACT_01 + pos, is not "1". For example, pos 0 with ACTIVE "2"
				// and HERO_ACT_01 "0" stays visible, while ACTIVE "1" hides it.
				if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, pos + 1) != "2" || MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_ACT_01 + (pos+1) - 1, USER_COLUMN.VALUE, 1) == "1")
				{
					_troopList[0][pos]._unit[firstLoopCount].gameObject.SetActive(false);
				}

				// A VALUE2 other than "0" turns on the rim glow, with power 6 and a color chosen
				// by the 1-based hero number. Otherwise rim power is set to 0. The true argument
				// lets inactive children be found.
				if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, pos+1) != "0")
				{
					_troopList[0][pos]._unit[firstLoopCount].gameObject.gameObject.GetComponentInChildren<SkinnedMeshRenderer>(true).material.SetFloat("_RimPower", 6);
					_troopList[0][pos]._unit[firstLoopCount].gameObject.gameObject.GetComponentInChildren<SkinnedMeshRenderer>(true).material.SetColor("_RimColor", MonoSingleton<BasicCalculator>.Instance.GetHeroRimColor((pos+1)));
				}
				else
				{
					_troopList[0][pos]._unit[firstLoopCount].gameObject.gameObject.GetComponentInChildren<SkinnedMeshRenderer>(true).material.SetFloat("_RimPower", 0);
				}
				firstLoopCount++;
			}
			// On a reset only skill slot 1 is made ready again. The other slots keep their state.
			_actionSkillTime[1] = -1;
		}
	}

	/// <summary>
	/// Replaces any previous start point objects with a fresh copy of the prefab and copies out all
	/// spawn positions. The copy needs children named "player0" up to one less than the hero count,
	/// "enemy0" to "enemy5" and "userPosition", or the lookups throw.
	/// </summary>
	private void SetStartPosition()
	{
		if (GameObject.Find("StartPoint") != null)
			Destroy(GameObject.Find("StartPoint"));
		if (GameObject.Find("DummyStartPoint") != null)
			Destroy(GameObject.Find("DummyStartPoint"));
		
		GameObject startPointObj = MonoSingleton<mainManager>.Instance.Load("Prefabs/StartPoint");
		startPointObj = Instantiate(startPointObj) as GameObject;
		
		dontDestroyManager.donDestroyObj(startPointObj);
		
		for (int pos = 0; pos < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; pos++)
		{
			_startDummyPlayerPostion[pos] = startPointObj.transform.FindChild("player" + pos).transform.position;
		}

		for (int pos = 0; pos < _startDummyEnemyPostion.Length; pos++)
		{
			_startDummyEnemyPostion[pos] = startPointObj.transform.FindChild("enemy" + pos).transform.position;
		}
		_userPosition = startPointObj.transform.FindChild("userPosition").transform.position;
		
		// Positions are copied into Vector3 arrays, so they stay valid after the object is
		// deactivated.
		startPointObj.SetActive(false);
	}

	/// <summary>
	/// Applies the saved levels from rows SKILL1 to SKILL5 to slots 1 to 5. Slot 0, tap power, is
	/// not touched here.
	/// </summary>
	private void InitPlayerUpGrade()
	{
		LevelUpPlayer(1, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL1, USER_COLUMN.VALUE, 1));
		LevelUpPlayer(2, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL2, USER_COLUMN.VALUE, 1));
		LevelUpPlayer(3, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL3, USER_COLUMN.VALUE, 1));
		LevelUpPlayer(4, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL4, USER_COLUMN.VALUE, 1));
		LevelUpPlayer(5, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL5, USER_COLUMN.VALUE, 1));
	}

	/// <summary>
	/// Parents units under the holder objects. The player side is grouped only when PlayerParent
	/// does not exist yet, and an existing PlayerTroopN object is reused. The enemy side gets a new
	/// EnemyTroopN holder for each filled slot on every call, and BattleStart clears the old
	/// holders first.
	/// </summary>
	private void MakeHierarchy()
	{
		if (allParent == null)
		{
			allParent = new GameObject("AllParent");
			dontDestroyManager.donDestroyObj(allParent);
		}
		if(playerParent == null)
		{
			playerParent = new GameObject("PlayerParent"); 
			playerParent.transform.parent = allParent.transform;
			
			for (int pos = 0; pos < _troopList[0].Length; pos++)
			{
				if (_troopList[0][pos] != null)
				{
					GameObject parent = GameObject.Find("PlayerTroop" + pos);
					if(parent == null)
						parent = new GameObject("PlayerTroop" + pos);
					parent.transform.parent = playerParent.transform;

					for (int pos2 = 0; pos2 < _troopList[0][pos]._unit.Length; pos2++)
					{
						if (_troopList[0][pos]._unit[pos2] != null)
						{
							_troopList[0][pos]._unit[pos2].transform.parent = parent.transform; 
						}
					}
				}
			}

		}

		if(enemyParent == null)
		{
			enemyParent = new GameObject("EnemyParent");	
			enemyParent.transform.parent = allParent.transform;	
		}

		// Relies on BattleStart having just assigned _troopList[1].
		for (int pos = 0; pos < _troopList[1].Length; pos++)
		{
			if (_troopList[1][pos] != null)
			{
				GameObject parent = new GameObject("EnemyTroop" + pos);
				parent.transform.parent = enemyParent.transform;
				
				for (int pos2 = 0; pos2 < _troopList[1][pos]._unit.Length; pos2++)
				{
					if (_troopList[1][pos]._unit[pos2] != null)
					{
						_troopList[1][pos]._unit[pos2].transform.parent = parent.transform; 
					}
				}
			}
		}
	}

	/// <summary>
	/// Both gauges always start at 0. The UI is only initialised here, not updated.
	/// </summary>
	void CheckPowerGage()
	{
		float playerGauge = 0.0f;
		float enemyGauge = 0.0f;

		_uiIngame.InitPower(playerGauge, enemyGauge);
	}

	/// <summary>
	/// Starts one wave. A wave number divisible by 10 is a boss wave, so wave 20 adds a 0.4 s wait
	/// and the boss UI, while wave 23 does not. After a further 0.1 s, the previous enemies are
	/// destroyed, new ones are spawned and grouped, and every troop is started.
	/// </summary>
	private IEnumerator BattleStart()
	{
		_isEndCoroutine = true;
		
		if (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.WAVE, USER_COLUMN.VALUE, 1) % 10 == 0)
		{
			yield return new WaitForSeconds(0.4f);
			_uiIngame.SetBossBattle();
		}
		yield return new WaitForSeconds(0.1f);
		
		// EnemyParent is null before the first battle. On later waves, destroying its children
		// removes the old holders together with the enemy units parented under them.
		if (enemyParent != null)
		{
			NGUITools.DestroyChildren(enemyParent.transform);
			_troopList[1] = null;
		}
		
		
		if (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.WAVE, USER_COLUMN.VALUE, 1) % 10 == 0)
		{
			_troopList[1] = MakeEnemyUnit(false, true);
		}
		else
		{
			_troopList[1] = MakeEnemyUnit(false, false);
		}
		
		CheckPowerGage();
		MakeHierarchy();
		// Set before the troops start, so Update begins ticking them from the next frame.
		_isBattleStart = true;
		
		MonoSingleton<UISkillManager>.Instance.EnableSkillButton();
		_uiIngame.SetBattleStart();
		
		// The user troop is started with true, and all other troops with false.
		playerUnit.BattleStart(true);
		
		for (int pos = 0; pos < _troopList.Length; pos++)
		{
			if (_troopList[pos] != null)
			{
				for (int pos2 = 0; pos2 < _troopList[pos].Length; pos2++)
				{
					if (_troopList[pos][pos2] != null)
					{
						// Clears the death flag on the lead unit of every troop on both sides
						// before it starts.
						_troopList[pos][pos2]._unit[0]._attribute.isDie = false;
						_troopList[pos][pos2].BattleStart(false);
					}
				}
			}
		}
		yield return null;
	}

	/// <summary>
	/// MakePlayerUnit reuses the existing controllers and refills HP for heroes whose ACTIVE value
	/// is "2". A new wave is then started.
	/// </summary>
	public void BackWave()
	{
		_troopList[0] = MakePlayerUnit();
		StartCoroutine(BattleStart());
	}

	/// <summary>
	/// Refills HP only for available heroes, using the same rule as UnitInit, which is ACTIVE equal
	/// to 2 and a HERO_ACT value that is not "1".
	/// </summary>
	public void restoreHp()
	{
		for (int pos = 0; pos < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; pos++)
		{
			if (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.ACTIVE, pos+1) == 2 && MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_ACT_01 + (pos+1) - 1, USER_COLUMN.VALUE, 1) != "1")
			{
				_troopList[0][pos]._unit[0].SetFullHp();
			}
		}
	}

	/// <summary>
	/// Builds the user troop from PLAYER table row 1, places it at _userPosition and points it
	/// along the player facing.
	/// </summary>
	public void MakeUser()
	{
		int rowIdx = 1;
		playerUnit = TroopArrangement(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.PREFAB, rowIdx), true, 0, (_enemyViewDirection - _playerViewDirection).normalized, true, rowIdx);
	}

	/// <summary>
	/// User troop builder. A lead unit is instantiated from the given prefab when the lead slot is
	/// empty and kept across scene loads; otherwise the existing unit is refilled. It is then
	/// placed at _userPosition, turned toward enemy slot 0, set to idle, and its class decides the
	/// troop kind.
	/// </summary>
	private TroopController TroopArrangement(string _prefab, bool isPlayer, int troopIndex, Vector3 forward, bool isUser, int rowIdx)
	{
		TroopController troop = new TroopController(2);
		troop._unitManager = this;
		troop._gab = 2.0f;
		troop._troopIndex = troopIndex;
		troop._forward = forward;
		troop._isPlayer = isPlayer;

		int firstLoopCount = 0;
		if (troop._unit[firstLoopCount] == null)
		{
			troop._unit[firstLoopCount] = _makeUnit.InstantiateUnit(troop, 0, isPlayer, true, _prefab, 0, isUser, rowIdx,1);
			dontDestroyManager.donDestroyObj(troop._unit[firstLoopCount].gameObject);
		}
		else
		{
			troop._unit[firstLoopCount].SetFullHp();
		}
		troop._unit[firstLoopCount].SetInitStartPosition(_userPosition);
		troop._unit[firstLoopCount].transform.LookAt(_startDummyEnemyPostion[0]);
		troop._unit[firstLoopCount].GetComponent<UnitBase>()._state = UnitBase.UNIT_STATE.IDLE;
		troop.SetTroopKind(troop._unit[firstLoopCount]._attribute._class);

		return troop;
	}

	/// <summary>
	/// Returns the same array on every call, so _troopList[0] and _playerTroopControllers stay one
	/// object. Empty slots are built with a soldier count of 0 and hero row pos + 1.
	/// </summary>
	public TroopController[] MakePlayerUnit()
	{
		if (_playerTroopControllers == null)
		{
			_playerTroopControllers = new TroopController[MonoSingleton<dataScr>.Instance.dataTable[MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.HEROES]].Rows.Count];
		}

		bool isUse = false;
		for (int pos = 0; pos < _playerTroopControllers.Length; pos++)
		{
			if (_playerTroopControllers[pos] == null)
			{
				_playerTroopControllers[pos] = TroopArrangement(null, true, pos, (_enemyViewDirection - _playerViewDirection).normalized, false, 0, (pos + 1));
			}
			else if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, pos + 1) == "2")
			{
				_playerTroopControllers[pos]._unit[0].SetFullHp();
			}
			if (_playerTroopControllers[pos]._unit[0].gameObject.activeSelf)
			{
				isUse = true;
			}
		}
		return _playerTroopControllers;
	}
	
	/// <summary>
	/// Hero troop builder. The prefab comes from HEROES row rowIdx, and troopIndex picks the start
	/// point, with y forced to 0. An unavailable hero is still created but hidden, so AddHero can
	/// reveal it later. For example, rowIdx 3 checks row HERO_ACT_01 + 2.
	/// </summary>
	private TroopController TroopArrangement(CsvUserData heroInfoNull, bool isPlayer, int troopIndex, Vector3 forward, bool isUser, int soliderCount, int rowIdx)
	{
		Vector3 _position = _startDummyPlayerPostion[troopIndex];
		
		TroopController troop = new TroopController(soliderCount);
		troop._unitManager = this;
		troop._gab = 2.0f;
		troop._troopIndex = troopIndex;
		troop._forward = forward;
		troop._isPlayer = isPlayer;

		int firstLoopCount = 0;
		if (troop._unit[firstLoopCount] == null)
		{
			troop._unit[firstLoopCount] = _makeUnit.InstantiateUnit(troop, 0, isPlayer, true, MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.PREFAB, rowIdx),
				troopIndex, isUser, rowIdx,1);
		}
		else
		{
			troop._unit[firstLoopCount].gameObject.SetActive(true);
			troop._unit[firstLoopCount].SetFullHp();
		}
		troop._unit[firstLoopCount].SetInitStartPosition(new Vector3(_position.x, 0, _position.z));
		troop._unit[firstLoopCount].transform.LookAt(_startDummyEnemyPostion[0]);
		troop._unit[firstLoopCount].GetComponent<UnitBase>()._state = UnitBase.UNIT_STATE.IDLE;
		troop.SetTroopKind(troop._unit[firstLoopCount]._attribute._class);

		firstLoopCount++;
		if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, rowIdx) != "2" || MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_ACT_01 + (rowIdx) - 1, USER_COLUMN.VALUE, 1) == "1")
		{
			troop._unit[0].gameObject.SetActive(false);
		}

		return troop;
	}

	/// <summary>
	/// Calls setReEnemyHp on each active enemy lead unit. It does nothing when the troop list or
	/// the enemy row is not built yet.
	/// </summary>
	public void setEnemyHp()
	{
		if (_troopList != null)
		{
			if (_troopList[1] != null)
			{
				for (int pos = 0; pos < _troopList[1].Length; pos++)
				{
					if (_troopList[1][pos] != null)
					{
						if (_troopList[1][pos]._unit[0].gameObject.activeSelf)
						{
							_troopList[1][pos]._unit[0]._attribute.setReEnemyHp();
						}
					}
				}	
			}
		}
	}
	
	/// <summary>
	/// Picks the wave's enemies. With a rate of 0 to 10000, a rate of 150 gives a 1.5% chance of a
	/// gold enemy, because the roll is taken from 0 to 9999; a boss wave never brings one.
	/// </summary>
	public TroopController[] MakeEnemyUnit(bool waveBack, bool isBossBattle)
	{
		double maxStage = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
		double maxWave = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.WAVE, USER_COLUMN.VALUE, 1);

		int goldRand = UnityEngine.Random.Range(0, 10000);
		bool isGoldMonster = !isBossBattle && goldRand < MonoSingleton<BasicCalculator>.Instance.GetGoldEnemyAppearRate();
		// Stores the gold roll in the stage manager so other code can read it.
		MonoSingleton<UserDataManager>.Instance.stageMan.isGoldMonster = isGoldMonster;
		
		bossName = string.Empty;
		
		// Six slots match the six enemy spawn points. Only the first randEnemy slots are filled.
		TroopController[] enemyTroops = new TroopController[6];
		
		int stage = Constant.Constant.GetStage();
		
		List<DataRow> enemyList = null;
		string stageMapId = string.Empty;
		// Chooses the random group id. Boss waves use the stage's BOSS_ID, gold waves use a fixed
		// id, and all other waves use the stage's EN_RND_ID.
		if (isBossBattle)
		{
			stageMapId = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.STAGE_MAP, (int)STAGE_MAP_COLUMN.BOSS_ID, stage);
		}
		else if (isGoldMonster)
		{
			stageMapId = "600501006";
			enemyList = MonoSingleton<dataScr>.Instance.getGameDataQuery("select * from " + MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.STAGE_ENEMY_RANDOM] +
			                                                             " where " + MonoSingleton<dataScr>.Instance.dataTable[MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.STAGE_ENEMY_RANDOM]].Columns[(int)STAGE_ENEMY_RANDOM_COLUMN.RND_ID] + "='" + stageMapId + "'");
		}
		else
		{
			stageMapId = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.STAGE_MAP, (int)STAGE_MAP_COLUMN.EN_RND_ID, stage);
		}
		// Loads every STAGE_ENEMY_RANDOM row whose RND_ID column equals the chosen id. The query
		// is built by string concatenation.
		enemyList = MonoSingleton<dataScr>.Instance.getGameDataQuery("select * from " + MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.STAGE_ENEMY_RANDOM] +
		                                                             " where " + MonoSingleton<dataScr>.Instance.dataTable[MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.STAGE_ENEMY_RANDOM]].Columns[(int)STAGE_ENEMY_RANDOM_COLUMN.RND_ID] + "='" + stageMapId + "'");
 		
		List<DataRow> normalEnemyList = new List<DataRow>();
		List<DataRow> largeEnemyList = new List<DataRow>();
		List<DataRow> enemyRowList = null;
		// Looks up each candidate's Enemy_ID in the ENEMY table and uses the first row found. It
		// is sorted by Size: "1" goes to the large list and any other value to the normal list.
		// Each Enemy_ID must exist in the table.
		for (int pos = 0; pos < enemyList.Count; pos++)
		{
			object value;
			enemyList[pos].TryGetValue("Enemy_ID", out value);
			enemyRowList = MonoSingleton<dataScr>.Instance.getGameDataQuery("select * from " + MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.ENEMY] +
			                                                                " where " + MonoSingleton<dataScr>.Instance.dataTable[MonoSingleton<dataScr>.Instance.DATA_TABLE_STRING[(int)DATA_TABLE.ENEMY]].Columns[(int)ENEMY_COLUMN.ID] + "='" + value.ToString() + "'");
			enemyRowList[0].TryGetValue("Size", out value);
			if (value.ToString() == "1")
			{
				largeEnemyList.Add(enemyRowList[0]);
			}
			else
			{
				normalEnemyList.Add(enemyRowList[0]);
			}
		}

		// Boss and gold waves have one enemy. Otherwise a wave whose last digit is 2, 3, 4, 6 or 9
		// has two enemies, so wave 14 has 2 and wave 15 has 1.
		if (isBossBattle || isGoldMonster)
		{
			randEnemy = 1;
		}
		else if (maxWave % 10 == 3 || maxWave % 10 == 6 || maxWave % 10 == 9 || maxWave % 10 == 2 || maxWave % 10 == 4)
		{
			randEnemy = 2;
		}
		else
		{
			randEnemy = 1;
		}

		string AttackEffectIdx;
		CsvData csvData = Singleton<DataManager>.Instance.GetData("DATA_EFFECT");

		// A single enemy on a non-boss wave is a normal enemy at size 1. A pair are normal enemies
		// at size 0.9. A boss is a large enemy at size 1.2. Seq is 1-based: Seq - 1 indexes the
		// enemy data list, and Seq itself is the ENEMY table row.
		for (int pos = 0; pos < randEnemy; pos++)
		{
			if (randEnemy == 1 && !isBossBattle)
			{
				object seq;
				normalEnemyList[UnityEngine.Random.Range(0, normalEnemyList.Count)].TryGetValue("Seq", out seq);
				enemyTroops[pos] = EnemyTroopArrangement(MonoSingleton<UserDataManager>.Instance._enemyInfo._listEnemyData[int.Parse(seq.ToString()) - 1], false, pos, (_playerViewDirection - _enemyViewDirection).normalized, false, int.Parse(seq.ToString()), 1);
				AttackEffectIdx = MonoSingleton<UserDataManager>.Instance._enemyInfo._listEnemyData[int.Parse(seq.ToString()) - 1]._attack_Effect;
			}
			else if (randEnemy == 2)
			{
				object seq;
				normalEnemyList[UnityEngine.Random.Range(0, normalEnemyList.Count)].TryGetValue("Seq", out seq);
				enemyTroops[pos] = EnemyTroopArrangement(MonoSingleton<UserDataManager>.Instance._enemyInfo._listEnemyData[int.Parse(seq.ToString()) - 1], false, pos, (_playerViewDirection - _enemyViewDirection).normalized, false, int.Parse(seq.ToString()), 0.9f);
				AttackEffectIdx = MonoSingleton<UserDataManager>.Instance._enemyInfo._listEnemyData[int.Parse(seq.ToString()) - 1]._attack_Effect;
			}
			else
			{
				object seq;
				largeEnemyList[UnityEngine.Random.Range(0, largeEnemyList.Count)].TryGetValue("Seq", out seq);
				enemyTroops[pos] = EnemyTroopArrangement(MonoSingleton<UserDataManager>.Instance._enemyInfo._listEnemyData[int.Parse(seq.ToString()) - 1], false, pos, (_playerViewDirection - _enemyViewDirection).normalized, false, int.Parse(seq.ToString()), 1.2f);
				AttackEffectIdx = MonoSingleton<UserDataManager>.Instance._enemyInfo._listEnemyData[int.Parse(seq.ToString()) - 1]._attack_Effect;
			}

			// Preloads the ready, firing and finish effects named for this enemy's attack effect,
			// each keyed by its prefab name under Effects/. Empty names are skipped.
			if (csvData.GetString(AttackEffectIdx, "READY_EFFECT_PREFAB") != String.Empty)
			{
				pool.EnemyAddPool(csvData.GetString(AttackEffectIdx, "READY_EFFECT_PREFAB"),
					MonoSingleton<mainManager>.Instance.Load("Effects/" + csvData.GetString(AttackEffectIdx, "READY_EFFECT_PREFAB")), 1, false,csvData.GetString(AttackEffectIdx, "READY_EFFECT_PREFAB"));	
			}

			if (csvData.GetString(AttackEffectIdx, "FIRING_EFFECT_PREFAB") != String.Empty)
			{
				pool.EnemyAddPool(csvData.GetString(AttackEffectIdx, "FIRING_EFFECT_PREFAB"),
					MonoSingleton<mainManager>.Instance.Load("Effects/" + csvData.GetString(AttackEffectIdx, "FIRING_EFFECT_PREFAB")), 1, false,csvData.GetString(AttackEffectIdx, "FIRING_EFFECT_PREFAB"));
			}

			if (csvData.GetString(AttackEffectIdx, "FINISH_EFFECT_PREFAB") != String.Empty)
			{
				pool.EnemyAddPool(csvData.GetString(AttackEffectIdx, "FINISH_EFFECT_PREFAB"),
					MonoSingleton<mainManager>.Instance.Load("Effects/" + csvData.GetString(AttackEffectIdx, "FINISH_EFFECT_PREFAB")), 1, false,csvData.GetString(AttackEffectIdx, "FINISH_EFFECT_PREFAB"));
			}
		}
		
		EnemyCount = randEnemy;
		
		_uiIngame.SetBossName(bossName);
		return enemyTroops;
	}

	/// <summary>
	/// Makes one enemy troop. With two enemies, slots shift by one, so troopIndex 0 uses enemy
	/// point 1 and troopIndex 1 uses point 2. A single enemy uses point 0. A pooled unit with the
	/// same prefab is reused before a new one is instantiated.
	/// </summary>
	private TroopController EnemyTroopArrangement(EnemyData enemyData, bool isPlayer, int troopIndex, Vector3 forward, bool isUser, int rowIdx, float unitSize = 1)
	{
		Vector3 _position = Vector3.zero;
		
		if (randEnemy == 2)
			_position = isPlayer ? _startDummyPlayerPostion[troopIndex] : _startDummyEnemyPostion[troopIndex + 1];
		else
			_position = isPlayer ? _startDummyPlayerPostion[troopIndex] : _startDummyEnemyPostion[troopIndex];
	
		TroopController troop = new TroopController(0);
		troop._unitManager = this;
		troop._troopIndex = troopIndex;
		troop._forward = forward;
		troop._isPlayer = isPlayer;
		
		int firstLoopCount = 0;
		if (troop._unit[firstLoopCount] == null)
		{	
			bool isEnemyCreated = false;
			for (int pos = 0; pos < _enemyUnits.Count; pos++)
			{
				if (enemyData._prefabName == _enemyUnits[pos]._attribute._prefabName)
				{
					troop._unit[firstLoopCount] = _enemyUnits[pos];
					_enemyUnits.Remove(_enemyUnits[pos]);
					troop._unit[firstLoopCount].SetFullHp();
					isEnemyCreated = true;
					break;
				}
			}

			if (!isEnemyCreated)
			{
				troop._unit[firstLoopCount] = _makeUnit.InstantiateUnit(troop, 0, isPlayer, true, MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.PREFAB, rowIdx),
					0, isUser, rowIdx, unitSize);
			}
			
		}
		troop._unit[firstLoopCount].SetInitStartPosition(new Vector3(_position.x, 0, _position.z));
		troop._unit[firstLoopCount].AppearanceEffect();
		// Turns the unit toward enemy point 0 first. For enemies, setting forward below overrides
		// this so they face the player centroid.
		troop._unit[firstLoopCount].transform.LookAt(_startDummyEnemyPostion[0]);
		if (!isPlayer)
		{
			troop._unit[firstLoopCount].transform.forward = forward;
		}
		troop._unit[firstLoopCount].GetComponent<UnitBase>()._state = UnitBase.UNIT_STATE.IDLE;
		troop.SetTroopKind(troop._unit[firstLoopCount]._attribute._class);
		
		bossName = troop._unit[firstLoopCount]._attribute._name;
		
		return troop;
	}

	/// <summary>
	/// Acts only for an unlock of a hero that is hidden. It shows the hero, starts it, plays the
	/// add effect, and gives it the damage buff for the remaining time of skill 4, matching the
	/// buff UseUserSkill gives heroes.
	/// </summary>
	public void AddHero(int heroNum, double value, bool isUnlock = false)
	{
		if (isUnlock && !_playerTroopControllers[heroNum]._unit[0].gameObject.activeSelf)
		{
			_playerTroopControllers[heroNum]._unit[0].gameObject.SetActive(true);
			_playerTroopControllers[heroNum]._unit[0].BattleStart(Vector3.zero);
			_playerTroopControllers[heroNum]._unit[0].AddHeroEffect();
			_playerTroopControllers[heroNum]._unit[0].SetPartnerDamageBuff(MonoSingleton<UISkillManager>.Instance.GetRemainSkillTime(4));
		}
	}
	
	/// <summary>
	/// Builds soldier number index from the prefab named after the hero plus "_soldier". It is
	/// parented under the lead unit at offset _soliderPostion[index - 1], so index must be 1 or 2.
	/// </summary>
	private UnitBase SetSoldierResurrection(TroopController troop, CsvUserData heroInfo, bool isPlayer, int troopIndex, Vector3 forward, int index)
	{
		if (!String.IsNullOrEmpty(heroInfo._name + "_soldier"))
		{
			troop._unit[index] = _makeUnit.InstantiateUnit(troop, index, isPlayer, false, heroInfo._name + "_soldier", (int)heroInfo._uid, false, 1);
			
			troop._unit[index].transform.SetParent(troop._unit[0].transform);

			troop._unit[index].transform.localPosition = _soliderPostion[index - 1];
			
			troop._unit[index].transform.LookAt(_startDummyEnemyPostion[0]);
			
			if (!isPlayer)
				troop._unit[index].transform.forward = forward;
			
			troop._unit[index].GetComponent<UnitBase>()._state = UnitBase.UNIT_STATE.IDLE;
			
			if(index < 0.4f)
				troop._unit[index]._attribute._moveSpeed += UnityEngine.Random.Range(0, 1.0f);
			else
				troop._unit[index]._attribute._moveSpeed -= UnityEngine.Random.Range(0, 1.0f);
			return troop._unit[index];
		}
		else
			return null;
	}
	
	/// <summary>
	/// Ticks every non-null troop on both rows once per frame during a battle. The user troop is
	/// not ticked here.
	/// </summary>
	void Update()
	{
		if (_isBattleStart)
		{
			for (int firstPos = 0; firstPos < _troopList[0].Length; firstPos++)
			{
				if (_troopList[0][firstPos] != null)
				{
					_troopList[0][firstPos].Update();
				}
			}
			for (int firstPos = 0; firstPos < _troopList[1].Length; firstPos++)
			{
				if (_troopList[1][firstPos] != null)
				{
					_troopList[1][firstPos].Update();
				}
			}
		}
	}


	/// <summary>
	/// Rotates a unit about the point (centerX, centerZ) in the X-Z plane by angle degrees and sets
	/// y to 0. For example, (1,0,0) rotated 90 degrees about the origin gives (cos 90, 0, sin 90),
	/// which is (0,0,1).
	/// </summary>
	void RotatePosition(UnitBase tr, float centerX, float centerZ, float angle)
	{
		float radian = angle * Mathf.Deg2Rad;
 
		// 중심축을 원점으로 평행이동
		float parallelX = tr.transform.position.x - centerX;
		float parallelZ = tr.transform.position.z - centerZ;
 
		// 회전후 위치
		float rotPosX = parallelX * Mathf.Cos(radian) - parallelZ * Mathf.Sin(radian);
		float rotPosZ = parallelX * Mathf.Sin(radian) + parallelZ * Mathf.Cos(radian);
 
		// 다시 중심에서 떨어진 반지름만큼 평행이동 해 준다
		tr.SetPosition(new Vector3(rotPosX + centerX, 0, rotPosZ + centerZ));
	}


	/// <summary>
	/// Reused across calls and cleared at the start of each one.
	/// </summary>
	private List<UnitBase> _tempTroopPosition = new List<UnitBase>();

	/// <summary>
	/// Searches the side named by isPlayer itself, so true means the heroes. It returns the
	/// transform of the active lead unit nearest to position, or null if none is active. The
	/// candidates are sorted by distance in ascending order. For example, distances 4 and 2 return
	/// the second unit. The order between equal distances is not fixed.
	/// </summary>
	public Transform FindNearestUnitFromPosition(bool isPlayer, Vector3 position)
	{
		_tempTroopPosition.Clear();
		if (isPlayer)
		{
			for (int pos = 0; pos < _troopList[0].Length; pos++)
			{
				if (_troopList[0][pos] != null)
				{
					if (_troopList[0][pos]._unit[0].gameObject.activeSelf)
					{
						_tempTroopPosition.Add(_troopList[0][pos]._unit[0]);
					}
				}
			}
		}
		else
		{
			for (int pos = 0; pos < _troopList[1].Length; pos++)
			{
				if (_troopList[1][pos] != null)
				{
					if (_troopList[1][pos]._unit[0].gameObject.activeSelf)
					{
						_tempTroopPosition.Add(_troopList[1][pos]._unit[0]);
					}
				}
			}
		}

		if (_tempTroopPosition.Count == 0)
			return null;
		
		if (_tempTroopPosition.Count == 1)
		{
			return _tempTroopPosition[0].transform;	
		}
		else
		{
			_tempTroopPosition.Sort
			(delegate(UnitBase a, UnitBase b)
			{
				float firstDistance = Vector3.Distance(position, a.transform.position);
				float secondDistance = Vector3.Distance(position, b.transform.position);
				if (firstDistance == secondDistance) 
					return 0;
				else if (firstDistance > secondDistance) 
					return 1;
				else
					return -1;
			});
			return _tempTroopPosition[0].transform;	
		}
	}
	
	/// <summary>
	/// Not random. It returns the active lead unit of the lowest-numbered troop on the opposing
	/// side, or null. True searches the enemies and false searches the heroes.
	/// </summary>
	public UnitBase FindRandTarget(bool isPlayer)
	{
		if (isPlayer)
		{
			if (_troopList[1] != null)
			{
				for (int pos = 0; pos < _troopList[1].Length; pos++)
				{
					if (_troopList[1][pos] != null && _troopList[1][pos]._unit[0].gameObject.activeSelf)
					{
						if (_troopList[1][pos] != null || _troopList[1][pos]._unit[0].gameObject.activeSelf)
						{
							return _troopList[1][pos]._unit[0];
						}	
					}
				}
			}
		}
		else
		{
			for (int pos = 0; pos < _troopList[0].Length; pos++)
			{
				if (_troopList[0][pos] != null && _troopList[0][pos]._unit[0].gameObject.activeSelf)
				{
					if (_troopList[0][pos] != null || _troopList[0][pos]._unit[0].gameObject.activeSelf)
					{
						return _troopList[0][pos]._unit[0];
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the index of the troop with the lowest TotalHealthRate, skipping excepTroop, or -1
	/// when there is none. For example, rates 0.8 and 0.3 give index 1. The strict comparison keeps
	/// the earlier troop on a tie. Enemy troops are checked even when inactive. Pass -1 to exclude
	/// no troop.
	/// </summary>
	public int FindLowestHPTroop(bool isPlayer, int excepTroop)
	{
		int seletedIndex = -1;
		double lowestHP = 100000;

		double troopCheckHP = 0;
		if (isPlayer)
		{
			for (int pos = 0; pos < _troopList[0].Length; pos++)
			{
				if (excepTroop != pos && _troopList[0][pos] != null && _troopList[0][pos]._unit[0].gameObject.activeSelf)
				{
					troopCheckHP = _troopList[0][pos].TotalHealthRate();
					if (troopCheckHP < lowestHP)
					{
						lowestHP = troopCheckHP;
						seletedIndex = pos;
					}
				}
			}
		}
		else
		{
			for (int pos = 0; pos < _troopList[1].Length; pos++)
			{
				if (excepTroop != pos && _troopList[1][pos] != null)
				{
					troopCheckHP = _troopList[1][pos].TotalHealthRate();
					if (troopCheckHP < lowestHP)
					{
						lowestHP = troopCheckHP;
						seletedIndex = pos;
					}
				}	
			}
		}
		
		return seletedIndex;
	}

	/// <summary>
	/// An index of -1, as returned by FindLowestHPTroop, gives null. Any other index must be within
	/// the row.
	/// </summary>
	public TroopController GetTroop(bool isPlayer, int troopIndex)
	{
		if (troopIndex != -1)
		{
			if (isPlayer)
			{
				return _troopList[0][troopIndex];
			}
			return _troopList[1][troopIndex];
		}
		return null;
	}

	/// <summary>
	/// Asks every troop on both rows to drop this unit as a target. Both rows must be built.
	/// </summary>
	public void UnitRemoveFromRangeBound(UnitBase unitBase)
	{
		for (int firstPos = 0; firstPos < _troopList.Length; firstPos++)
		{
			for (int pos = 0; pos < _troopList[firstPos].Length; pos++)
			{
				if (_troopList[firstPos][pos] != null)
				{
					_troopList[firstPos][pos].RemoveTargetFromUnit(unitBase);
				}
			}
		}
	}

	public void UseSkill(bool isPlayer, int troopIndex)
	{
		if (isPlayer)
		{
			if (_troopList[0][troopIndex] != null)
			{
				_troopList[0][troopIndex].UseSkill();	
			}
		}
		else
		{
			if (_troopList[1][troopIndex] != null)
			{
				_troopList[1][troopIndex].UseSkill();	
			}
		}
	}

	/// <summary>
	/// Checks after a troop dies whether its whole side is gone, meaning no lead unit is active.
	/// With two enemies, the first death leaves one active, so nothing ends. Once a side is empty,
	/// the battle stops and ends as a victory only when the enemy side was wiped.
	/// </summary>
	public void TroopAnnihilation(bool isPlayer, int index)
	{
		bool isAllDead = true;
		if (isPlayer)
		{
			for (int pos = 0; pos < _troopList[0].Length; pos++)
			{
				if (_troopList[0][pos] != null && _troopList[0][pos]._unit[0].gameObject.activeSelf)
				{
					isAllDead = false;
					break;
				}
			}
		}
		else
		{
			EnemyCount--;
			
			for (int pos = 0; pos < _troopList[1].Length; pos++)
			{
				if (_troopList[1][pos] != null && _troopList[1][pos]._unit[0].gameObject.activeSelf)
				{
					isAllDead = false;
					break;
				}
			}
		}
		
		if (isAllDead)
		{
			MonoSingleton<UIBattlePage>.Instance.AllDeathEnemy();
			_isBattleStart = false;
			_isVictory = !isPlayer;
			GameEnd();
		}
	}
	
	/// <summary>
	/// Does nothing once BattleEnd or a stop method has cleared the gate, so only the first ending
	/// per wave counts.
	/// </summary>
	private void GameEnd()
	{
		if (_isEndCoroutine)
			StartCoroutine(BattleEnd(_isVictory));
	}

	/// <summary>
	/// Set true by UnitInit and BattleStart, and false by BattleEnd, restart,
	/// AllStopBattleWithPlayerRebirth and CloudLoad.
	/// </summary>
	public bool _isEndCoroutine { get; private set; }
	
	private bool _isVictory;

	/// <summary>
	/// Set by SetSkipBossBattle and SetBossBattle, which bypass TroopAnnihilation, so BattleEnd
	/// calls AllDeathEnemy itself. Cleared after the victory is handled.
	/// </summary>
	private bool _isSettingWave;

	private int _settingWaveNum;
	
	/// <summary>
	/// Ends every troop and finishes the wave as a victory, through the gate.
	/// </summary>
	public void SetSkipBossBattle()
	{
		for (int pos = 0; pos < _troopList.Length; pos++)
		{
			for (int pos2 = 0; pos2 < _troopList[pos].Length; pos2++)
			{
				if (_troopList[pos][pos2] != null)
				{
					_troopList[pos][pos2].BattleEnd(true,true);
				}
			}
		}
		
		_settingWaveNum = 12;
		_isSettingWave = true;
		_isBattleStart = false;
		_isVictory = true;
		if (_isEndCoroutine)
			StartCoroutine(BattleEnd(_isVictory));
	}

	/// <summary>
	/// Same as SetSkipBossBattle except for the stored wave number.
	/// </summary>
	public void SetBossBattle()
	{
		Debug.Log("boss");
		for (int pos = 0; pos < _troopList.Length; pos++)
		{
			for (int pos2 = 0; pos2 < _troopList[pos].Length; pos2++)
			{
				if (_troopList[pos][pos2] != null)
				{
					_troopList[pos][pos2].BattleEnd(true,true);
				}
			}
		}

		_settingWaveNum = 10;
		_isSettingWave = true;
		_isBattleStart = false;
		_isVictory = true;
		if (_isEndCoroutine)
			StartCoroutine(BattleEnd(_isVictory));
	}
	
	/// <summary>
	/// Starts BattleEnd without checking the _isEndCoroutine gate.
	/// </summary>
	public void BattleEndVoid(bool victory)
	{
		StartCoroutine(BattleEnd(victory));
	}

	/// <summary>
	/// Closes the gate first, then stops every troop and the user. On victory, the result of
	/// NextWave decides the next step. NEXT_WAVE starts the next battle at once. NEXT_STAGE starts
	/// it through awsScr.delayFunc. Any other state makes each hero play its victory after 0.25 s.
	/// On defeat, the defeat UI plays, then after 1.5 s every troop plays its defeat, and after
	/// another 1.5 s the stage changes.
	/// </summary>
	IEnumerator BattleEnd(bool isVictory)
	{
		_isEndCoroutine = false;
		
		for (int pos = 0; pos < _troopList.Length; pos++)
		{
			for (int pos2 = 0; pos2 < _troopList[pos].Length; pos2++)
			{
				if (_troopList[pos][pos2] != null)
				{
					_troopList[pos][pos2].BattleEnd(true, true);
				}
			}
		}
		
		playerUnit.UserBattleEnd();
		
		if (isVictory)
		{
			yield return new WaitForSeconds(0.1f);

			if (_isSettingWave)
				MonoSingleton<UIBattlePage>.Instance.AllDeathEnemy();
			
			 STAGE_FINITE_STATE stageState = MonoSingleton<UserDataManager>.Instance.NextWave();

			 if (stageState == STAGE_FINITE_STATE.NEXT_WAVE)
			 {
				 StartCoroutine(BattleStart());
			 }
			 else if (stageState == STAGE_FINITE_STATE.NEXT_STAGE)
			 {
				 MonoSingleton<awsScr>.Instance.delayFunc(1,()=> {
						StartCoroutine(BattleStart());
					});
			 }
			 else
			 {
				 yield return new WaitForSeconds(0.25f);
				 
				 for (int pos = 0; pos < _troopList[0].Length; pos++)
					 _troopList[0][pos].SetTroopVictory();
			 }

			_isSettingWave = false;
		}
		else
		{
			MonoSingleton<UISkillManager>.Instance.DisableSkillButton(); //스킬창 비활성화
			
			_uiIngame.SetDefeatedAnimator();
			playerUnit.StageDefeat();
			
			yield return new WaitForSeconds(1.5f);
			
			for (int pos = 0; pos < _troopList.Length; pos++)
			{
				for (int pos2 = 0; pos2 < _troopList[pos].Length; pos2++)
				{
					if (_troopList[pos][pos2] != null)
					{
						_troopList[pos][pos2].StageDefeat();
					}
				}
			}

			yield return new WaitForSeconds(1.5f);
			
			MonoSingleton<UserDataManager>.Instance.StageChange(true);
		}
	}
	
	/// <summary>
	/// Makes a user skill slot usable again in UseUserSkill. skillNum must be 0 to 4.
	/// </summary>
	public void ResetSkillCoolTime(int skillNum)
	{
		_actionSkillTime[skillNum] = -1f;
	}	

	/// <summary>
	/// Stops this component's coroutines and halts every troop and the user. The cleared gate keeps
	/// TroopAnnihilation from ending a battle until BattleStart runs again.
	/// </summary>
	public void restart()
	{
		_isEndCoroutine = false;
		StopAllCoroutines();
		
		for (int pos = 0; pos < _troopList.Length; pos++)
		{
			for (int pos2 = 0; pos2 < _troopList[pos].Length; pos2++)
			{
				if (_troopList[pos][pos2] != null)
				{
					_troopList[pos][pos2].BattleEnd(true, true);
				}
			}
		}
		playerUnit.UserBattleEnd();
		MonoSingleton<UISkillManager>.Instance.DisableSkillButton(); //스킬창 비활성화
	}
	
	/// <summary>
	/// Same halt as restart.
	/// </summary>
	public void AllStopBattleWithPlayerRebirth()
	{
		_isEndCoroutine = false;
		StopAllCoroutines();
		
		for (int pos = 0; pos < _troopList.Length; pos++)
		{
			for (int pos2 = 0; pos2 < _troopList[pos].Length; pos2++)
			{
				if (_troopList[pos][pos2] != null)
				{
					_troopList[pos][pos2].BattleEnd(true, true);	
				}
			}
		}
		playerUnit.UserBattleEnd();
		MonoSingleton<UISkillManager>.Instance.DisableSkillButton(); //스킬창 비활성화
	}
	
	/// <summary>
	/// Same halt as restart, then asks UserDataManager for the rebirth scene load and closes the
	/// rebirth panel.
	/// </summary>
	public void CloudLoad()
	{
		_isEndCoroutine = false;
		StopAllCoroutines();
		
		for (int pos = 0; pos < _troopList.Length; pos++)
		{
			for (int pos2 = 0; pos2 < _troopList[pos].Length; pos2++)
			{
				if (_troopList[pos][pos2] != null)
				{
					_troopList[pos][pos2].BattleEnd(true, true);	
				}
			}
		}
		playerUnit.UserBattleEnd();
		MonoSingleton<UISkillManager>.Instance.DisableSkillButton(); //스킬창 비활성화
		MonoSingleton<UserDataManager>.Instance.SetRebirthSceneLoad();
		_uiIngame.ClosePlayerRebirth();
	}
	
	/// <summary>
	/// Calls SetAttackPower(false) on the lead unit of every hero troop, including hidden ones.
	/// </summary>
	public void initHeroBuffSkill()
	{
		for (int pos = 0; pos < _troopList[0].Length; pos++)
		{
			if (_troopList[0][pos] != null)
			{
				_troopList[0][pos]._unit[0]._attribute.SetAttackPower(false);
			}
		}
	}
	
	/// <summary>
	/// Fires a user skill only while its slot is ready, storing time as the slot's value. For
	/// example, slot 2 at -1 with time 5 stores 5 and applies it, and a second call is ignored
	/// until ResetSkillCoolTime(2). Slot 4 also buffs every hero whose lead unit is not dead, for
	/// the same duration.
	/// </summary>
	public void UseUserSkill(int skillNum, float time)
	{
		if (playerUnit == null) return;
		if (_actionSkillTime[skillNum] == -1)
		{
			_actionSkillTime[skillNum] = time;
		}
		else
		{
			return;
		}

		switch (skillNum)
		{
			case 0:
				playerUnit._unit[0].SetUserSkill(skillNum, _actionSkillTime[skillNum]);
				break;
			case 1:
				playerUnit._unit[0].SetUserSkill(skillNum, _actionSkillTime[skillNum]);
				break;
			case 2:
				playerUnit._unit[0].SetUserSkill(skillNum, _actionSkillTime[skillNum]);
				break;
			case 3:
				playerUnit._unit[0].SetUserSkill(skillNum, _actionSkillTime[skillNum]);
				break;
			case 4:
				{
					playerUnit._unit[0].SetUserSkill(skillNum, _actionSkillTime[skillNum]);
					for (int pos = 0; pos < _troopList[0].Length; pos++)
					{
						if (_troopList[0][pos] != null && _troopList[0][pos]._unit[0]._state != UnitBase.UNIT_STATE.DEATH)
						{
							_troopList[0][pos].UseUserBuffSkill(_actionSkillTime[skillNum]);
						}
					}
				}
				break;
		}
	}
	
	public void ClickUserTap()
	{
		if (playerUnit == null) return;
		playerUnit._unit[0].TapAttack();
	}

	/// <summary>
	/// Slot 0 raises the user's tap power. Slots 1 to 5 upgrade user skills, and slot 5 also
	/// upgrades every hero's lead unit. Any other number does nothing. Each hero troop must exist
	/// for slot 5.
	/// </summary>
	public void LevelUpPlayer(int num, double lv)
	{
		switch(num)
		{
			case 0 :
				playerUnit._unit[0].SetPlayerTapPower(true);
				break;
			case 1 :
				playerUnit._unit[0].SetPlayerSkillUpGrade(num, lv);
				break;
			case 2 :
				playerUnit._unit[0].SetPlayerSkillUpGrade(num, lv);
				break;
			case 3 :
				playerUnit._unit[0].SetPlayerSkillUpGrade(num, lv);
				break;
			case 4 :
				playerUnit._unit[0].SetPlayerSkillUpGrade(num, lv);
				break;
			case 5 :
				playerUnit._unit[0].SetPlayerSkillUpGrade(num, lv);
				for (int pos = 0; pos < _troopList[0].Length; pos++)
				{
					if(_troopList[0][pos]._unit[0] != null)
						_troopList[0][pos]._unit[0].SetPlayerSkillUpGrade(num, lv);
				}
				break;
		}
	}

	/// <summary>
	/// Passes false to SetPlayerTapPower, where slot 0 of the other overload passes true.
	/// </summary>
	public void LevelUpPlayer()
	{
		playerUnit._unit[0].SetPlayerTapPower( false);
	}

	/// <summary>
	/// Reads the reward gold of the enemy in slot 0. MakeEnemyUnit always fills that slot, so it is
	/// valid once a wave has spawned.
	/// </summary>
	public double GetRwdGold()
	{
		return _troopList[1][0]._unit[0]._attribute.rweGold;
	}
}
