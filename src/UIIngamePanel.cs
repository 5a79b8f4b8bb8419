/*
 * Runs the in-game HUD. Awake builds an InGameUiPanelBundle of child panels and caches labels.
 * Most other methods then open, fill or hide popups under the bundle's PanelPopUp, by child index
 * or name, through ClickEvent and getPopup. firstStart reads stage, wave and jewel values from the
 * dataScr singleton into labels and may start a first-run or tutorial flow. InitGameScene creates
 * shared game objects and an A* grid once, then rescans it on every call. Relic, rebirth, ad,
 * coupon and cloud handlers show popups and call UserDataManager to change jewels or gold; Update
 * maps the Escape key to closePop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Pathfinding;
using Pathfinding.RVO;
using UnityEngine;
using Debug = UnityEngine.Debug;






public class UIIngamePanel : UIParentPanel
{

	/// <summary>
	/// Becomes true once showPopupSave has opened its popup; firstStart checks it so that popup is
	/// not scheduled again after it has shown.
	/// </summary>
	private bool showPo = false;

	/// <summary>
	/// Set true at the end of InitGameScene and false in Close.
	/// </summary>
	public bool tapAvailable = false;

	private UILabel _frameLabel;
	private float _accum = 0;
	private int _frames = 0;
	private float _timeleft = 0;

	#region 변수
	/// <summary>
	/// Taken from the GameCommonObject instance in InitGameScene; the rebirth paths stop battle
	/// through it, and Close destroys its GameObject.
	/// </summary>
	private UnitManager _unitManager;

	/// <summary>
	/// Set by SetBattleStart and cleared by SetBattleEnd.
	/// </summary>
	private bool _isBattleStart = false;

	private bool _buttonTouched = false;

	private int _selectedTroop = -1;

	/// <summary>
	/// Public, but SetChild replaces it with a new bundle during Awake, so any value assigned
	/// before Awake is overwritten.
	/// </summary>
	public InGameUiPanelBundle _inGameUiPanelBundle;

	/// <summary>
	/// Cleared in Close.
	/// </summary>
	private bool _isDataInit;

	private int _selectedCamera = -1;

	// Center
	private Transform _centerPivot;
	private float _playerCurrentPower = 0;
	private float _enemyCurrentPower = 0;

	// HP Text
	public UILabel _goldLabel;
	private UILabel _jewelLabel;

	private UILabel _timeLabel;

	/// <summary>
	/// Written by SetTimeLabel, which also resets _flowTime to 0.
	/// </summary>
	private int _gameTime;

	private float _flowTime;

	private const string _loadMeshName = "";
	/// <summary>
	/// PlayerPrefs key; firstStart seeds it with "0" only when the key is absent.
	/// </summary>
	private const string _playerPrefsId = "saveID";
	/// <summary>
	/// PlayerPrefs key that firstStart sets to 0 alongside _playerPrefsId on first run.
	/// </summary>
	private const string _playStore = "store";

	private UILabel _labelStage;
	private UILabel _labelWave;
	/// <summary>
	/// FIrstIdButton reads the typed player name from the UIInput on this object.
	/// </summary>
	public GameObject _idInput;

	private string _idText = null;

	/// <summary>
	/// Last stage passed to SetStage; GetStageNum returns it, and it is 0 until SetStage runs.
	/// </summary>
	private double stageNum = 0;
	#endregion

	#region 프로퍼티
	public CameraController _cameraController
	{
		get;
		private set;
	}
	#endregion

	/// <summary>
	/// Relies on Awake having found _goldLabel and built the bundle. After base.Open it refreshes
	/// gold text and hides the frame counter label, which ClickFrameCheck can toggle back on.
	/// </summary>
	public override void Open()
	{
		Debug.Log("ingame panel init open");
		base.Open();
		_goldLabel.text = Constant.Constant.GetTextUnit ( MonoSingleton<UserDataManager>.Instance.GetGold() );
		
		_inGameUiPanelBundle._frameLabel.SetActive (false);
	}

	/// <summary>
	/// Stays null until the first InitGameScene call, which uses it to create the shared objects
	/// only once.
	/// </summary>
	GameObject commonObj = null;

	/// <summary>
	/// Waits 2 seconds of scaled game time, then opens popup child 25 and sets showPo so firstStart
	/// will not schedule it again.
	/// </summary>
	IEnumerator showPopupSave()
	{
		yield return new WaitForSeconds(2f);
		ClickEvent(25);
		showPo = true;
	}

	/// <summary>
	/// Order matters: SetChild must build the bundle before anything reads it. FindChild returns
	/// null for a missing path, so each GetComponent call below would throw on a renamed child.
	/// Sleep is disabled and multi-touch turned off for the whole app.
	/// </summary>
	protected override void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Debug.Log("ingame panel init awake");
		base.Awake();
		Input.multiTouchEnabled = false;

		SetChild();

		_centerPivot = this.transform.FindChild("PanelBattleBar/CenterPivot");

		_labelStage = this.transform.FindChild("PanelResource/stageUIParent/stageWaveBack/LabelStage").GetComponent<UILabel>();
		_labelWave = this.transform.FindChild("PanelResource/stageUIParent/stageWaveBack/LabelWave").GetComponent<UILabel>();

		_goldLabel = this.transform.FindChild ("PanelResource/SpriteGoldBar/LabelGold").GetComponent<UILabel> ();

		_jewelLabel = this.transform.FindChild ("PanelResource/SpriteJewel/LabelJewel").GetComponent<UILabel>();
	}


	// Use this for initialization
	public void firstStart()
	{
		// A NAME_PLAYER value of "0" takes the first-run branch. Otherwise the delayed popup may
		// be scheduled, but only when every one of the three conditions below holds.
		if (MonoSingleton<dataScr>.Instance.getUserData ( USER_ROW.NAME_PLAYER, USER_COLUMN.VALUE,1) == "0") 
		{
			if (!PlayerPrefs.HasKey ( _playerPrefsId ))
			{
				PlayerPrefs.SetInt (_playStore, 0); //로그인 한 후에 플레이스토어 계정의 이름을 가져올 수 있는지에 대한 여부
				PlayerPrefs.SetString (_playerPrefsId, "0");	//ID(CHARACTER + 0~9)
			}
			Invoke ( "FirstGameStart", 1f );//유저이름이 없을 때만 실행 
		} 
		else
		{
			// Requires the auth provider to be "None", the popup not yet shown, and the release
			// test mode.
			if ( MonoSingleton<awsScr>.Instance.GetStringAuth ( "provider" ) == "None" 
				&& showPo == false
				&& MonoSingleton<mainManager>.Instance.test == TEST.RELEASE )
			{
				StartCoroutine ( showPopupSave () );
			}
		}

		// Tutorial 8 is only queued while the "chap8" pref is still 0 and the PRESTIGE value is
		// exactly 1.
		if ( PlayerPrefs.GetInt ("chap8") == 0 &&
			MonoSingleton<dataScr>.Instance.getUserDataDouble (USER_ROW.PRESTIGE, USER_COLUMN.VALUE, 1) == 1 ) {
		
			MonoSingleton<UITutorialSystem>.Instance.SetTutorialNum (8);
		}
		var stageResult = MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
		var waveresult = MonoSingleton<dataScr>.Instance.getUserDataDouble ( USER_ROW.WAVE, USER_COLUMN.VALUE, 1 );
		// SetStage is called without animate, so only labels change here and the StageOn trigger
		// is not fired.
		SetStage( stageResult, MonoSingleton<dataScr>.Instance.getLanguageGameData ( DATA_TABLE.STAGE_MAP, (int)STAGE_MAP_COLUMN.NAME_E, Constant.Constant.GetStage () ) );
		// Shows the wave as 1 to 10 within each block of ten: wave 23 shows "-3", wave 20 shows
		// "-10", and a stored wave of 0 also shows "-10".
		if ( waveresult % 10 == 0 )
		{
			SetWaveText ( 10 );
		}
		else
		{
			SetWaveText ( waveresult % 10 );
		}
		// Resets the battle HP slider to full before the jewel label is refreshed.
		InitPower();
		SetLabelJewel ( MonoSingleton<UserDataManager>.Instance.GetJewel () );		
	}

	public void SetWaveText ( double wave)
	{
		// Prefixes a hyphen to the number, so 3 becomes "-3".
		_labelWave.text = "-" + wave;
	}

	public void SetStage (double stage, string stageNamge, bool animate = false)
	{
		// The name is written to the stage-start panel at once; only the optional animation waits
		// 2 seconds in awsScr.delayFunc.
		stageNum = stage;
		_labelStage.text = stage.ToString();
		_inGameUiPanelBundle._panelStageStart.transform.GetChild(0).GetComponent<UILabel>().text = stageNamge;                
		// delay
		MonoSingleton<awsScr>.Instance.delayFunc ( 2f, () =>
			{
				// animate is captured by the lambda and checked when the delay fires, after the
				// labels were already set.
				if ( animate )
				{
					_inGameUiPanelBundle._panelStageStart.GetComponent<Animator>().SetTrigger("StageOn");
				}
			});
	}

	public double GetStageNum ()
	{
		// Returns 0 until SetStage has run.
		return stageNum;
	}

	public void ClickPlayerRebirth()
	{
		// Nothing happens, not even the click sound, unless awsScr.getIDentity returns true.
		if ( !MonoSingleton<awsScr>.Instance.getIDentity () )
			return;

		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._popUpButton);
		// Popup child 0 opens and rebirth data is prepared only when CheckForRebirthLv allows it.
		if (MonoSingleton<HBUtility>.Instance.CheckForRebirthLv())
		{
			ClickEvent(0);
			MonoSingleton<UserDataManager>.Instance.SetRebirthData();
		}
	}

	public void PlayerRebirth()
	{
		// Starts the rebirth effect on popup child 0 and stops all battle at once. The scene
		// switch comes later through Invoke, which runs on scaled time, so at 2x game speed the
		// 4.2 seconds pass in about 2.1 real seconds.
		MonoSingleton<UIPopUpPlayerRebirth>.Instance.rebirthActive(true);
		getPopup(0).transform.FindChild("RebirthEffect").GetComponent<Animator>().SetTrigger("rebirth");
		_unitManager.AllStopBattleWithPlayerRebirth();
		Invoke("invokeRebirthScene", 4.2f);
	}


	/// <summary>
	/// Free rebirth path: passes false to SetRebirth, loads the rebirth scene, then hides the
	/// rebirth popup.
	/// </summary>
	void invokeRebirthScene()
	{
		MonoSingleton<UserDataManager>.Instance.SetRebirth(false);
		MonoSingleton<UserDataManager>.Instance.SetRebirthSceneLoad();
		MonoSingleton<UIPopUpPlayerRebirth>.Instance.rebirthActive(false);
		ClosePlayerRebirth();
	}

	/// <summary>
	/// Same animation, battle stop and 4.2-second Invoke as PlayerRebirth, but all of it runs
	/// inside the useJewel callback, and it ends in the invokeRebirthSceneDouble variant.
	/// </summary>
	public void PlayerRebirthDouble()
	{
		// Jewels are spent before the rebirth animation starts; a zero topaz value means nothing
		// was spent, so the rebirth does not start.
		MonoSingleton<UserDataManager>.Instance.useJewel ( MonoSingleton<dataScr>.Instance.getGameDataDouble ( DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_DOUBLE_COST ),		
			( double topaz, itemCellData temp ) =>
		{
			if ( topaz == 0 )
				return;
			Debug.Log ( "Use Topaz!!" );

			MonoSingleton<UIPopUpPlayerRebirth>.Instance.rebirthActive(true);
			getPopup(0).transform.FindChild("RebirthEffect").GetComponent<Animator>().SetTrigger("rebirth");
			_unitManager.AllStopBattleWithPlayerRebirth();
			Invoke("invokeRebirthSceneDouble", 4.2f);
		} );
	}

	void invokeRebirthSceneDouble()
	{
		// Differs from invokeRebirthScene only by passing true to SetRebirth.
		MonoSingleton<UserDataManager>.Instance.SetRebirth(true);
		MonoSingleton<UserDataManager>.Instance.SetRebirthSceneLoad();
		MonoSingleton<UIPopUpPlayerRebirth>.Instance.rebirthActive(false);
		ClosePlayerRebirth();
	}

	public void ClosePlayerRebirth()
	{
		// Scaling to zero before deactivating means the next ClickEvent(0) tween grows the popup
		// from nothing back to full size.
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(0).transform.localScale = Vector3.zero;
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(0).gameObject.SetActive(false);
	}

	public void ClickHeroInfo(int idx)
	{
		int lastActiveHero = 0;
		// lastActiveHero ends as the highest 1-based hero index whose ACTIVE is "2"; info for a higher idx is
		// refused.
		for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable ( DATA_TABLE.HEROES ).Rows.Count; i++)
		{
			if ( MonoSingleton<dataScr>.Instance.getUserData (USER_ROW.HERO, USER_COLUMN.ACTIVE, i + 1) == "2" )
			{
				lastActiveHero = i + 1;
			}
		}

		if (lastActiveHero < idx)
		{
			return;
		}


		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._popUpButton);
		// When a name is given, ClickEvent ignores the child number and opens PanelHeroInfoNew.
		ClickEvent(0, "PanelHeroInfoNew");
		MonoSingleton<heroInfo>.Instance.clickInfo(idx);

	}

	public void ClickRelicList()
	{
		Debug.Log("click relic list");
		if ( !MonoSingleton<awsScr>.Instance.getIDentity () )
			return;

		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._popUpButton);
		// Opens popup child 2 and zeroes the relic refresh timer before the list is built.
		ClickEvent(2);

		MonoSingleton<UIPopUpRelicList>.Instance.SetRefreshTime (0);

		// Counts relics whose ACTIVE value is anything other than "2"; these are the relics still
		// available to be listed.
		int valueNotZeroCount = 0;
		for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; i++)
		{
			if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, i + 1) != "2")
			{
				valueNotZeroCount++;
			}
		}

		// Caps the visible list at four, so 7 remaining relics give 4 and 3 give 3.
		int relicCountForListView = valueNotZeroCount < 5 ? valueNotZeroCount : 4;

		// Sized 6, but only the first relicCountForListView entries are filled; the rest stay null
		// when this array is passed on in the five-or-more branch.
		StrRelicInfo[] relicInfo = new StrRelicInfo[6];
		// Rebuilds the list from the CATALOG_RELIC_1 + i slots that an earlier random pick wrote,
		// so the same relics reappear when the popup is reopened.
		for (int i = 0; i < relicCountForListView; i++)
		{
			StrRelicInfo _relicInfo = new StrRelicInfo();
			// Slot CATALOG_RELIC_1 + i holds a 1-based seq, so subtracting 1 gives the 0-based index
			// GetRelicBuff expects. int.Parse throws if the stored value is not numeric.
			_relicInfo.idSeqCode = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).seq;
			_relicInfo._iconSpriteName = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).itemIcons;
			// Unlock cost shown to the player is itemCostUnlock multiplied by the
			// RELIC_COST_WEIGHT4 formula value.
			_relicInfo._needUpgradeValue = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).itemCostUnlock
				* MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_COST_WEIGHT4)).ToString();
			_relicInfo._LvCost = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).itemCostLv.ToString();
			_relicInfo._relicItemInfo_1 = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).item_1_opt_strings;
			_relicInfo._relicItemInfo_2 = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).item_2_opt_strings;
			// Option values are stored times 100, so 250 shows as "2.5", and a value of 0 shows as
			// an empty string.
			_relicInfo._valueOption_1 = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).item_1_opt_values / 100.0f) == 0 ? string.Empty : (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).item_1_opt_values / 100.0f).ToString();
			_relicInfo._valueOption_2 = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).item_2_opt_values / 100.0f) == 0 ? string.Empty : (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).item_2_opt_values / 100.0f).ToString();
			_relicInfo._relicName = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, 1))-1).itemNames;
			relicInfo [i] = _relicInfo;
		}

		// Three outcomes: no relics left shows the empty state; one to four left draws a fresh
		// random list below; five or more shows the stored slots built above.
		if (valueNotZeroCount == 0)
		{
			MonoSingleton<UIPopUpRelicList>.Instance.ZeroRelic();
		}
		else if ( valueNotZeroCount < 5 )
		{
			// Holds seq minus 1 of each remaining relic in table order; the random draw picks
			// positions in this list.
			List<int> notZeroIndexList = new List<int> ();

			//start1
			for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; i++)
			{
				if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, i + 1) != "2")
				{
					notZeroIndexList.Add ( MonoSingleton<UserDataManager>.Instance.GetRelicBuff(i).seq - 1);
				}	
			}
			//end1

			if (valueNotZeroCount == 0)
			{
				MonoSingleton<UIPopUpRelicList>.Instance.ZeroRelic();

				return;
			}
			//start2
			var remainCount = valueNotZeroCount < 5 ? valueNotZeroCount : 4;
			int tmpCount = remainCount;
			// Maps output position to a position in notZeroIndexList. ContainsValue rejects
			// repeated draws, so the loop ends only when every position has a distinct value. With
			// 3 relics left, keys 2, 1 and 0 receive a shuffle of 0, 1 and 2.
			Dictionary<int, int> randomValues = new Dictionary<int, int> ();
			while (remainCount != 0)
			{
				// The integer overload of Random.Range excludes the upper bound, giving 0 to
				// valueNotZeroCount - 1.
				var candidate = UnityEngine.Random.Range(0, valueNotZeroCount);
				//중복되지 않게 다시 돌리기
				if (!randomValues.ContainsValue(candidate))
				{
					randomValues[remainCount-1] = candidate;
					remainCount--;
				}
			}

			// Replaces the six-slot array with one sized exactly to the draw.
			relicInfo = new StrRelicInfo[tmpCount];
			for (int i = 0; i < tmpCount; i++)
			{
				StrRelicInfo _relicInfo = new StrRelicInfo();
				_relicInfo.idSeqCode = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).seq;
				_relicInfo._iconSpriteName = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).itemIcons;
				_relicInfo._needUpgradeValue = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).itemCostUnlock
					* MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_COST_WEIGHT4)).ToString();
				_relicInfo._LvCost = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).itemCostLv.ToString();
				_relicInfo._relicItemInfo_1 = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).item_1_opt_strings;
				_relicInfo._relicItemInfo_2 = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).item_2_opt_strings;
				_relicInfo._valueOption_1 = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).item_1_opt_values / 100.0f) == 0 ? string.Empty :(MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).item_1_opt_values / 100.0f).ToString();
				_relicInfo._valueOption_2 = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).item_2_opt_values / 100.0f) == 0 ? string.Empty :(MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).item_2_opt_values / 100.0f).ToString();
				_relicInfo._relicName= MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexList [randomValues [i]]).itemNames;
				relicInfo [i] = _relicInfo;

				// Persists each chosen seq so the five-or-more path and later opens can rebuild
				// this same list.
				MonoSingleton<dataScr>.Instance.setUserData (USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, _relicInfo.idSeqCode.ToString(), 1);
			}
			//end2
			MonoSingleton<UIPopUpRelicList>.Instance.SetRelicInfo(relicInfo, relicCountForListView, valueNotZeroCount);
			MonoSingleton<UIPopUpRelicList>.Instance.KeepRelicCount();
			MonoSingleton<UIPopUpRelicList>.Instance.disableRefreshButton();
		}
		else
		{
			// Shows the stored list; unlike the branch above, the refresh button state is left
			// unchanged.
			MonoSingleton<UIPopUpRelicList>.Instance.SetRelicInfo(relicInfo, relicCountForListView, valueNotZeroCount);
			MonoSingleton<UIPopUpRelicList>.Instance.KeepRelicCount();
 		}
		
	}

	/// <summary>
	/// Draws a new relic list either for free, when the refresh timer has run out, or for topaz.
	/// The shared drawing logic lives in the refresh lambda.
	/// </summary>
	public void RefreshRelicList()
	{
		Debug.Log ("refresh relic list");
		// Same draw as ClickRelicList, but with five or more relics left it picks a random four of
		// them instead of reusing stored slots.
		Action refresh = 
			()=>
		{
			List<int> notZeroIndexlist = new List<int> ();
			var remainValueCount = 0;

			for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; i++)
			{
				if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, i + 1) != "2")
				{
					notZeroIndexlist.Add(MonoSingleton<UserDataManager>.Instance.GetRelicBuff(i).seq - 1);
					remainValueCount++;
				}
			}

			Debug.Log("remain relic count="+remainValueCount);

			//유물을 다 소진했다
			if (remainValueCount == 0)
			{
				MonoSingleton<UIPopUpRelicList>.Instance.ZeroRelic();

				return;
			}
			// Limits the draw to four: 9 remaining gives 4, and 2 remaining gives 2.
			var remainCount = remainValueCount < 5 ? remainValueCount : 4;
			int tmpCount = remainCount;


			Dictionary<int, int> randomValues = new Dictionary<int, int> ();
			while (remainCount != 0)
			{
				// The upper bound is exclusive, so only valid positions in notZeroIndexlist are
				// drawn.
				var candidate = UnityEngine.Random.Range(0, remainValueCount);
				//중복되지 않게 다시 돌리기
				if (!randomValues.ContainsValue(candidate))
				{
					randomValues[remainCount-1] = candidate;
					remainCount--;
				}
			}

			StrRelicInfo[] relicInfo = new StrRelicInfo[tmpCount];
			for (int i = 0; i < tmpCount; i++)
			{
				StrRelicInfo _relicInfo = new StrRelicInfo();
				_relicInfo.idSeqCode = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).seq;
				_relicInfo._iconSpriteName = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).itemIcons;
				_relicInfo._needUpgradeValue = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).itemCostUnlock
					* MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_COST_WEIGHT4)).ToString();
				_relicInfo._LvCost = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).itemCostLv.ToString();
				_relicInfo._relicItemInfo_1 = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).item_1_opt_strings;
				_relicInfo._relicItemInfo_2 = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).item_2_opt_strings;
				_relicInfo._valueOption_1 = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).item_1_opt_values / 100.0f) == 0 ? string.Empty :(MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).item_1_opt_values / 100.0f).ToString();
				_relicInfo._valueOption_2 = (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).item_2_opt_values / 100.0f) == 0 ? string.Empty : (MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).item_2_opt_values / 100.0f).ToString();
				_relicInfo._relicName= MonoSingleton<UserDataManager>.Instance.GetRelicBuff(notZeroIndexlist [randomValues [i]]).itemNames;
				relicInfo [i] = _relicInfo;

				// Stores the chosen seq into CATALOG_RELIC_1.. slots so ClickRelicList can rebuild the
				// same list from user data; slot i holds the seq of relicInfo[i].
				MonoSingleton<dataScr>.Instance.setUserData (USER_ROW.CATALOG_RELIC_1 + i, USER_COLUMN.VALUE, _relicInfo.idSeqCode.ToString() , 1);
			}

			// Passes the drawn count and the total still available.
			MonoSingleton<UIPopUpRelicList>.Instance.SetRelicInfo(relicInfo, tmpCount, remainValueCount);
			MonoSingleton<UIPopUpRelicList>.Instance.KeepRelicCount();
			// Below five remaining the whole pool is already shown, so refreshing again is
			// disabled.
			if (remainValueCount < 5)
			{
				MonoSingleton<UIPopUpRelicList>.Instance.disableRefreshButton();
			}
		};

		// Free path: writes the topaz cost onto the button label and restarts the timer from
		// RELIC_REFRESH_TIME in both user data and the popup. float.Parse throws if that formula
		// value is not numeric.
		if (MonoSingleton<UIPopUpRelicList>.Instance.GerRemainTime () <= 0) {
			MonoSingleton<UIPopUpRelicList>.Instance.GetRelicPopUpChild ()._gameObjectButton.transform.GetChild (1).GetComponent<UILabel> ().text 
			= MonoSingleton<dataScr>.Instance.getGameData (DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_REFRESH_TOPAZ_VALUE);
			var tmpTime = MonoSingleton<dataScr>.Instance.getGameData (DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_REFRESH_TIME);
			MonoSingleton<dataScr>.Instance.setUserData (USER_ROW.CATALOG_REFRESHTIME, USER_COLUMN.VALUE, tmpTime, 1);
			MonoSingleton<UIPopUpRelicList>.Instance.SetRemainTime (float.Parse (tmpTime));
			refresh ();	
		} 
		else 
		{
			// Paid path: the timer is not restarted, and the list is redrawn only when useJewel
			// reports a nonzero spend.
			MonoSingleton<UserDataManager>.Instance.useJewel ( MonoSingleton<dataScr>.Instance.getGameDataDouble ( DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_REFRESH_TOPAZ_VALUE ),
				( double topaz, itemCellData temp ) =>
				{
					if ( topaz != 0 )
					{
						MonoSingleton<UIPopUpRelicList>.Instance.GetRelicPopUpChild()._gameObjectButton.transform.GetChild(1).GetComponent<UILabel>().text	
						= MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_REFRESH_TOPAZ_VALUE);
						refresh();
					}
				} );
		}
	}

	public void ClickNormalBox()
	{
		// Requires getIDentity to be true before the box sound and popup child 3 open.
		if ( !MonoSingleton<awsScr>.Instance.getIDentity () )
			return;
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		ClickEvent(3);
		MonoSingleton<UIPopUpOpenBox>.Instance.ClicPopUpkNormalBox();
	}

	public void ClickPPIBox()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		// ClickEvent(19) also calls awsScr.setAds(false) after showing popup child 19.
		ClickEvent(19);
	}

	/// <summary>
	/// Fills PanelPPLBox2 from the AD table row chosen by ShowPPI_Box2 in currentAD. It then wires
	/// the confirm and close buttons of both PanelPPLBox2 and PanelPPLReward2.
	/// </summary>
	public void ClickPPIBox2()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		ClickEvent(0, "PanelPPLBox2");

		getPopup(0, "PanelPPLBox2").transform.FindChild("adsIcon").GetComponent<UISprite>().spriteName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.AD, (int)AD_COLUMN.ICON_NAME, ( int )MonoSingleton<UserDataManager>.Instance.currentAD);
		UILabel labelEffectDesc = getPopup(0, "PanelPPLBox2").transform.FindChild("effectDesc").GetComponent<UILabel>();
		var gameDataAD3 = MonoSingleton<dataScr>.Instance.getGameDataDouble ( DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, ( int )MonoSingleton<UserDataManager>.Instance.currentAD );
		// Values above 999 are divided by 100, so 1500 displays as 15 while 300 stays 300; the
		// "#0" format drops decimals.
		var realValue = gameDataAD3 > 999 ? gameDataAD3 / 100f : gameDataAD3;
		labelEffectDesc.text = realValue.ToString("#0") + MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.AD, (int)AD_COLUMN.DESC_EN, (int)MonoSingleton<UserDataManager>.Instance.currentAD);
		// Ads with a positive retention time get a second line: the time, a space, and the
		// localized seconds word.
		if (MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_RETENTION_TIME, ( int )MonoSingleton<UserDataManager>.Instance.currentAD) > 0)
		{
			UILabel label = getPopup(0, "PanelPPLBox2").transform.FindChild("effectDesc").GetComponent<UILabel>();
			string tmpStr = label.text;
			label.text = tmpStr + ",\n" + MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_RETENTION_TIME, ( int )MonoSingleton<UserDataManager>.Instance.currentAD) + " " + MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.STRING_SEC);
		}

		// Captured now so both reward buttons grant the ad that was shown, even if currentAD
		// changes before they are pressed.
		AD_ROW chosenAd = MonoSingleton<UserDataManager>.Instance.currentAD;

		// Clearing before Add keeps handlers from stacking when this popup is opened again.
		getPopup(0, "PanelPPLBox2").transform.FindChild("Image Button").GetComponent<UIButton>().onClick.Clear();
		getPopup(0, "PanelPPLBox2").transform.FindChild("Image Button").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
			{
			    MonoSingleton<awsScr>.Instance.setAds( true );
				getPopup ( 0, "PanelPPLBox2" ).transform.localScale = Vector3.zero;
				getPopup ( 0, "PanelPPLBox2" ).gameObject.SetActive ( false );
				MonoSingleton<dataScr>.Instance.CloseAds ();
			} ) );
		getPopup(0, "PanelPPLBox2").transform.FindChild("CloseButton").GetComponent<UIButton>().onClick.Clear();
		getPopup(0, "PanelPPLBox2").transform.FindChild("CloseButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
			{
				getPopup ( 0, "PanelPPLBox2" ).transform.localScale = Vector3.zero;
				getPopup ( 0, "PanelPPLBox2" ).gameObject.SetActive ( false );
				MonoSingleton<dataScr>.Instance.CloseAds ();
			} ) );

		// Copies icon and text from PanelPPLBox2, so it must run after that popup is filled above.
		getPopup(0, "PanelPPLReward2").transform.FindChild("adsIcon").GetComponent<UISprite>().spriteName = getPopup(0, "PanelPPLBox2").transform.FindChild("adsIcon").GetComponent<UISprite>().spriteName;
		getPopup(0, "PanelPPLReward2").transform.FindChild("effectDesc").GetComponent<UILabel>().text = getPopup(0, "PanelPPLBox2").transform.FindChild("effectDesc").GetComponent<UILabel>().text;
		getPopup(0, "PanelPPLReward2").transform.FindChild("Image Button").GetComponent<UIButton>().onClick.Clear();
		getPopup(0, "PanelPPLReward2").transform.FindChild("Image Button").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
		{
		    getPopup ( 0, "PanelPPLReward2" ).transform.localScale = Vector3.zero;
			getPopup ( 0, "PanelPPLReward2" ).gameObject.SetActive ( false );
			// Non-jewel ads insert EFFECT_ITEM value chosenAd + 4 into effectParent, so ad row 2
			// inserts item 6. The jewel ad instead adds its value to jewels and to
			// TOTAL_TOPAZ_FREE.
			if ( chosenAd != AD_ROW.JEWEL_INCREASE )
			{
				getResource ( "effectParent" ).GetComponent<effectBottom> ().insert ( ( EFFECT_ITEM )( (int)chosenAd + 4),0d,-1 );
			} else
			{
				MonoSingleton<UserDataManager>.Instance.addJewel(MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)AD_ROW.JEWEL_INCREASE));
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.TOTAL_TOPAZ_FREE, USER_COLUMN.VALUE, (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_TOPAZ_FREE, USER_COLUMN.VALUE, 1) + MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)AD_ROW.JEWEL_INCREASE)).ToString(), 1);
			}
		}));
		getPopup(0, "PanelPPLReward2").transform.FindChild("CloseButton").GetComponent<UIButton>().onClick.Clear();
		// The close button grants the same reward as the confirm button.
		getPopup(0, "PanelPPLReward2").transform.FindChild("CloseButton").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
		{
		    getPopup ( 0, "PanelPPLReward2" ).transform.localScale = Vector3.zero;
			getPopup ( 0, "PanelPPLReward2" ).gameObject.SetActive ( false );
			if ( chosenAd != AD_ROW.JEWEL_INCREASE )
			{
				getResource ( "effectParent" ).GetComponent<effectBottom> ().insert ( ( EFFECT_ITEM )( (int)chosenAd + 4),0d,-1 );
			} else
			{
				MonoSingleton<UserDataManager>.Instance.addJewel(MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)AD_ROW.JEWEL_INCREASE));
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.TOTAL_TOPAZ_FREE, USER_COLUMN.VALUE, (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_TOPAZ_FREE, USER_COLUMN.VALUE, 1) + MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.AD, (int)AD_COLUMN.EFFECT_TYPE_VALUE, (int)AD_ROW.JEWEL_INCREASE)).ToString(), 1);
			}
		}));
	}

	public void ShowPPI_Box2(bool active)
	{
		if ( active )
		{
			// Picks the ad row from 1 to 5, since the int Range excludes 6, and shows that row's
			// icon on the button.
			MonoSingleton<UserDataManager>.Instance.currentAD = (AD_ROW)UnityEngine.Random.Range(1, 6);
			_inGameUiPanelBundle._PPIBox2.transform.FindChild("icon").GetComponent<UISprite>().spriteName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.AD, (int)AD_COLUMN.ICON_NAME, ( int )MonoSingleton<UserDataManager>.Instance.currentAD);
			_inGameUiPanelBundle._PPIBox2.SetActive(active);
		}
		else
		{
			_inGameUiPanelBundle._PPIBox2.SetActive(active);
		}
	}

	/// <summary>
	/// Only the y of PPLBoxButton2 and effectParent changes: top sets -320 and 55, otherwise -375
	/// and 0; x and z are kept.
	/// </summary>
	public void rePositionEffect(bool top)
	{
		if (top)
		{
			getResource("PPLBoxButton2").transform.localPosition = new Vector3(getResource("PPLBoxButton2").transform.localPosition.x, -320f, getResource("PPLBoxButton2").transform.localPosition.z);
			getResource("effectParent").transform.localPosition = new Vector3(getResource("effectParent").transform.localPosition.x, 55f, getResource("effectParent").transform.localPosition.z);
		}
		else
		{
			getResource("PPLBoxButton2").transform.localPosition = new Vector3(getResource("PPLBoxButton2").transform.localPosition.x, -375f, getResource("PPLBoxButton2").transform.localPosition.z);
			getResource("effectParent").transform.localPosition = new Vector3(getResource("effectParent").transform.localPosition.x, 0f, getResource("effectParent").transform.localPosition.z);
		}
	}

	public void VisiblePlayStore()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		// ClickEvent(27) also starts setPop, which re-shows the same popup half a second later.
		ClickEvent(27);
	}

	public void VisiblePPIRewardPopUp()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		// Turns ads on through awsScr without opening any popup here.
		MonoSingleton<awsScr>.Instance.setAds ( true );
	}

	public void VisiblePPIRewardPopUp2()
	{
		// Adds one to TOTAL_ADS_VIEW before the reward popup appears 0.1 seconds later.
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.TOTAL_ADS_VIEW, USER_COLUMN.VALUE, (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_ADS_VIEW, USER_COLUMN.VALUE, 1) + 1).ToString(), 1);
		StartCoroutine(showReward());
	}
	IEnumerator showReward()
	{
		yield return new WaitForSeconds(0.1f);
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		ClickEvent(0, "PanelPPLReward2");
	}

	public void VisiblePPIRewardPopUp3()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		// Codes above 100 open popup child 20; code 130 grants one times the reward gold.
		ClickEvent(130);
	}

	public void VisiblePPIRewardPopUp4()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		// Code 140 opens child 20 with a topaz reward that is granted only when its button is
		// pressed.
		ClickEvent(140);
	}

	public void ClickCoudSave()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._boxButton);
		// Opens popup child 13, the same child showSavePopUp opens, but with a click sound.
		ClickEvent(13);
	}

	public void VisibleSleepPopUp()
	{
		ClickEvent(26);
	}

	public void ShowPPI_Box()
	{
		_inGameUiPanelBundle._PPIBox.SetActive(true);
	}

	public void ClosePPIBox()
	{
		_inGameUiPanelBundle._PPIBox.SetActive (false);
	}
	
	/// <summary>
	/// Needs getIDentity to be true. After opening popup child 5 it hides the trophy button's
	/// notice badge, child 1, which SetTrophyNotice turns on.
	/// </summary>
	public void ClickTrophyList()
	{
		Debug.Log("click trophy list");
		if ( !MonoSingleton<awsScr>.Instance.getIDentity () )
			return;
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._popUpButton);
		ClickEvent(5);
		MonoSingleton<UIPopUpTrophyList>.Instance.ClickTrophyButton();
		if (_inGameUiPanelBundle._trophyButton.transform.GetChild(1).gameObject.activeSelf)
		{
			_inGameUiPanelBundle._trophyButton.transform.GetChild(1).gameObject.SetActive(false);
		}
	}
	
	public void SetTrophyNotice()
	{
		if (!_inGameUiPanelBundle._trophyButton.transform.GetChild(1).gameObject.activeSelf)
		{
			_inGameUiPanelBundle._trophyButton.transform.GetChild(1).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Past the identity check it only logs the size of awsScr.mDic; no popup is opened.
	/// </summary>
	public void ClickMailList()
	{
		Debug.Log ("click mail list");

		if ( !MonoSingleton<awsScr>.Instance.getIDentity () )
			return;
		
		Debug.Log ( MonoSingleton<awsScr>.Instance.mDic.Count );
	}

	public void SetMailNotice()
	{
		if (!_inGameUiPanelBundle._mailButton.transform.GetChild(1).gameObject.activeSelf)
		{
			_inGameUiPanelBundle._mailButton.transform.GetChild(1).gameObject.SetActive(true);
		}
	}

	public void showSavePopUp()
	{
		
		ClickEvent(13);
	}

	public void showSavePopEnd()
	{
		ClickEvent(14);
	}

	public void showLoadPopUp()
	{
		ClickEvent(15);
	}

	public void loginDone(string prov, bool s)
	{
		// "com.all" updates both provider rows. On option popup child 4, children 13 and 14 each
		// have two states: child 1 shows when s is true and child 0 when it is false.
		if (prov == "graph.facebook.com" || prov == "com.all")
		{
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(4).GetChild(13).GetChild(1).gameObject.SetActive(s);
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(4).GetChild(13).GetChild(0).gameObject.SetActive(!s);
		}
		if (prov == "accounts.google.com" || prov == "com.all")
		{
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(4).GetChild(14).GetChild(1).gameObject.SetActive(s);
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(4).GetChild(14).GetChild(0).gameObject.SetActive(!s);
		}
	}

	public void loginError(string errorName = null)
	{
		// Opens popup child 11 whatever errorName holds.
		ClickEvent(11);
	}

	public void upCloudEnd()
	{
		ClickEvent(14);
	}

	public void couponDone( string value )
	{
		// The popup opens and its text is set before double.Parse runs, so a non-numeric value
		// throws after the message is already visible.
		ClickEvent(23);
		string tmpStr;
		// An IS_KOREA pref of 0 picks the Korean message; any other value picks English.
		if (PlayerPrefs.GetInt ( Constant.Constant.IS_KOREA ) == 0)
		{
			tmpStr = value + " 토파즈를 받았습니다.";
		}
		else
		{
			tmpStr = "You've got "+value+" Topaz";
		}
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(23).GetChild(2).GetComponent<UILabel>().text = tmpStr;
		MonoSingleton<UserDataManager>.Instance.addJewel(double.Parse(value));
	}

	public void couponFail(string s)
	{
		ClickEvent(24);
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(24).GetChild(2).GetComponent<UILabel>().text = s;
	}

	public void downCloudEnd()
	{
		Debug.Log ("down cloud end");
		ClickEvent(16);
	}

	/// <summary>
	/// A non-empty name wins and childNum is ignored, which is why named calls pass 0. A missing
	/// child makes FindChild return null, and reading gameObject then throws.
	/// </summary>
	public GameObject getPopup(int childNum, string name = "")
	{
		if (name != string.Empty)
		{
			return _inGameUiPanelBundle._panelPopUp.transform.FindChild(name).gameObject;
		}
		
		return _inGameUiPanelBundle._panelPopUp.transform.GetChild(childNum).gameObject;
	}

	/// <summary>
	/// Looks up a child or path under PanelResource; SetChild needs _panelResource set before
	/// calling this.
	/// </summary>
	public GameObject getResource(string name = "")
	{
		return _inGameUiPanelBundle._panelResource.transform.FindChild(name).gameObject;
	}

	/// <summary>
	/// Opens a popup: activates it, applies Constant.ChangeFont, and tweens its scale to one over
	/// 0.2 seconds. Codes above 100 open child 20, while the checks below still see the original
	/// code. ClickEvent(130) therefore shows child 20 and grants one times the reward gold.
	/// </summary>
	public void ClickEvent(int childNum, string name = "")
	{
		
		int tmp = childNum;
		
		if (childNum > 100)
		{
			tmp=20;
		}
		
		if (name != string.Empty)
		{
			_inGameUiPanelBundle._panelPopUp.transform.FindChild(name).gameObject.SetActive(true);
			Constant.Constant.ChangeFont(_inGameUiPanelBundle._panelPopUp.transform.FindChild(name).gameObject);
			iTween.ScaleTo(_inGameUiPanelBundle._panelPopUp.transform.FindChild(name).gameObject, Vector3.one, 0.2f);
			
		}
		else
		{
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(tmp).gameObject.SetActive(true);
			Constant.Constant.ChangeFont(_inGameUiPanelBundle._panelPopUp.transform.GetChild(tmp).gameObject);
			iTween.ScaleTo(_inGameUiPanelBundle._panelPopUp.transform.GetChild(tmp).gameObject, Vector3.one, 0.2f);
		}
		
		if (childNum == 19)
		{
            // Showing popup 19 turns ads off through awsScr.
            MonoSingleton<awsScr>.Instance.setAds( false );
		}
		else if (childNum == 20)
		{
			// Opening child 20 directly grants 10 jewels immediately and writes "10" plus the
			// localized topaz word.
			getPopup(childNum).transform.GetChild(3).GetComponent<UILabel>().text = "10 " + Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.POP_REWARD_TOPAZ));
			MonoSingleton<UserDataManager>.Instance.addJewel(10);
		}
		else if (childNum == 120)
		{
			// Rewritten to 20 so getPopup targets the reward popup. Popup 19 also swaps child 5
			// for child 6, as showPopupAds does.
			childNum = 20;
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(19).GetChild(5).gameObject.SetActive(false);
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(19).GetChild(6).gameObject.SetActive(true);
			
			// Code 120 grants ten times the reward gold; code 130 below grants one times.
			getPopup(childNum).transform.GetChild(3).GetComponent<UILabel>().text = Constant.Constant.GetTextUnit(MonoSingleton<UserDataManager>.Instance.getRewardGold(0, 0, false) * 10) + " " + Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.POP_REWARD_GOLD));
			MonoSingleton<UserDataManager>.Instance.addGold(0, true, 10);
		}
		else if (childNum == 130)
		{
			childNum = 20;
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(19).GetChild(5).gameObject.SetActive(false);
			_inGameUiPanelBundle._panelPopUp.transform.GetChild(19).GetChild(6).gameObject.SetActive(true);
			
			getPopup(childNum).transform.GetChild(3).GetComponent<UILabel>().text = Constant.Constant.GetTextUnit(MonoSingleton<UserDataManager>.Instance.getRewardGold(0, 0, false)) + " " + Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.POP_REWARD_GOLD));
			MonoSingleton<UserDataManager>.Instance.addGold(0, true, 1);
		}
		else if (childNum == 140)
		{
			childNum = 20;
			// Shows SHOP_ITEM row 1's ITEM_VALUE. The button handler receives that same string as
			// s, counts an ad view, hides child 20 and adds s as jewels.
			getPopup(childNum).transform.GetChild(3).GetComponent<UILabel>().text = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, 1) + " " + Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.POP_REWARD_TOPAZ));;
			getPopup(childNum).transform.GetChild(2).GetComponent<UIButton>().onClick.Clear();
			getPopup(childNum).transform.GetChild(2).GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate (string s) {
				MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.TOTAL_ADS_VIEW, USER_COLUMN.VALUE, (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_ADS_VIEW, USER_COLUMN.VALUE, 1) + 1).ToString(), 1);
				_inGameUiPanelBundle._panelPopUp.transform.GetChild(20).gameObject.SetActive(false);
				MonoSingleton<UserDataManager>.Instance.addJewel(double.Parse(s));
			}, MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_ITEM, (int)SHOP_ITEM_COLUMN.ITEM_VALUE, 1)));
		}
		
		// Codes 120, 130 and 140 were rewritten to 20 above, so only a direct 27 reaches setPop.
		if (childNum == 27)
		{
			StartCoroutine(setPop(childNum));
		}
	}

	IEnumerator setPop(int childNum)
	{
		// Half a second later it reactivates the whole PanelPopUp as well as the child, in case it
		// was hidden in between.
		yield return new WaitForSeconds(0.5f);
		_inGameUiPanelBundle._panelPopUp.SetActive(true);
		
		getPopup(childNum).SetActive(true);
		iTween.ScaleTo(getPopup(childNum), Vector3.one, 0.2f);
	}

	public void showPopupAds()
	{
		// Opens popup 19 with child 5 off and child 6 on, the same layout the 120 and 130 branches
		// set.
		_inGameUiPanelBundle._panelPopUp.SetActive(true);
		
		getPopup(19).SetActive(true);
		getPopup(19).transform.GetChild(5).gameObject.SetActive(false);
		getPopup(19).transform.GetChild(6).gameObject.SetActive(true);
		
		iTween.ScaleTo(getPopup(19), Vector3.one, 0.2f);
	}
	
	public void SetDefeatedAnimator()
	{
		_inGameUiPanelBundle._defeatedWindow.GetComponent<Animator>().SetTrigger("startDefeated");
	}

	public void ClickOptionWindow()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._popUpButton);
		ClickEvent(4);
	}

	public void ClickReadMail()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._popUpButton);
		
		ClickEvent(7);
	}

	public void EndTutorial()
	{
		// Child 9 is only scaled to zero and stays active; PopUpAllClose and closePop both skip
		// child 9.
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(9).localScale = Vector3.zero;
	}

	public void FirstGameStart()
	{
		// GameObject.Find returns null when "loadUI" is absent, which makes these lines throw.
		// Popup child 8 is shown at full scale with no tween.
		GameObject.Find("loadUI").transform.GetChild(1).gameObject.SetActive(false);
		GameObject.Find("loadUI").transform.GetChild(2).gameObject.SetActive(false);
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(8).gameObject.SetActive(true);
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(8).localScale = Vector3.one;
	}

	public void FIrstIdButton()
	{
		// Underscores become hyphens, so "my_name" is saved as "my-name", and an empty entry
		// becomes "PLAYER".
		_idText = _idInput.GetComponent<UIInput>().label.text;
		_idText = _idText.Replace('_','-');
		if (_idText == string.Empty)
		{
			_idText = "PLAYER";
		}
		MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.NAME_PLAYER, USER_COLUMN.VALUE, _idText, 1);

		// Only when playerGrid exists, its first cell takes the new name and the grid redraws.
		if ( MonoSingleton<UserDataManager>.Instance.playerGrid != null )
		{
			itemCellData temp = MonoSingleton<UserDataManager>.Instance.playerGrid.GetCellData ( 0 ) as itemCellData;
			temp.name = _idText;
			MonoSingleton<UserDataManager>.Instance.playerGrid.UpdateAllCellData ();
		}
		// Restores game speed to Constant.TIME_SCALE before hiding the name popup.
		Time.timeScale = Constant.Constant.TIME_SCALE;
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(8).localScale = Vector3.zero;
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(8).gameObject.SetActive(false);
	}
	
	public void CloswOptionWindow()
	{
		// Deactivates option popup child 4 without resetting its scale.
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(4).gameObject.SetActive(false);
	}

	public void ClickTempItemSound()
	{
		MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._clickItem);
	}

	public void ClickFrameCheck()
	{
		// Toggles the frame label that Open hides.
		if (_inGameUiPanelBundle._frameLabel.activeSelf)
		{
			_inGameUiPanelBundle._frameLabel.SetActive (false);
		}
		else
		{
			_inGameUiPanelBundle._frameLabel.SetActive (true);
		}
	}

	public void ClickCoupon()
	{
		// Resets the coupon popup's labels before ClickEvent shows it.
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(21).GetComponent<UICouPon>().InitLabel();
		ClickEvent(21);
	}
	
	public void ClickLanguage()
	{
		ClickEvent(22);
	}

	public void SetTimeLabel( int time)
	{
		_gameTime = time;
		_flowTime = 0;
	}

	/// <summary>
	/// Builds the battle scene. The first call creates GameCommonObject and ObjectPool, keeps both
	/// across scenes, and adds an AstarPath with a grid graph. Every call re-inits the unit
	/// manager, rescans the graph and enables taps. Close destroys the unit manager's object, which
	/// is commonObj, and Unity's overloaded null check then treats commonObj as null, so the next
	/// call rebuilds everything.
	/// </summary>
	public void InitGameScene()
	{
		Debug.Log ( "init game scene" );
		
		if ( this.commonObj == null )
		{
			GameObject commonObjPrefab = MonoSingleton<mainManager>.Instance.Load ( "Prefabs/GameCommonObject" );
			GameObject temp = (GameObject)GameObject.Instantiate ( (UnityEngine.Object)commonObjPrefab );
			this.commonObj = temp;
			dontDestroyManager.donDestroyObj ( this.commonObj );
			GameObject commonObjPrefab2 = MonoSingleton<mainManager>.Instance.Load ( "Prefabs/ObjectPool" );
			GameObject temp2 = (GameObject)GameObject.Instantiate ( (UnityEngine.Object)commonObjPrefab2 );
			dontDestroyManager.donDestroyObj ( temp2 );
			// Path debug drawing and result logging are turned off on the new AstarPath.
			AstarPath path = temp.AddComponent<AstarPath> ();
			path.showGraphs = false;
			path.showNavGraphs = false;
			path.showSearchTree = false;
			path.showUnwalkableNodes = false;
			path.logPathResults = PathLog.None;
			GridGraph grid = path.astarData.AddGraph ( typeof( GridGraph ) ) as GridGraph;
			grid.neighbours = NumNeighbours.Eight;
			// 30 by 36 nodes of size 1.2 cover 36 by 43.2 world units centred at (31, 0, 28).
			grid.Width = 30;
			grid.Depth = 36;
			grid.nodeSize = 1.2f;
			grid.center = new Vector3 ( 31.0f, 0.0f, 28.0f );
			// Nodes are marked unwalkable by a sphere check of diameter 1 against the "Player"
			// layer only, with the height check off.
			grid.collision.diameter = 1;
			grid.collision.heightCheck = false;
			grid.collision.collisionCheck = true;
			grid.collision.type = ColliderType.Sphere;
			grid.collision.mask = 1 << LayerMask.NameToLayer ( "Player" );
			this._unitManager = this.commonObj.GetComponent<UnitManager> ();
			MonoSingleton<UISkillManager>.Instance.SetUnitManager ( _unitManager );
			// Recomputes the graph size from the width, depth and node size set above, before the
			// scan further down.
			grid.UpdateSizeFromWidthDepth ();
			MonoSingleton<UserDataManager>.Instance.effBottom.setAwake ();
		}
		_unitManager.Init ();
		// Rescans whichever AstarPath FindObjectOfType returns, so new unit or obstacle positions
		// are reflected.
		FindObjectOfType<AstarPath> ().Scan ();
		
		tapAvailable = true;
	}

	public void ReSetSkillButton()
	{
		// Restores PanelBattleBar to (0, 360) and PanelRightTop to (570, 360); ClickUiWindow moves
		// them aside.
		transform.FindChild ( "PanelBattleBar" ).transform.localPosition = new Vector3 ( 0, 360, 0 );
		transform.FindChild ( "PanelRightTop" ).transform.localPosition = new Vector3 ( 570, 360, 0 );
	}

	public void ClickUiWindow()
	{
		transform.FindChild ( "PanelBattleBar" ).transform.localPosition = new Vector3 ( -70, 360, 0 );
		transform.FindChild ( "PanelRightTop" ).transform.localPosition = new Vector3 ( -455, -188, 0 );
	}

	public void SetBossBattle()
	{
		
		STAGE_STATE state;
		int index;
		var stageVal = (int)MonoSingleton<dataScr>.Instance.getUserDataDouble( USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
		// The stage is tested against BOSS_EVENT row 3's STAGE_UNIT first, then row 2, and the
		// first match wins. If row 3 held 10 and row 2 held 5, stage 20 would give garnet, 15
		// topaz and 7 coin.
		if (stageVal%(int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.BOSS_EVENT,(int)BOSS_EVENT_COLUMN.STAGE_UNIT,3)==0)
		{
			state = STAGE_STATE.BOSS_GARNET;
			index = (int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.BOSS_EVENT,(int)BOSS_EVENT_COLUMN.REWARD_VALUE,3);
		}
		else if (stageVal%(int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.BOSS_EVENT,(int)BOSS_EVENT_COLUMN.STAGE_UNIT,2)==0) 
		{
			state = STAGE_STATE.BOSS_TOPAZ;
			index = (int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.BOSS_EVENT,(int)BOSS_EVENT_COLUMN.REWARD_VALUE,2);
		}
		else 
		{
			state = STAGE_STATE.BOSS_COIN;
			index = (int)MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.BOSS_EVENT,(int)BOSS_EVENT_COLUMN.REWARD_VALUE,1);
		}
		
		// Starts at 8 and drops by one per five prestiges. Prestige 12 gives 6, prestige 20 gives
		// 4, and anything that would go below 4 is set to 3.
		var stageOrg = 8;
		var maxStage = (int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE,USER_COLUMN.VALUE3,3);
		var prestigeCount = (int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE,USER_COLUMN.VALUE3,5);
		var diff = prestigeCount / 5;
		stageOrg = stageOrg - diff;
		float mulVal = maxStage * 0.9f;
		if ( stageOrg < 4 )
		{
			stageOrg = 3;
		}

		// At or above 90% of the best stage the value returns to 8. With a best stage of 100,
		// stage 95 gets 8 whatever the prestige count.
		if ( mulVal <= (int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE,USER_COLUMN.VALUE,1) )
		{
			stageOrg = 8;
		}

		MonoSingleton<UserDataManager>.Instance.stageMan.setState(state,stageOrg,index);
		// Hands the boss state to stageMan, then sets the main camera animator's "status" to 2.
		MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().MainCamera.GetComponent<Animator>().SetInteger("status",2);
	}

	public void SetBossName( string name )
	{
		_inGameUiPanelBundle._labelBoss.text = name;
	}

	public void setBossHp( string hp )
	{
		_inGameUiPanelBundle._bossHp.text = hp;
	}

	public void SetVisibleBattleButton()
	{
		// Hides the boss button; SetEnableBattleButton shows it again and resets it with
		// NotBossBattle.
		_inGameUiPanelBundle._bossButton.SetActive(false);
	}

	public void SetEnableBattleButton()
	{
		_inGameUiPanelBundle._bossButton.SetActive(true);
		_inGameUiPanelBundle._bossButton.GetComponent<UIBossButton>().NotBossBattle();
	}

	public void SetLabelJewel( double topaz )
	{
		_jewelLabel.text = Constant.Constant.GetTextUnit ( topaz );
	}

	public override void Close()
	{
		Debug.Log("ingame panel init close");
		base.Close();
		// Clears tapAvailable and destroys the unit manager's object, which donDestroyObj
		// otherwise keeps across scenes.
		tapAvailable = false;
		if (_unitManager != null)
		{
			Destroy(_unitManager.gameObject);
		}
		_isDataInit = false;
	}

	public void ButtonGameSpeed()
	{
		// Toggles between 1x and 2x: 1 becomes 2, 2 becomes 1, and a paused 0 becomes 2.
		if (Time.timeScale < 1.1f)
		{
			Time.timeScale = 2f;
		}
		else
		{
			Time.timeScale = 1f;
		}
	}

	public void SetBattleStart()
	{
		_isBattleStart = true;
	}

	public void SetBattleEnd(bool isVictory)
	{
		_isBattleStart = false;
		// Clears the battle flag, then starts BattleEndCoroutine, which yields a single frame.
		StartCoroutine(BattleEndCoroutine(isVictory));
	}

	IEnumerator BattleEndCoroutine(bool isVictory)
	{
		yield return null;
	}
	#region 기능 함수
	/// <summary>
	/// Both overloads end in the private one, which only sets the battle HP slider back to 1.0.
	/// </summary>
	public void InitPower(float player, float enemy)
	{
		InitPower();
	}

	private void InitPower()
	{
		MonoSingleton<UIBattlePage>.Instance.SetSliderHp ( 1.0f );
	}

	/// <summary>
	/// Child 9 is forced to full scale, and other popups are tweened to zero scale without being
	/// deactivated. closePop, in contrast, deactivates popups.
	/// </summary>
	public void PopUpAllClose()
	{
		getPopup(9).transform.localScale = Vector3.one;
		// Scales down every popup in child order except child 9, which is kept at scale one.
		for (int i=0; i<_inGameUiPanelBundle._panelPopUp.transform.childCount; i++)
		{
			if (i == 9)
			{
				continue;
			}
			
			// Popups already at zero scale are not tweened again.
			if (getPopup(i).transform.localScale != Vector3.zero)
			{
				iTween.ScaleTo(getPopup(i), Vector3.zero, 0.2f);
			}
		}
	}

	void Update()
	{
		// The Escape key only closes popups when no tutorial is running and neither
		// PanelCloudLoadEnd nor PanelInputName is showing.
		if (Input.GetKeyDown(KeyCode.Escape) && MonoSingleton<UITutorialSystem>.Instance._isIngTutorial == false && getPopup(0, "PanelCloudLoadEnd").activeSelf == false && getPopup(0, "PanelInputName").activeSelf == false)
		{
			closePop();
		}
	}
	/// <summary>
	/// Deactivates every active popup except 9 and 17; if children 2 and 5 were open, both close
	/// and the method returns. When nothing was closed, it repositions the top buttons if
	/// GetInVisiblePanel is false. Otherwise it hides quit popup 17 when shown, or opens it.
	/// </summary>
	public void closePop()
	{
		int closedCount = 0;
		// Stops at once if child 3 is active, so a back press then closes nothing and falls
		// through to the no-popup branch with closedCount still 0.
		for (int i = 0; i < _inGameUiPanelBundle._panelPopUp.transform.childCount; i++)
		{
			if (_inGameUiPanelBundle._panelPopUp.transform.GetChild(3).gameObject.activeSelf)
			{
				break;
			}
			// Jumping past 17 leaves the quit popup to the branch below, so a back press can both
			// open and close it.
			if (i == 17)
			{
				i = 18;
			}
			if (i != 9 && _inGameUiPanelBundle._panelPopUp.transform.GetChild(i).gameObject.activeSelf == true)
			{
				_inGameUiPanelBundle._panelPopUp.transform.GetChild(i).gameObject.SetActive(false);
				closedCount++;
			}
		}

		if ( closedCount != 0 )
			return;
		
		//아무것도 열린 상태가 아니라면
		if (MonoSingleton<UIBottomMenu>.Instance.GetInVisiblePanel() == false)
		{
			//탑버튼들 위치 원상복구 하기
			MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().rePositionEffect(false);
		}
		else
		{
			if (_inGameUiPanelBundle._panelPopUp.transform.GetChild(17).gameObject.activeSelf)
			{
				CloseGameQuit();
			}
			else if (closedCount == 0)
			{
				ClickEvent(17);
			}
		}
	}
	public void ClickGameQuit()
	{
	    Application.Quit();
	}
	public void CloseGameQuit()
	{
		_inGameUiPanelBundle._panelPopUp.transform.GetChild(17).gameObject.SetActive(false);
	}
	#endregion
	private void SetChild()
	{
		// A fresh bundle is filled here. _panelResource must be assigned before the getResource
		// calls below, since getResource searches under it.
		_inGameUiPanelBundle = new InGameUiPanelBundle();
		_inGameUiPanelBundle._panelRightMenu = transform.FindChild ( "PanelBottom" ).gameObject;
		_inGameUiPanelBundle._panelResource = transform.FindChild ( "PanelResource" ).gameObject;
		_inGameUiPanelBundle._frameLabel = transform.FindChild ("FrameLabel").gameObject;
		_inGameUiPanelBundle._bossButton = getResource ( "ToggleBossButton" );
		_inGameUiPanelBundle._panelDamageBundle = transform.FindChild ( "PanelDamageBundle" ).gameObject;
		_inGameUiPanelBundle._panelPopUp = transform.FindChild ( "PanelPopUp" ).gameObject;
		_inGameUiPanelBundle._defeatedWindow = getResource ( "Defeated" );
		_inGameUiPanelBundle._panelStageStart = getResource ( "PanelStageStart" );

		_inGameUiPanelBundle._labelBoss = getResource ( "PanelBossName" ).transform.GetChild ( 0 ).GetComponent<UILabel> ();
		_inGameUiPanelBundle._bossHp = getResource ( "PanelBossName" ).transform.GetChild ( 1 ).GetComponent<UILabel> ();

		_inGameUiPanelBundle._PPIBox = getResource ( "PPLBoxButton" );
		_inGameUiPanelBundle._PPIBox2 = getResource ( "PPLBoxButton2" );
		_inGameUiPanelBundle._trophyButton = getResource ( "TrophyButton" );
		_inGameUiPanelBundle._mailButton = getResource ( "PostButton" );
	}
}
