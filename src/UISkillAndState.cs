/*
 * Drives the skill bar and the DPS readout of the battle HUD. On first use it caches the child
 * objects of PanelState and PanelSkillBundle and wires up to five skill buttons. From then on,
 * UISkillManager pushes countdown values into it through SetTimer, CoolTimer, SetTimeLabel and
 * SetFillAmount. A button press only reaches UISkillManager.ExecuteSkill while StartBattle has
 * been called more recently than NotBattle. The DPS labels combine a tap value, a per-hero sum and
 * a tap multiplier that TapClick raises and Update lets decay.
 */
using UnityEngine;

public class UISkillAndState : MonoSingleton<UISkillAndState>
{
    //초기화 per skill
    protected GameObject _stateParent;
    protected GameObject _skillBundle;
    /// <summary>
    /// One entry per child of PanelSkillBundle, in child order, and the index doubles as the skill
    /// number passed to UISkillManager. The three arrays below are filled in step with it.
    /// </summary>
    protected GameObject[] _skillButton;
    protected UISprite[] _spriteCoolTime;
    protected UILabel[] _labelCoolTimer;
    protected UISprite[] _spriteBackFrame;

    /// <summary>
    /// Gates only the button handlers; a direct SetTimer call, as ReStartSkillTime makes, still
    /// starts a skill.
    /// </summary>
    protected bool _isBattle = false;

    //state
    protected UILabel _tapDps;
    protected UILabel _heroDps;
    protected UILabel _currentDps;

    /// <summary>
    /// Latest DPS reported per hero slot, indexed by the seq argument of SetDpsLabel; only slots 0
    /// to 11 exist.
    /// </summary>
    protected double[] _arrayheroDps = new double[12];

    /// <summary>
    /// Sum of the counted entries of _arrayheroDps, rebuilt on each type 1 update and reused by
    /// type 2.
    /// </summary>
    private double _heros;
    private double _tempTapDps;

    /// <summary>
    /// Tap multiplier for the current DPS label, kept between 1 and 10: TapClick raises it and
    /// Update lowers it.
    /// </summary>
    private int _tapCount = 1;
    private bool _isTapClick;
    /// <summary>
    /// Seconds since the last decay step of _tapCount, advanced by Update.
    /// </summary>
    private float time;

    private UISkillManager _thisSkillMG;

    void Awake()
    {
        InitChild();
    }

    void Start()
    {

    }
    
    void InitChild()
    {

        // A set _skillButton means the caches are already built, so repeat calls from
        // AllCoolTimeInit return at once.
        if (_skillButton != null)
            return;

        _stateParent = this.transform.FindChild("PanelState").gameObject;
        _skillBundle = this.transform.FindChild("PanelSkillBundle").gameObject;
        _skillButton = new GameObject[_skillBundle.transform.childCount];
        _spriteCoolTime = new UISprite[_skillBundle.transform.childCount];
        _labelCoolTimer = new UILabel[_skillBundle.transform.childCount];
        _spriteBackFrame = new UISprite[_skillBundle.transform.childCount];

        _thisSkillMG = MonoSingleton<UISkillManager>.Instance;

        // The DPS labels are taken by child position: 0 for tap, 1 for hero and 2 for current.
        // Reordering PanelState's children changes which label shows which value.
        _tapDps = _stateParent.transform.GetChild(0).GetComponent<UILabel>();
        _heroDps = _stateParent.transform.GetChild(1).GetComponent<UILabel>();
        _currentDps = _stateParent.transform.GetChild(2).GetComponent<UILabel>();

        for (int i = 0; i < 12; i++)
        {
            _arrayheroDps[i] = 0;
        }

        for (int i = 0; i < _skillButton.Length; i++)
        {
            _skillButton[i] = (_skillBundle.transform.GetChild(i).gameObject);
            // Each skill button needs children at positions 1, 2 and 3 holding the cooldown
            // sprite, timer label and back frame; child 0 is not read here.
            _spriteCoolTime[i] = (_skillButton[i].transform.GetChild(1).GetComponent<UISprite>());
            _labelCoolTimer[i] = (_skillButton[i].transform.GetChild(2).GetComponent<UILabel>());
            _spriteBackFrame[i] = (_skillButton[i].transform.GetChild(3).GetComponent<UISprite>());

            _labelCoolTimer[i].gameObject.SetActive(false);
            SetSkillButton(i);
        }

        AllCoolTimeInit();
    }

