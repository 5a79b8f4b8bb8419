using UnityEngine;

/// <summary>
/// Runs the in-game tutorials as chapters shown over the UI, and is reached as a MonoSingleton
/// instance. SetTutorialNum opens one chapter. Button handlers named after each chapter then step
/// through it by hiding and showing numbered children of that chapter's root object. The last
/// handler of each chapter closes it through CloseTutorialTextLife.
/// </summary>
public class UITutorialSystem : MonoSingleton<UITutorialSystem> {

	/// <summary>
	/// The chapter roots are cached by SetTutorialChild from this transform's children. The number
	/// in each field name is the child index it reads. _1PlayerNameObj is child 0 and
	/// _tutorialTitleObj is child 11. No field holds child 1.
	/// </summary>
	protected	GameObject	_1PlayerNameObj;
	protected   GameObject	_2TapUpgradeObj;	
	protected	GameObject	_3AddHeroObj;
	protected	GameObject	_4AddSkillObj;
	protected	GameObject	_5AddEquipmentObj;
	protected	GameObject	_6BuyGoldObj;
	protected	GameObject	_7PlayerRebirthObj;
	protected	GameObject	_8AddRelicObj;
	protected	GameObject	_9QuestUnlockObj;
	protected	GameObject	_10AutoQuestObj;
	protected	GameObject	_tutorialTitleObj;

	
	protected int _pageCount = 1;
	protected string _english = "eng_panel_tutorials_0";
	protected string _kor = "kor_panel_tutorials_0";



	/// <summary>
	/// True while a chapter is open. SetTutorialNum returns early while it is set. Only
	/// CloseTutorialTextLife and AllCloseTutorial clear it.
	/// </summary>
	public bool _isIngTutorial = false;
	/// <summary>
	/// The UILabel on the second child (index 1) of the title object, looked up once in Awake.
	/// SetTutorialNum and TapUpgradeChap_2 write the chapter title into it.
	/// </summary>
	UILabel tutorialTitleLabel;


	/// <summary>
	/// The shared final step of every chapter. The title's TweenPosition is rewound and re-enabled
	/// so it plays from its start the next time the title is shown. The title is then hidden and
	/// the in-progress flag cleared, which lets SetTutorialNum open another chapter.
	/// </summary>
	void CloseTutorialTextLife(){
		_tutorialTitleObj.GetComponent<TweenPosition>().ResetToBeginning();
		_tutorialTitleObj.GetComponent<TweenPosition>().enabled = true;
		_tutorialTitleObj.SetActive(false);
		_isIngTutorial = false;
	}

	/// <summary>
	/// SetTutorialChild must run before the label lookup, because the lookup reads
	/// _tutorialTitleObj, which stays null until then.
	/// </summary>
	void Awake () {
		SetTutorialChild();
		tutorialTitleLabel = _tutorialTitleObj.transform.GetChild(1).GetComponent<UILabel>();
	}

	public void ClickTutorial(){

	}

	//전체닫기 구현
	public void AllCloseTutorial(){	//ui나갈때

		// Chapter roots are hidden only while a chapter is in progress. Children 0 and 1 are never
		// touched here. The flag is cleared in both cases.
		if(_isIngTutorial){
			_2TapUpgradeObj.SetActive(false);
			_3AddHeroObj.SetActive(false);
			_4AddSkillObj.SetActive(false);
			_5AddEquipmentObj.SetActive(false);
			_6BuyGoldObj.SetActive(false);
			_7PlayerRebirthObj.SetActive(false);
			_8AddRelicObj.SetActive(false);
			_9QuestUnlockObj.SetActive(false);
			_10AutoQuestObj.SetActive(false);
			_tutorialTitleObj.SetActive(false);
		}
		_isIngTutorial = false;
	}
	

	