    public void SetSkillButton(int skillNum)
    {
        // Binds button skillNum to its UseSkill handler only when the button has no onClick
        // entries yet, so repeated calls never stack handlers. Numbers above 4 get no handler.
        switch (skillNum)
        {
            case 0:
                if (_skillButton[skillNum].GetComponent<UIButton>().onClick.Count == 0)
                {
                    _skillButton[skillNum].GetComponent<UIButton>().onClick.Add(new EventDelegate(UseSkill_1));
                }
                break;

            case 1:
                if (_skillButton[skillNum].GetComponent<UIButton>().onClick.Count == 0)
                {
                    _skillButton[skillNum].GetComponent<UIButton>().onClick.Add(new EventDelegate(UseSkill_2));
                }
                break;

            case 2:
                if (_skillButton[skillNum].GetComponent<UIButton>().onClick.Count == 0)
                {
                    _skillButton[skillNum].GetComponent<UIButton>().onClick.Add(new EventDelegate(UseSkill_3));
                }
                break;

            case 3:
                if (_skillButton[skillNum].GetComponent<UIButton>().onClick.Count == 0)
                {
                    _skillButton[skillNum].GetComponent<UIButton>().onClick.Add(new EventDelegate(UseSkill_4));
                }
                break;

            case 4:
                if (_skillButton[skillNum].GetComponent<UIButton>().onClick.Count == 0)
                {
                    _skillButton[skillNum].GetComponent<UIButton>().onClick.Add(new EventDelegate(UseSkill_5));
                }
                break;
        }
    }

    public void AllCoolTimeInit()
    {
        InitChild();
        for (int i = 0; i < _skillButton.Length; i++)
        {
            _spriteCoolTime[i].fillAmount = 0f;
        }
    }