	/// <summary>
	/// num serves both as a child index of this transform and as the switch case. For example, num
	/// 3 activates child 3, which is _3AddHeroObj, so that case's own SetActive targets the same
	/// object. num must be a valid child index or GetChild throws. With 0, 1 or any number without
	/// a case, the child is shown and the flag is set, but no title appears.
	/// </summary>
	public void SetTutorialNum(int num){

		//하나 진행중일때 못열게
		if(_isIngTutorial == true){
			return;
		}
		// The chapter root is activated before the in-game popups and the bottom menu are closed.
		transform.GetChild(num).gameObject.SetActive(true);

		//인게임 팝업창 닫기
		MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().closePop();
		MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().CloseGameQuit();

		// The flag is set before the switch. A num without a case therefore still blocks later
		// chapters until AllCloseTutorial or a chapter's last step clears it.
		_isIngTutorial = true;

		MonoSingleton<UIBottomMenu>.Instance.ClickCloseButton();
	
		switch(num){
		case 2:     //터치데미지 강화
				// Most cases store 1 under "chap" plus their number in PlayerPrefs. Case 5 also
				// writes chap6, and case 6 writes no key.
				PlayerPrefs.SetInt("chap2",1);
				_2TapUpgradeObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_PLAYER_UPGRADE);
			break;
		case 3:     //새로운 히어로 영입
				PlayerPrefs.SetInt("chap3",1);
				_3AddHeroObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_ADD_HERO);
			
			break;
		case 4:     //스킬강화
				PlayerPrefs.SetInt("chap4",1);
				_4AddSkillObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_ADD_SKILL);
			break;
		case 5:     //장비획득
			// The equipment chapter first calls couponDone with a value read from the FORMULA
			// table, and only then shows its overlay.
			MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().couponDone(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.FORMULA,(int)FORMULA_COLUMN.VALUE,(int)FORMULA_ROW.WEAPON_TOPAZ_VALUE));
			PlayerPrefs.SetInt("chap5",1);
			PlayerPrefs.SetInt("chap6",1);
				_5AddEquipmentObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_ADD_EQUIPMENT);
			break;
		case 6:     //골드 구매
				_6BuyGoldObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_BUY_GOLD);
			break;
		case 7:     //플레이어 환생
				PlayerPrefs.SetInt("chap7",1);
				_7PlayerRebirthObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_REBIRTH);
			break;
		case 8:     //유물획득
				PlayerPrefs.SetInt("chap8",1);
				_8AddRelicObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_ADD_RELIC);
			break;
		case 9:    //퀘스트
				PlayerPrefs.SetInt("chap9",1);
				_9QuestUnlockObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_ADD_QUEST);
			break;
		case 10:    //일일퀘스트
				PlayerPrefs.SetInt("chap10",1);
				_10AutoQuestObj.SetActive(true);
				_tutorialTitleObj.SetActive(true);
				tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_ADD_AUTO_QUEST);
			break;
		default:
			break;
		}
	}



	/// <summary>
	/// Child order is fixed: the hierarchy needs at least 12 children, with chapter roots at
	/// indexes 0 and 2 to 10 and the title at 11. Reordering them in the scene silently rebinds
	/// every field.
	/// </summary>
	public void SetTutorialChild(){
		_1PlayerNameObj = transform.GetChild(0).gameObject;
		_2TapUpgradeObj = transform.GetChild(2).gameObject;
		_3AddHeroObj = transform.GetChild(3).gameObject;
		_4AddSkillObj = transform.GetChild(4).gameObject;
		_5AddEquipmentObj = transform.GetChild(5).gameObject;
		_6BuyGoldObj = transform.GetChild(6).gameObject;
		_7PlayerRebirthObj = transform.GetChild(7).gameObject;
		_8AddRelicObj = transform.GetChild(8).gameObject;
		_9QuestUnlockObj = transform.GetChild(9).gameObject;
		_10AutoQuestObj = transform.GetChild(10).gameObject;
		_tutorialTitleObj = transform.GetChild(11).gameObject;


	}
	



	
	/// <summary>
	/// In each chapter root, every step is a pair of children. This first step hides pair 0–1 and
	/// shows pair 2–3. It also opens the player tab and scrolls playerGrid to position 0 so the
	/// highlighted cell is visible.
	/// </summary>
	public void TapUpgradeChap_1(){
		MonoSingleton<UIPanelBottomButton>.Instance.ClickPlayer();
		_2TapUpgradeObj.transform.GetChild(0).gameObject.SetActive(false);
		_2TapUpgradeObj.transform.GetChild(1).gameObject.SetActive(false);
		_2TapUpgradeObj.transform.GetChild(2).gameObject.SetActive(true);
		_2TapUpgradeObj.transform.GetChild(3).gameObject.SetActive(true);
		MonoSingleton<UserDataManager>.Instance.playerGrid.SetPostion(0);
		Debug.Log("TapUpgradeChap_1");
	}
	public void TapUpgradeChap_2(){
		_2TapUpgradeObj.transform.GetChild(2).gameObject.SetActive(false);
		_2TapUpgradeObj.transform.GetChild(3).gameObject.SetActive(false);
		_2TapUpgradeObj.transform.GetChild(4).gameObject.SetActive(true);
		// Simulates a tap: SendMessage calls OnClick on the components of the first button of the
		// first playerGrid cell, just as a real press would.
		MonoSingleton<UserDataManager>.Instance.playerGrid.transform.GetChild(0).GetComponent<itemCell>().button[0].SendMessage ("OnClick");

		// The title changes partway through this chapter, from the upgrade text to the tap-attack
		// text.
		tutorialTitleLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS,(int)STATUS_COLUMN.NAME_E,(int)STATUS_ROW.TUTORIAL_TAP_ATTACK);
		Debug.Log("TapUpgradeChap_2");
	}
	public void TapUpgradeChap_3(){
		_2TapUpgradeObj.gameObject.SetActive(false);
		Debug.Log("TapUpgradeChap_3");
		// The hero is looked up by its exact object name. GameObject.Find only returns active
		// objects and gives null if none matches.
		GameObject.Find ("p_Hero_1004_0_0").GetComponent<UserCharacter> ().TapAttack ();
		CloseTutorialTextLife();
	}
	

	

	public void AddHeroChap_1(){
		MonoSingleton<UIPanelBottomButton>.Instance.ClickHero();
		// Same pair pattern as the tap chapter, but opening the hero tab instead.
		_3AddHeroObj.transform.GetChild(0).gameObject.SetActive(false);
		_3AddHeroObj.transform.GetChild(1).gameObject.SetActive(false);
		_3AddHeroObj.transform.GetChild(2).gameObject.SetActive(true);
		_3AddHeroObj.transform.GetChild(3).gameObject.SetActive(true);
	}
	public void AddHeroChap_2(){
		_3AddHeroObj.gameObject.SetActive(false);
		// Presses the first button of the hero grid's second cell (index 1), not the first.
		MonoSingleton<UserDataManager>.Instance.heroGrid.transform.GetChild(1).GetComponent<itemCell>().button[0].SendMessage ("OnClick");
		CloseTutorialTextLife();
	}


	/// <summary>
	/// This chapter uses four pairs: 0–1, 2–3, 4–5 and 6–7. Each step sets all eight explicitly, so
	/// exactly one pair stays visible whatever state the earlier steps left.
	/// </summary>
	public void AddSkillChap_1(){
		
		MonoSingleton<UIPanelBottomButton>.Instance.ClickPlayer();
		_4AddSkillObj.transform.GetChild(0).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(1).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(2).gameObject.SetActive(true);
		_4AddSkillObj.transform.GetChild(3).gameObject.SetActive(true);

		_4AddSkillObj.transform.GetChild(4).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(5).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(6).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(7).gameObject.SetActive(false);

		MonoSingleton<UserDataManager>.Instance.playerGrid.SetPostion(0);
	}
	public void AddSkillChap_2(){
		// The click on the second playerGrid cell is sent before the overlay switches to pair 4–5.
		MonoSingleton<UserDataManager>.Instance.playerGrid.transform.GetChild(1).GetComponent<itemCell>().button[0].SendMessage ("OnClick");
		_4AddSkillObj.transform.GetChild(0).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(1).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(2).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(3).gameObject.SetActive(false);
		
		_4AddSkillObj.transform.GetChild(4).gameObject.SetActive(true);
		_4AddSkillObj.transform.GetChild(5).gameObject.SetActive(true);
		
		_4AddSkillObj.transform.GetChild(6).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(7).gameObject.SetActive(false);

	}
	public void AddSkillChap_3(){
		// The player tab is opened again before showing the last pair.
		MonoSingleton<UIPanelBottomButton>.Instance.ClickPlayer();
		_4AddSkillObj.transform.GetChild(0).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(1).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(2).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(3).gameObject.SetActive(false);
		
		_4AddSkillObj.transform.GetChild(4).gameObject.SetActive(false);
		_4AddSkillObj.transform.GetChild(5).gameObject.SetActive(false);
		
		_4AddSkillObj.transform.GetChild(6).gameObject.SetActive(true);
		_4AddSkillObj.transform.GetChild(7).gameObject.SetActive(true);

	}
	public void AddSkillChap_4(){
		// Skill 0 runs through UISkillManager before the chapter closes.
		MonoSingleton<UISkillManager>.Instance.ExecuteSkill(0, false);
		_4AddSkillObj.gameObject.SetActive(false);
		CloseTutorialTextLife();
	}



	public void AddEquipmentChap_0(){	//처음 들어왔을때 뜨는 튜토리얼

		// Closes the popup named PanelSuccessCoupon through its UICouponButton, then moves from
		// pair 0–1 to 2–3.
		GameObject.Find("PanelSuccessCoupon").GetComponent<UICouponButton>().Close();
		_5AddEquipmentObj.transform.GetChild(0).gameObject.SetActive(false);
		_5AddEquipmentObj.transform.GetChild(1).gameObject.SetActive(false);
		_5AddEquipmentObj.transform.GetChild(2).gameObject.SetActive(true);
		_5AddEquipmentObj.transform.GetChild(3).gameObject.SetActive(true);
		
	}
	public void AddEquipmentChap_1(){	//처음 들어왔을때 뜨는후 무기뜨는튜토리얼
		
		MonoSingleton<UIPanelBottomButton>.Instance.ClickHero();
		_5AddEquipmentObj.transform.GetChild(2).gameObject.SetActive(false);
		_5AddEquipmentObj.transform.GetChild(3).gameObject.SetActive(false);
		_5AddEquipmentObj.transform.GetChild(4).gameObject.SetActive(true);
		_5AddEquipmentObj.transform.GetChild(5).gameObject.SetActive(true);

	}
	public void AddEquipmentChap_2(){ //처음 들어왔을때 뜨는 무기뜨는튜토리얼 
		_5AddEquipmentObj.transform.GetChild(4).gameObject.SetActive(false);
		_5AddEquipmentObj.transform.GetChild(5).gameObject.SetActive(false);
		_5AddEquipmentObj.transform.GetChild(6).gameObject.SetActive(true);
		_5AddEquipmentObj.transform.GetChild(7).gameObject.SetActive(true);
		// The normal box is clicked after pair 6–7 is shown, so the next overlay is already up
		// when the box popup opens.
		MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ClickNormalBox();
	}
	public void AddEquipmentChap_3(){ 
		_5AddEquipmentObj.transform.GetChild(6).gameObject.SetActive(false);
		_5AddEquipmentObj.transform.GetChild(7).gameObject.SetActive(false);
		// Invoke calls DelayOpenBoxClose by method name after 5 seconds of scaled time. If that
		// method is renamed, nothing is called and no compile error appears. Meanwhile
		// ClickOpenBox starts opening the box.
		Invoke("DelayOpenBoxClose", 5);

		MonoSingleton<UIPopUpOpenBox>.Instance.ClickOpenBox();

	}
	/// <summary>
	/// Shows pair 8–9 once the delay ends, which leads to AddEquipmentChap_4.
	/// </summary>
	void DelayOpenBoxClose(){
		_5AddEquipmentObj.transform.GetChild(8).gameObject.SetActive(true);
		_5AddEquipmentObj.transform.GetChild(9).gameObject.SetActive(true);
	}


	public void AddEquipmentChap_4(){ 
		_5AddEquipmentObj.gameObject.SetActive(false);
		// The open-box popup is dismissed through its own deactivate before the chapter closes.
		MonoSingleton<UIPopUpOpenBox>.Instance.deactivate();

		CloseTutorialTextLife();

	}

	public void BuyGoldChap_1(){
		// The item tab is opened, then the overlay moves from pair 0–1 to 2–3.
		MonoSingleton<UIPanelBottomButton>.Instance.ClickItem();
		_6BuyGoldObj.transform.GetChild(0).gameObject.SetActive(false);
		_6BuyGoldObj.transform.GetChild(1).gameObject.SetActive(false);
		_6BuyGoldObj.transform.GetChild(2).gameObject.SetActive(true);
		_6BuyGoldObj.transform.GetChild(3).gameObject.SetActive(true);
	}
	public void BuyGoldChap_2(){
		_6BuyGoldObj.gameObject.SetActive(false);
		// As in AddHeroChap_2, the second cell (index 1) of itemGrid is pressed.
		MonoSingleton<UserDataManager>.Instance.itemGrid.transform.GetChild(1).GetComponent<itemCell>().button[0].SendMessage ("OnClick");
		CloseTutorialTextLife();

	}
	
	
	public void PlayerRebirthChap_1(){
		MonoSingleton<UIPanelBottomButton>.Instance.ClickPlayer();
		_7PlayerRebirthObj.transform.GetChild(0).gameObject.SetActive(false);
		_7PlayerRebirthObj.transform.GetChild(1).gameObject.SetActive(false);
		_7PlayerRebirthObj.transform.GetChild(2).gameObject.SetActive(true);
		_7PlayerRebirthObj.transform.GetChild(3).gameObject.SetActive(true);
	}
	public void PlayerRebirthChap_2(){
		_7PlayerRebirthObj.SetActive(false);
		// The overlay is hidden before the rebirth action runs through the in-game panel.
		MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ClickPlayerRebirth();
		CloseTutorialTextLife();

	}
	

	public void AddRelicChap_1(){
		MonoSingleton<UIPanelBottomButton>.Instance.ClickRelic();
		_8AddRelicObj.transform.GetChild(0).gameObject.SetActive(false);
		_8AddRelicObj.transform.GetChild(1).gameObject.SetActive(false);
		_8AddRelicObj.transform.GetChild(2).gameObject.SetActive(true);
		_8AddRelicObj.transform.GetChild(3).gameObject.SetActive(true);
	}
	public void AddRelicChap_2(){
		_8AddRelicObj.SetActive(false);
		// The relic list is opened through the in-game panel after the overlay is hidden.
		MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ClickRelicList();
		CloseTutorialTextLife();

	}

	
	public void QuestUnlockChap_1(){
		// Opens the trophy tab and shows pair 2–3. Pair 4–5 is hidden explicitly so it cannot stay
		// visible from an earlier run.
		MonoSingleton<UIPanelBottomButton>.Instance.ClickTrophy();
		_9QuestUnlockObj.transform.GetChild(0).gameObject.SetActive(false);
		_9QuestUnlockObj.transform.GetChild(1).gameObject.SetActive(false);
		_9QuestUnlockObj.transform.GetChild(2).gameObject.SetActive(true);
		_9QuestUnlockObj.transform.GetChild(3).gameObject.SetActive(true);

		_9QuestUnlockObj.transform.GetChild(4).gameObject.SetActive(false);
		_9QuestUnlockObj.transform.GetChild(5).gameObject.SetActive(false);
	}
	public void QuestUnlockChap_2(){
		_9QuestUnlockObj.transform.GetChild(0).gameObject.SetActive(false);
		_9QuestUnlockObj.transform.GetChild(1).gameObject.SetActive(false);
		_9QuestUnlockObj.transform.GetChild(2).gameObject.SetActive(false);
		_9QuestUnlockObj.transform.GetChild(3).gameObject.SetActive(false);

		_9QuestUnlockObj.transform.GetChild(4).gameObject.SetActive(true);
		_9QuestUnlockObj.transform.GetChild(5).gameObject.SetActive(true);


		// Presses button 0 of the first questGrid cell. QuestUnlockChap_3 then presses button 3 of
		// that same cell.
		MonoSingleton<UserDataManager>.Instance.questGrid.transform.GetChild(0).GetComponent<itemCell>().button[0].SendMessage ("OnClick");

	}
	public void QuestUnlockChap_3(){
		_9QuestUnlockObj.gameObject.SetActive(false);
		MonoSingleton<UserDataManager>.Instance.questGrid.transform.GetChild(0).GetComponent<itemCell>().button[3].SendMessage ("OnClick");
		CloseTutorialTextLife();

	}
	


	public void AutoQuestChap_1(){
		// Same two-step pattern as the quest chapter, also starting from the trophy tab.
		MonoSingleton<UIPanelBottomButton>.Instance.ClickTrophy();
		_10AutoQuestObj.transform.GetChild(0).gameObject.SetActive(false);
		_10AutoQuestObj.transform.GetChild(1).gameObject.SetActive(false);
		_10AutoQuestObj.transform.GetChild(2).gameObject.SetActive(true);
		_10AutoQuestObj.transform.GetChild(3).gameObject.SetActive(true);
	}
	public void AutoQuestChap_2(){
		_10AutoQuestObj.gameObject.SetActive(false);
		// The auto quest purchase runs through HBAutoQuestManager, then the chapter closes.
		MonoSingleton<HBAutoQuestManager>.Instance.PurchaseAutoQuest();
		CloseTutorialTextLife();

	}



}