    //시간값에 따른 라벨 변경 및 쿨타임 보이기,사라지기 조정
    public void SetTimeLabel(float time, int buttonNum, bool isActionTime)
    {
        // Action phase: yellow text, and once the rounded time reaches zero the skill's end sound
        // plays, with button 0 having none. The button stays locked because the cooldown phase
        // follows.
        if (isActionTime)
        {
            _labelCoolTimer[buttonNum].color = Color.yellow;
            SetLabelTimer(buttonNum, Mathf.Round(time));
            // Mathf.Round makes any time below 0.5 count as zero, so 0.4 already ends the phase.
            if (Mathf.Round(time) <= 0)
            {
                switch (buttonNum)
                {
                    case 1:
                        MonoSingleton<SoundManager>.Instance.PlayEffectSound(MonoSingleton<SoundManager>.Instance._soundList._endSkill2);
                        break;

                    case 2:
                        MonoSingleton<SoundManager>.Instance.PlayEffectSound(MonoSingleton<SoundManager>.Instance._soundList._endSkill3);
                        break;

                    case 3:
                        MonoSingleton<SoundManager>.Instance.PlayEffectSound(MonoSingleton<SoundManager>.Instance._soundList._endSkill4);
                        break;

                    case 4:
                        MonoSingleton<SoundManager>.Instance.PlayEffectSound(MonoSingleton<SoundManager>.Instance._soundList._endSkill5);
                        break;
                }
            }
        }
        else
        {
            // Cooldown phase: white text. Reaching a rounded zero re-enables the collider and
            // hides the label, which makes the button clickable again.
            _labelCoolTimer[buttonNum].color = Color.white;
            SetLabelTimer(buttonNum, Mathf.Round(time));
            if (Mathf.Round(time) <= 0)
            {
                _skillButton[buttonNum].GetComponent<BoxCollider>().enabled = true;
                _labelCoolTimer[buttonNum].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// fillamount is the fraction of the full phase still left, as computed by
    /// UISkillManager.convert.
    /// </summary>
    public void SetFillAmount(int buttonNum, float fillamount)
    {
        _spriteCoolTime[buttonNum].fillAmount = fillamount;
    }

    //button event func
    void UseSkill_1()
    {
        // Each handler ignores presses outside battle, plays its button sound, then starts skill
        // N-1 through SetTimer.
        if (!_isBattle) return;
        MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._skillButton1);
        SetTimer(0);
    }
    void UseSkill_2()
    {
        if (!_isBattle) return;
        MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._skillButton2);
        SetTimer(1);
    }
    void UseSkill_3()
    {
        if (!_isBattle) return;
        MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._skillButton3);
        SetTimer(2);
    }
    void UseSkill_4()
    {
        if (!_isBattle) return;
        MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._skillButton4);
        SetTimer(3);
    }
    void UseSkill_5()
    {
        if (!_isBattle) return;
        MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._skillButton5);
        SetTimer(4);
    }

    //schedule 함수, 액션버튼 누를 시 비동기처리 타이머 작동 coDuration 시간, 비활성화 설정
    public void SetTimer(int buttonNum, bool sleep = false)
    {
       
        // Disabling the BoxCollider blocks presses until SetTimeLabel re-enables it at the end of
        // the cooldown. sleep set to true makes UISkillManager keep the action time it restored
        // instead of reloading the full hold time.
        _skillButton[buttonNum].GetComponent<BoxCollider>().enabled = false;
        _labelCoolTimer[buttonNum].gameObject.SetActive(true);
        _spriteCoolTime[buttonNum].fillAmount = 1f;
        _thisSkillMG.ExecuteSkill(buttonNum, sleep);
       

    }

    //schedule 함수, 지정시간뒤 실행 coCoolTime
    public void CoolTimer(int buttonNum)
    {
        // Same UI lock as SetTimer but without starting a skill; used when a cooldown begins,
        // after the action phase or when resumed after a pause.
        _skillButton[buttonNum].GetComponent<BoxCollider>().enabled = false;
        _labelCoolTimer[buttonNum].gameObject.SetActive(true);
        _spriteCoolTime[buttonNum].fillAmount = 1f;

    }

    //시간에 따른 라벨 텍스트 변경
    void SetLabelTimer(int buttonNum, float time)
    {
        // Formats whole seconds as mm:ss, padding each part below 10 with a zero. For example, 125
        // gives min 2 and sec 5, so "02:05", and 600 gives "10:00". Callers pass Mathf.Round
        // values, so sec prints without decimals.
        int min = (int)(time / 60);
        float sec = time % 60;

        if (min > 9)
        {
            if (sec > 9)
            {
                string timeText = min.ToString() + ":" + sec.ToString();
                _labelCoolTimer[buttonNum].text = timeText;
            }
            else
            {
                string timeText = min.ToString() + ":0" + sec.ToString();
                _labelCoolTimer[buttonNum].text = timeText;
            }

        }
        else
        {
            if (sec > 9)
            {
                string timeText = "0" + min.ToString() + ":" + sec.ToString();
                _labelCoolTimer[buttonNum].text = timeText;
            }
            else
            {
                string timeText = "0" + min.ToString() + ":0" + sec.ToString();
                _labelCoolTimer[buttonNum].text = timeText;
            }
        }
    }

    public void NotBattle()
    {
        // NotBattle and StartBattle are reached through UISkillManager.DisableSkillButton and
        // EnableSkillButton.
        _isBattle = false;

    }
    public void StartBattle()
    {
        _isBattle = true;
    }

    public void InitSkillIcon(int num, bool isAdd)
    {
        // Shows or hides button num; a hidden button keeps its handler and cached children.
        _skillButton[num].SetActive(isAdd);
    }

    //stateLabel management
    public void SetDpsLabel(int type, double dps, int seq=1)
    {
        // Type 0 stores and shows the tap DPS, and type 1 stores hero seq and rebuilds the hero
        // total. Type 2 shows the current DPS from stored values and ignores dps. Other types do
        // nothing.
        switch (type)
        {
            case 0:
                _tempTapDps = dps;
                _tapDps.text = Constant.Constant.GetTextUnit(dps);
                MonoSingleton<UserDataManager>.Instance.CheckTrophyCount(TROPHY_LIST.TAP_DPS, _tempTapDps);
                break;
            case 1:
                // seq must be 0 to 11. The value is stored even when that hero is not counted
                // below.
                _arrayheroDps[seq] = dps;
                // The total is rebuilt over all twelve slots, so a hero that stops qualifying
                // drops out of it.
                _heros = 0;
                for (int i = 0; i < 12; i++)
                {
                    // A hero counts only when its ACTIVE value is "2" and its HERO_ACT_01 + i value is
                    // not "1".
                    if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.ACTIVE, i + 1) == "2" && MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.HERO_ACT_01 + i, USER_COLUMN.VALUE, 1) != "1")
                    {
                        _heros += _arrayheroDps[i];
                    }
                }
                _heroDps.text = Constant.Constant.GetTextUnit(_heros);
                MonoSingleton<UserDataManager>.Instance.CheckTrophyCount(TROPHY_LIST.HERO_DPS, _heros);
                break;
            case 2:
                // Current DPS equals tap DPS times the tap multiplier plus the hero total. For
                // example, tap 100, _tapCount 3 and heroes 500 give 800.
                double cDps = _tempTapDps * _tapCount + _heros;
                _currentDps.text = Constant.Constant.GetTextUnit(cDps);
                break;
        }
    }

    public void InitDpsLabel()
    {
        // Clears stored hero values and the hero total. _tempTapDps and _tapCount are left
        // untouched, so the next type 2 update still uses the old tap value.
        for (int i = 0; i < 12; i++)
        {
            _arrayheroDps[i] = 0;
        }
        _heros = 0;

        _tapDps.text = Constant.Constant.GetTextUnit(1);
        _heroDps.text = Constant.Constant.GetTextUnit(1);
        _currentDps.text = Constant.Constant.GetTextUnit(2);
    }
    public void TapClick()
    {
        // Each tap raises the multiplier by one, up to 10, and refreshes only the current DPS
        // label.
        if (_tapCount < 10)
            _tapCount += 1;
        SetDpsLabel(2, 0, 1);
    }
    void Update()
    {
        time += Time.deltaTime;

        // Every tick longer than 0.25 s lowers the multiplier by one, never below 1. A multiplier
        // of 10 therefore falls back to 1 after nine ticks, a little over 2.25 s without taps.
        // Resetting time to 0 drops each tick's overshoot.
        if (time > 0.25f)
        {
            if (_tapCount > 1)
            {
                _tapCount -= 1;
                SetDpsLabel(2, 0, 1);
            }
            time = 0;
        }

    }
    
}