/// <summary>
/// Plays clips from the clips array by index. When a GameObject named "manager" exists, every
/// controller in the scene plays through that object's AudioSource. Otherwise each controller adds
/// an AudioSource of its own.
/// </summary>
public class BMSoundController : MonoBehaviour {
	public AudioClip[] clips;
	private AudioSource playSound;

	// Use this for initialization
	void Awake () {

		// GameObject.Find only returns an active object with exactly this name, and returns null
		// when none exists.
		GameObject musicObj = GameObject.Find ("manager");

		// no manager found: attach a source to this GO
		if (musicObj == null) {
			playSound = gameObject.AddComponent<AudioSource>();
		}
		// get the source out of the manager gameobject  
		else { 
			// The manager object is expected to carry an AudioSource. GetComponent gives null when
			// it has none.
			playSound = musicObj.GetComponent<AudioSource>();
		}


	}



	/// <summary>
	/// value indexes into clips. A null array or a null entry only logs a message. PlayOneShot
	/// plays the clip over anything the source is already playing, without stopping it.
	/// </summary>
	public void PlaySound(int value) { 
		if (clips == null || clips[value] == null) {
			Debug.Log("There is no Sound Clip");
			return;
		} 
				// play the apropriate sound clip  
		playSound.PlayOneShot(clips[value]);
	}


}
