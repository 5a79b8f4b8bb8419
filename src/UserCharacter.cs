/*
 * Drives the player hero, which fights by taps instead of walking. On a tap its body hides and a
 * separately spawned copy appears in front of the target to play attack animations, while the
 * damage comes from tap power. SetPlayerTapPower rebuilds tap power, next-level power, level-up
 * cost and crit values from the player level, every hero's tap buffs and relic options.
 * SetPlayerSkillUpGrade turns skill levels into the values four timed skills read. SetUserSkill
 * starts those skills, and coroutines and Invoke timers end them. SetUnitState selects an update
 * method, and Update calls it every frame.
 */
using UnityEngine;
using System.Collections;

public class UserCharacter : UnitBase
{
    public double _tapDamage = 0;
    public double _nextTapDamage = 0;
    public double _nextLvUpCost = 0;
    public double _ghostAttack { get; private set; }
    /// <summary>
    /// Skill 4 bonus crit percentage, set by SetPlayerSkillUpGrade and copied into skill4Per when
    /// the skill is cast.
    /// </summary>
    double _criticalProbability = 0;
    public double _criticalDamage = 2.0f;
    /// <summary>
    /// Crit chance in percent. GetTapDamage compares it against a roll from 0 to 99.
    /// </summary>
    public double _nowCriticalChance = 5;
    float _returnDamage = 0;
    bool _isUserAttack = false;
    bool _isSkill = false;
    bool _isDefeate = false;
    bool _isAttackStart = false;
    int _aniCount;
    bool _isAttackAni = false;

    /// <summary>
    /// Base crit chance and crit multiplier read from the player table in Init. SetPlayerTapPower
    /// scales both by the summed buffs.
    /// </summary>
    public double _tempCriChance = 1;
    public double _tempCriDamage = 2;
    /// <summary>
    /// Skill 3 bonus as a percentage of tap damage; for example, 50 adds half again.
    /// </summary>
    public double _tapDamageIncrease = 1;

    public int skill4Per;
    public double power0;
    public double power1;
    public double cost;
    double _ghostSkillValue;
    double _skill1Value;

    /// <summary>
    /// Separate hero instance shown at the target while tapping. _copyAnimator drives its child
    /// model and _effectAnimator drives its root.
    /// </summary>
    GameObject _copyPlayer;
    Animator _copyAnimator;
    GameObject _skinnedMesh;
    GameObject _skill4Ready;
    GameObject _skill4Loop;
    GameObject _skill4End;

    GameObject _skill3Ready;
    GameObject _skill3Loop;
    GameObject _skill3End;

    public bool _isSkill4 = false;
    public bool _isSkill3 = false;
    bool _isCritical = false;
    /// <summary>
    /// Number of 0.1-second retries DelayDamageSkill_1 may spend waiting for enemies to enter
    /// battle before it deals damage anyway.
    /// </summary>
    int _checkEnemy = 10;
    Animator _effectAnimator;

    /// <summary>
    /// Fixed spot for the copy when a tap has no live target or the battle flag is off.
    /// </summary>
    Vector3 _playerBossAttackPos = new Vector3(31f, 4.5f, 20.65f);
    /// <summary>
    /// Seconds since the current attack animation started. AttackUpdate returns the real hero after
    /// 1.9 seconds.
    /// </summary>
    float _rePositionTime;

    /// <summary>
    /// Skill 2 object. Its PlayerSkillManager is given new damage whenever tap power is
    /// recalculated.
    /// </summary>
    GameObject _ghostUnit;
    /// <summary>
    /// Lets the upgrade effect play at most once per _upGradeTime window.
    /// </summary>
    bool _checkUpgradeEffect = false;
    float _upGradeTime = 0.3f;

    public override void Init(TroopController troopController, EffectManager effectManager, UnitAttribute attribute, SkillAttribute skillAttribute, EffectAttribute[] effectattribute, bool user)
    {
        base.Init(troopController, effectManager, attribute, skillAttribute, effectattribute, user);

        Animator anim = transform.GetComponent<Animator>();
        anim.enabled = false;

        // Child index 1 must contain the body object named here. Hiding this object is how the
        // hero vanishes during taps, skill 1 and defeat.
        _skinnedMesh = transform.GetChild(1).FindChild("Hero_1004_body").gameObject;

        _copyPlayer = (GameObject)GameObject.Instantiate(mainManager.Instance.Load("Prefabs/Unit/Hero_1004"));
        dontDestroyManager.donDestroyObj(_copyPlayer);

        _effectAnimator = _copyPlayer.transform.GetComponent<Animator>();
        // The copy starts inactive and is first shown by TapAttack.
        _copyAnimator = _copyPlayer.transform.GetChild(1).GetComponent<Animator>();
        _copyPlayer.SetActive(false);

        // Each of these effect children must exist under this transform, because the lookup result
        // is used without a null check.
        _skill4Ready = FindTransform(transform, "Hero1004_Skill4_ready").gameObject;
        _skill4Loop = FindTransform(transform, "Hero1004_Skill4_loop").gameObject;
        _skill4End = FindTransform(transform, "Hero1004_Skill4_end").gameObject;

        _skill3Ready = FindTransform(transform, "Hero1004_Skill3_ready").gameObject;
        _skill3Loop = FindTransform(transform, "Hero1004_Skill3_loop").gameObject;
        _skill3End = FindTransform(transform, "Hero1004_Skill3_end").gameObject;

        _tempCriChance = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.CRI_RATE, 1);
        _tempCriDamage = MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER, (int)PLAYER_COLUMN.CRI, 1);
    }

    public double GetTapDamage()
    {
        int rand = Random.Range(0, 100);
        // A crit happens when the roll is not above the crit chance plus skill4Per while skill 4
        // is active. For example, a chance of 5 with skill4Per 20 makes rolls 0 to 25 crit, which
        // is 26 of 100 values. _isCritical records the outcome for TapAttack.
        if (rand > (_isSkill4 ? skill4Per : 0) + _nowCriticalChance)
        {
            _isCritical = false;
            MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._tapAttack);
            // Skill 3 adds _tapDamageIncrease percent; for example, tap damage 200 with an
            // increase of 50 gives 200 + 200*50*0.01 = 300.
            if (_isSkill3)
                return _tapDamage + (_tapDamage * _tapDamageIncrease * 0.01);
            else return _tapDamage;
        }
        else
        {
            _isCritical = true;

            // Crits also shake the camera through a CameraShake2 on the main camera's parent,
            // which must be present.
            Camera.main.gameObject.transform.parent.GetComponent<CameraShake2>().shakeDuration = 0.3f;
            MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._tapCriticalAttack);

            if (_isSkill3)
            {
                double mulTapValue = _tapDamage + (_tapDamage * _tapDamageIncrease * 0.01);
                // The crit multiplier applies after the skill 3 boost, so 300 with a multiplier of
                // 2 gives 600.
                return mulTapValue * _criticalDamage;
            }
            else return _tapDamage * _criticalDamage;
        }
    }

    public override void SetPlayerTapPower(bool isEffect)
    {
        // The level is stored as a string and parsed here. Both this and the next value must be
        // numeric text.
        int userLevel = int.Parse(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.LV, USER_COLUMN.VALUE, 1));
        int userTutoriallevel = int.Parse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_MIN_LEVEL));
        // Tutorial 7 starts once the level passes the table's rebirth minimum, and only while the
        // chap7 preference is still 0.
        if (PlayerPrefs.GetInt("chap7") == 0 && userTutoriallevel < userLevel ) MonoSingleton<UITutorialSystem>.Instance.SetTutorialNum(7);
        
        power0 = MonoSingleton<BasicCalculator>.Instance.GetPlayerAP(userLevel);
        power1 = MonoSingleton<BasicCalculator>.Instance.GetPlayerAP(userLevel + 1);
        cost = MonoSingleton<BasicCalculator>.Instance.GetPlayerCost(userLevel);

        double tAP = 0;
        double tCriChan = 0;
        double tCriDam = 0;
        double tCriLvGold = 0;

        // Sums four tap buffs across every hero row; the first relic option of each kind is added
        // afterwards.
        for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.HEROES).Rows.Count; i++)
        {
            tCriLvGold += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.LEVELUP_GOLD];
            tAP += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.ATK];
            tCriDam += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.CRI];
            tCriChan += MonoSingleton<UserDataManager>.Instance.GetHeroBuff(i).tapValue[(int)BUFF_STATE.CRI_RATE];
        }

        tCriLvGold += MonoSingleton<dataScr>.Instance.relicOption._LvGold[0];
        tAP += MonoSingleton<dataScr>.Instance.relicOption._Attack[0];
        tCriDam += MonoSingleton<dataScr>.Instance.relicOption._Cri[0];
        tCriChan += MonoSingleton<dataScr>.Instance.relicOption._Crirate[0];

        // Buffs are counted in hundredths of a percent. For example, tAP 500 with power0 1000
        // gives 1000 + 500*1000*0.0001 = 1050.
        _tapDamage = power0 + (tAP * power0  * 0.0001);
        _nextTapDamage = power1 + (tAP * power1 * 0.0001);
        // The gold buff divides the cost; for example, cost 1000 with a buff of 2500 gives
        // 1000/1.25 = 800.
        _nextLvUpCost = cost / (1 + (tCriLvGold * 0.0001));
        
		// The crit multiplier and crit chance scale in the same way. For example, base 2 with a
		// buff of 5000 gives 2 + 2*5000*0.0001 = 3.
		_criticalDamage = (_tempCriDamage + (tCriDam * _tempCriDamage)*0.0001);
        _nowCriticalChance = _tempCriChance + (tCriChan * _tempCriChance)*0.0001; 
        
        MonoSingleton<UISkillAndState>.Instance.SetDpsLabel(0, _tapDamage, 1); // 탭데미 지

        // Keeps an active skill 2 ghost in step with the new tap power, raised by the skill 2
        // percentage.
        if (_ghostUnit != null)
            _ghostUnit.GetComponentInChildren<PlayerSkillManager>().IncreaseDamage(_tapDamage + _tapDamage * _ghostSkillValue * 0.01);

        // SetUpGradeEffect clears the guard after _upGradeTime, so repeated upgrades inside that
        // window show a single effect.
        if (isEffect && !_checkUpgradeEffect)
        {
            _checkUpgradeEffect = true;
            _effectManager.PlayEffect("Hero_Upgrade", transform.position, _upGradeTime);
            Invoke("SetUpGradeEffect", _upGradeTime);
        }
    }

    void SetUpGradeEffect()
    {
        _checkUpgradeEffect = false;
    }

    public override void BattleStart(Vector3 vec)
    {
        // Brings back the body that a defeat hid. Taps stay unable to deal damage until
        // DelayAttack sets _isBattleStart.
        if(!_skinnedMesh.activeSelf && _isDefeate)
        {
            _skinnedMesh.SetActive(true);
        }

        _isBattleStart = false;
        _isInitStartPosition = true;

        _isDefeate = false;
        _sphereCollider.enabled = false;
    }

    public override void BattleStop()
    {
        _isBattleStart = false;
        _isAttackAni = false;
    }

    public override void BattleDefeat()
    {
        // Defeat runs on timers: after 1.5 seconds the defeat animation plays, and 0.7 seconds
        // later the hero hides and a warp effect plays above its starting point. _isDefeate also
        // makes TapAttack return early.
        _isDefeate = true;

        _damagePosition.gameObject.SetActive(false);

        Invoke("PlayDefeatAnimation", 1.5f);
    }

    void PlayDefeatAnimation()
    {
        _anm.SetTrigger("defeated");
        Invoke("InVisibleCharacter", 0.7f);
    }

    void InVisibleCharacter()
    {
        OffBuffSkills();

        _skinnedMesh.SetActive(false);

        _effectManager.PlayEffect("Player_Warp", new Vector3(_startFirstPosition.x, _startFirstPosition.y + 3, _startFirstPosition.z), 1.5f);
    }

    public override void DelayAttack()
    {
        // Only this sets _isBattleStart to true, which TapAttack needs before it damages a target.
        _isBattleStart = true;
        _isInitStartPosition = false;
    }

    void Update()
    {
        if(_updateFunction != null)
        {
            _updateFunction();
        }

        // Dropping an inactive target makes the next tap ask the troop for the nearest enemy
        // again.
        if(_attackTarget != null && !_attackTarget.gameObject.activeSelf )
        {
            _attackTarget = null;
        }
    }

    protected override void UseSkillUpdate()
    {
        // PlayAnimator sets _aniTime to 0 for SKILL and UseUserSkill_1 resets _flowTime to 0. This
        // therefore fires as soon as the update runs, starting skill 1 and returning to IDLE.
        if (_flowTime >= _aniTime)
        {
            AttackSkill_1();
            SetUnitState(UNIT_STATE.IDLE);
        }
    }

    protected void AttackSkill_1()
    {
        // The hero moves up 2 and forward 2.5 to the effect spot. Damage follows 1.3 seconds
        // later, and after 2.3 seconds VisibleCharacter moves it back by the same offset.
        Vector3 pos = new Vector3(_myTransform.transform.position.x, _myTransform.transform.position.y + 2f, _myTransform.transform.position.z + 2.5f);
        transform.position = new Vector3(_myTransform.transform.position.x, _myTransform.transform.position.y + 2f, _myTransform.transform.position.z + 2.5f);
        _effectManager.PlayEffect("Player_Skill1", pos, 2.3f);
        OffBuffSkills();
        _checkEnemy = 10;
        Invoke("DelayDamageSkill_1", 1.3f);
        Invoke("VisibleCharacter", 2.3f);
    }

    void VisibleCharacter()
    {
        Vector3 firstpos = new Vector3(_myTransform.transform.position.x, _myTransform.transform.position.y - 2f, _myTransform.transform.position.z - 2.5f);
        OnBuffSkills();
        _skinnedMesh.SetActive(true);
        _anm.SetTrigger("skill1End");
        // The return takes 0.5 seconds after a 0.2-second delay. MoveEnd then clears _isSkill, so
        // taps work again.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", firstpos, "delay", 0.2f, "time", 0.5f, "easetype", "linear", "oncomplete", "MoveEnd"));
    }

    void MoveEnd()
    {
        _isSkill = false;
    }

    void DelayDamageSkill_1()
    {
        // Collects every collider on the opposing layer within 1000 units, which is effectively
        // the whole field.
        Collider[] enemies = Physics.OverlapSphere(_myTransform.transform.position, 1000f, 1 << (_attribute._isPlayer ? LayerMask.NameToLayer("Enemy") : LayerMask.NameToLayer("Player")));

        // While any active enemy has not started battle and retries remain, the check repeats 0.1
        // seconds later. After 10 retries, damage goes ahead regardless.
        if(_checkEnemy > 0)
        {
            for (int i = 0; i < enemies.Length; i++)
            {
                if (enemies[i].gameObject.activeSelf && !enemies[i].GetComponent<UnitBase>()._isBattleStart)
                {
                    Invoke("DelayDamageSkill_1", 0.1f);
                    _checkEnemy--;
                    return;
                }
            }
        }

        for (int i = 0; i < enemies.Length; i++)
        {
            if (enemies[i].gameObject.activeSelf && enemies[i].GetComponent<UnitBase>()._isBattleStart)
            {
                // Damage is _skill1Value percent of tap damage plus _skill1Value as a flat amount.
                // For example, a value of 300 with tap damage 1000 gives 3000 + 300 = 3300.
                enemies[i].GetComponent<UnitBase>().SetDamage(_skill1Value * _tapDamage / 100 + _skill1Value, _skill1_EffectAttribute, this.transform.position, Constant.ATTACK_DAMAGE_TYPE.NORMAL, 0, 1f,2f, true, false, DAMAGE_ENUM.P1, false);
            }
        }
    }

    public void UseUserSkill_1()
    {
        // _isSkill blocks taps until MoveEnd, and both the body and the copy stay hidden until
        // VisibleCharacter.
        _isSkill = true;
        _copyPlayer.SetActive(false);
        _skinnedMesh.SetActive(false);
        _rePositionTime = 0;

        _flowTime = 0;
        SetUnitState(UNIT_STATE.SKILL);
    }

    public void UseUserSkill_2(float actionTime)
    {
        GameObject obj = (GameObject)mainManager.Instance.Load("Effects/Test_Hero_1004_skill2");
        Vector3 pos = new Vector3(30, 0, 16.5F + 0.5f);

        // SetUserSkill computes _ghostAttack just before this, so the ghost starts with the
        // current tap power.
        _ghostUnit = Instantiate(obj, pos, Quaternion.identity) as GameObject;

        _ghostUnit.GetComponentInChildren<PlayerSkillManager>().InitSkill_2(4, actionTime, _ghostAttack);
    }

    public override void SetUnitAttack()
    {
    }

    protected override void IdleUpdate()
    {
        _isAttackStart = false;
    }

    protected override void AttackUpdate()
    {
        // Each tap resets this timer only once the previous animation is more than 0.1 seconds
        // old. If no tap arrives for 1.9 seconds, the copy hides and the real hero returns through
        // ATTACK_END.
        _rePositionTime += 1 * Time.deltaTime;

        if(_rePositionTime > 1.9f)
        {
            _skinnedMesh.SetActive(true);

            OnBuffSkills();

            _copyPlayer.SetActive(false);

            SetUnitState(UNIT_STATE.ATTACK_END);
        }

        if(_rePositionTime > 0.1F)
        {
            _isAttackAni = false;
        }
    }

    public override void TapAttack()
    {
        // Every tap counts toward the tap trophy, including taps blocked by a skill or defeat.
        MonoSingleton<UserDataManager>.Instance.CheckTrophyCount(TROPHY_LIST.TAP_COUNT, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.ACHIEVE, USER_COLUMN.VALUE3, (int)TROPHY_LIST.TAP_COUNT + 1) + 1); // 탭한횟수

        if (_isSkill || _isDefeate)
        {
            return;
        }

        if(_attackTarget == null)
        {
            _attackTarget = _troop.GetNearestEnemyTarget();
        }

        MonoSingleton<UISkillAndState>.Instance.TapClick();

        // With a live target during battle, the copy appears 7.5 units in front of it at height
        // 4.5 and deals damage. Otherwise the copy goes to the fixed spot and only sound and
        // animation play.
        if(_attackTarget != null && _attackTarget.gameObject.activeSelf && _isBattleStart)
        {
            // The first tap of an attack run swaps the body for the copy. _isUserAttack stays set
            // until PlayAnimator enters IDLE or ATTACK_END.
            if (_skinnedMesh.activeSelf && !_isUserAttack)
            {
                OffBuffSkills();
                _skinnedMesh.SetActive(false);
                _copyPlayer.SetActive(true);

                _isUserAttack = true;

                _effectManager.PlayEffect("Player_Warp", new Vector3(_startFirstPosition.x, _startFirstPosition.y + 3, _startFirstPosition.z), 2f);
            }

            _copyPlayer.transform.position = new Vector3(_attackTarget.transform.position.x, 4.5f, _attackTarget.transform.position.z - 7.5f);
            _effectManager.PlayEffect("Hit_Effect", new Vector3(_copyPlayer.transform.position.x + Random.Range(-1.5f, 1.5f), _copyPlayer.transform.position.y + Random.Range(1, 3.5f), _copyPlayer.transform.position.z + 2f), 0.2f);

            // Arguments are evaluated left to right, so GetTapDamage sets _isCritical before it is
            // passed on. The damage is also scaled by externalScr.scaleTap.
            _attackTarget.SetDamage(GetTapDamage() * MonoSingleton<dataScr>.Instance.GetComponent<externalScr>().scaleTap, _skill1_EffectAttribute, _copyPlayer.transform.position , Constant.ATTACK_DAMAGE_TYPE.NORMAL, 0, 1f,2f,true, _isCritical, DAMAGE_ENUM.P1, false);

            if(!_isAttackAni)
            {
                _rePositionTime = 0;
                _isAttackAni = true;
                SetUnitState(UNIT_STATE.ATTACK);
            }
        }
        else
        {
            if (_skinnedMesh.activeSelf && !_isUserAttack)
            {
                _isUserAttack = true;

                OffBuffSkills();
                _skinnedMesh.SetActive(false);
                _copyPlayer.SetActive(true);

                _effectManager.PlayEffect("Player_Warp", new Vector3(_startFirstPosition.x, _startFirstPosition.y + 3, _startFirstPosition.z), 2f);
            }
            
            if(!_isAttackAni)
            {
                _copyPlayer.transform.position = _playerBossAttackPos;

                MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._tapAttack);

                _rePositionTime = 0;
                _isAttackAni = true;
                SetUnitState(UNIT_STATE.ATTACK);
            }
        }
    }

	protected override void SetUnitState(UNIT_STATE unitState)
    {
        // DEATH is final. VICTORY and DEFEAT are always accepted. SKILL is refused during victory
        // or while moving to the start position. Any other state is refused while the unit is
        // dead, defeated, victorious, moving to start, knocked back, down or groggy.
        if(_state == UNIT_STATE.DEATH)
        {
            return;
        }

        _deltaTime = 0.0f;

        if(unitState == UNIT_STATE.VICTORY || unitState == UNIT_STATE.DEFEAT)
        {
            _preState = _state;
            _state = unitState;
        }
        else if(unitState == UNIT_STATE.SKILL)
        {
            if (_state != UNIT_STATE.DEATH
                && _state != UNIT_STATE.VICTORY
                && _state != UNIT_STATE.MOVE_START_POSITION)
            {
                _preState = _state;
                _state = unitState;
            }
        }
        else if (unitState == UNIT_STATE.DEATH)
        {
            _preState = _state;
            _state = UNIT_STATE.DEATH;
        }
        else
        {
            if (_state == UNIT_STATE.DEATH
                || _state == UNIT_STATE.DEFEAT
                || _state == UNIT_STATE.VICTORY
                || _state == UNIT_STATE.MOVE_START_POSITION
                || _state == UNIT_STATE.KNOCKBACK
                || _state == UNIT_STATE.DOWN
                || _state == UNIT_STATE.GROGGY)
            {
                return;
            }

            _preState = _state;
            _state = unitState;
        }

        if (_anm != null)
        {
            PlayAnimator();
        }
	}

	protected override void PlayAnimator()
    {
        switch (_state)
        {
            case UNIT_STATE.IDLE:
                if (_anm.GetCurrentAnimatorStateInfo(0).shortNameHash != Constant.Constant.idleCode)
                {
                    _anm.SetTrigger(Constant.Constant.idleCode);
                }

                // Returning to IDLE lets the next tap hide the body and show the copy again.
                _isUserAttack = false;

                _updateFunction = IdleUpdate;
                break;
            case UNIT_STATE.DEATH:
                _anm.SetTrigger(Constant.Constant.deathCode);
                _updateFunction = DieUpdate;
                break;
            case UNIT_STATE.ATTACK:
                // Returns before any trigger is set or _updateFunction changes when either copy
                // animator is not yet initialized.
                if (!_effectAnimator.isInitialized || !_copyAnimator.isInitialized)
                    return;

                // Cycles through five attack animations on both copy animators: taps 0 to 4 use
                // attack1 to attack5, and the sixth tap wraps back to attack1.
                switch (_aniCount % 5)
                {
                    case 0:
                        _effectAnimator.SetTrigger("attack1");
                        _copyAnimator.SetTrigger("attack1");
                        break;
                    case 1:
                        _effectAnimator.SetTrigger("attack2");
                        _copyAnimator.SetTrigger("attack2");
                        break;
                    case 2:
                        _effectAnimator.SetTrigger("attack3");
                        _copyAnimator.SetTrigger("attack3");
                        break;
                    case 3:
                        _effectAnimator.SetTrigger("attack4");
                        _copyAnimator.SetTrigger("attack4");
                        break;
                    case 4:
                        _effectAnimator.SetTrigger("attack5");
                        _copyAnimator.SetTrigger("attack5");
                        break;
                }
                _aniCount++;
                _updateFunction = AttackUpdate;
                break;
            case UNIT_STATE.VICTORY:
                _anm.SetTrigger(Constant.Constant.idleAction);
                _updateFunction = VictoryUpdate;
                break;
            case UNIT_STATE.DEFEAT:
                _anm.SetTrigger(Constant.Constant.idleCode);
                _updateFunction = null;
                break;
            case UNIT_STATE.SKILL:
                _anm.SetTrigger(Constant.Constant.skillCode);
                _aniTime = 0L;
                _updateFunction = UseSkillUpdate;
                break;
            case UNIT_STATE.KNOCKBACK:
                _anm.SetTrigger(Constant.Constant.knockback);
                _aniTime = 0L;
                _updateFunction = KnockBackUpdate;
                break;
            case UNIT_STATE.GROGGY:
                _anm.SetTrigger(Constant.Constant.groggy);
                _aniTime = 0L;
                _updateFunction = GroggyUpdate;
                break;
            case UNIT_STATE.DOWN:
                _anm.SetTrigger(Constant.Constant.downCode);
                _aniTime = 0L;
                _updateFunction = DownUpdate;
                break;
            case UNIT_STATE.NEXTWAVE:
                _anm.SetTrigger(Constant.Constant.forciblyMove);
                _anm.SetBool(Constant.Constant.attack1Code, false);
                _anm.SetBool(Constant.Constant.attack2Code, false);
                _anm.SetBool(Constant.Constant.moveCode, true);
                break;
            case UNIT_STATE.ATTACK_END:
                _anm.SetTrigger("attackEnd");
                _isUserAttack = false;
                _updateFunction = IdleUpdate;
                break;
        }
    }

    //플레이어 스킬업그레이드시 능력치
    public override void SetPlayerSkillUpGrade(int num, double currentLv)
    {
        // num is 1-based. For example, a base value of 10 with a level-up value of 500 at level 3
        // gives 10 + 500*2/100 = 20.
        double skillValue = MonoSingleton<UserDataManager>.Instance._skillDataBundle[num - 1]._skillValue + (MonoSingleton<UserDataManager>.Instance._skillDataBundle[num - 1]._lvUpValue* (currentLv-1))/100;
        double lvUpCost = 0;

        // Level 0 uses the bundle's unlock cost. Otherwise the cost multiplies the power table
        // entry at the stored skill level, the gold column and the stored level.
        if (currentLv == 0)
            lvUpCost = MonoSingleton<UserDataManager>.Instance._skillDataBundle[num - 1]._lvUpCost;
        else
        {
            int skillLevel = (int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL1 + num - 1, USER_COLUMN.VALUE, 1);
            lvUpCost = MonoSingleton<UserDataManager>.Instance.playerSkillCost_Pow[skillLevel] *
                MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.GOLD_UNLOCK, num) *
                MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.SKILL1 + num - 1, USER_COLUMN.VALUE, 1);
        }

        switch (num)
        {
            case 1:
                _skill1Value = skillValue;
                break;
            case 2:
                // The ghost's damage is the current tap damage raised by the skill percentage;
                // SetUserSkill recomputes it on each cast.
                _ghostAttack = _tapDamage + _tapDamage * skillValue / 100;
                _ghostSkillValue = skillValue;
                break;
            case 3:
                _tapDamageIncrease = skillValue;

                // The label changes only while skill 3 is active; otherwise Skill3TimeOut's value
                // stands.
                if(_isSkill3)
                {
                    MonoSingleton<UISkillAndState>.Instance.SetDpsLabel(0, _tapDamage + (_tapDamage * _tapDamageIncrease * 0.01), 1); // 탭데미 지
                }
                break;
            case 4:
                _criticalProbability = skillValue;
                // Truncated to a whole percentage; for example, 12.7 becomes 12.
                skill4Per = (int)_criticalProbability;
                break;

        }
    }

    public double GetGhostAttackDamage()
    {
        return _ghostAttack;
    }

    public override void SetUserSkill(int skillNum, float time)
    {
        // skillNum is 0-based, so 0 starts skill 1. Cases 1 to 4 also play the skill animation
        // through DelayTapAttack, restarting it so that a single copy runs.
        switch(skillNum)
        {
            case 0:
                UseUserSkill_1();
                break;
            case 1:
                _ghostAttack = _tapDamage + _tapDamage * _ghostSkillValue / 100;
                StopCoroutine("DelayTapAttack");
                StartCoroutine("DelayTapAttack");

                UseUserSkill_2(time);
                break;
            case 2:
                StopCoroutine("DelayTapAttack");
                StartCoroutine("DelayTapAttack");

                SetTapDamage(time);
                _isSkill3 = true;
                _skill3Ready.SetActive(true);
                _skill3Loop.SetActive(_skinnedMesh.activeSelf);

                MonoSingleton<UISkillAndState>.Instance.SetDpsLabel(0, _tapDamage + (_tapDamage * _tapDamageIncrease * 0.01), 1); // 탭데미 지
                break;
            case 3:
                StopCoroutine("DelayTapAttack");
                StartCoroutine("DelayTapAttack");

                _isSkill4 = true;
                SetCriticalChance(time);
                _skill4Ready.SetActive(true);
                _skill4Loop.SetActive(_skinnedMesh.activeSelf);
                break;
            case 4:
                StopCoroutine("DelayTapAttack");
                StartCoroutine("DelayTapAttack");
                break;
        }
    }

    bool _isSkillAni = false;

    IEnumerator DelayTapAttack()
    {
        // The first run sets the flags, fires the animation and restarts itself by name. The
        // restarted run sees _isSkillAni set and only waits, so taps stay blocked for about one
        // scaled second.
        if(!_isSkillAni)
        {
            _isSkill = true;
            _isSkillAni = true;
            _anm.SetTrigger("skillAction");
            StopCoroutine("DelayTapAttack");
            StartCoroutine("DelayTapAttack");
        }

        yield return new WaitForSeconds(1.0f * Constant.Constant.TIME_SCALE);
        _isSkill = false;
        _isSkillAni = false;
    }

    public void SetCriticalChance(float time)
    {
        StartCoroutine(TimeCriticalChance(time));
    }

    IEnumerator TimeCriticalChance(float time)
    {
        // skill4Per is refreshed from the latest upgrade value on every cast, then Skill4TimeOut
        // runs after the scaled duration.
        skill4Per = (int)_criticalProbability;
        yield return new WaitForSeconds(time * Constant.Constant.TIME_SCALE);
        // _isSkill4 is cleared in Skill4TimeOut, which stops the bonus; the value stays for the
        // next cast.
        StartCoroutine("Skill4TimeOut");
    }

    public void SetTapDamage(float time)
    {
        StartCoroutine(TimeTapDamage(time));
    }

    IEnumerator TimeTapDamage(float time)
    {
        // After the scaled duration, Skill3TimeOut removes the boost and resets the damage label.
        yield return new WaitForSeconds(time * Constant.Constant.TIME_SCALE);
        StartCoroutine("Skill3TimeOut");
    }

    IEnumerator Skill4TimeOut()
    {
        // The end effect shows for one scaled second after the bonus stops.
        _isSkill4 = false;
        _skill4Ready.SetActive(false);
        _skill4Loop.SetActive(false);
        _skill4End.SetActive(true);
        yield return new WaitForSeconds(1.0f * Constant.Constant.TIME_SCALE);
        _skill4End.SetActive(false);
    }

    IEnumerator Skill3TimeOut()
    {

        _isSkill3 = false;
        MonoSingleton<UISkillAndState>.Instance.SetDpsLabel(0, _tapDamage, 1); // 탭데미 지
        _skill3Ready.SetActive(false);
        _skill3Loop.SetActive(false);
        _skill3End.SetActive(true);
        yield return new WaitForSeconds(1.0f * Constant.Constant.TIME_SCALE);
        _skill3End.SetActive(false);
    }

    void OnBuffSkills()
    {
        // Buff loop effects follow the body: they are hidden whenever the hero hides and shown
        // again when it returns, but only for buffs that are still active.
        if (_isSkill4)
        {
            _skill4Loop.gameObject.SetActive(true);
        }
        if (_isSkill3)
        {
            _skill3Loop.gameObject.SetActive(true);
        }
    }

    void OffBuffSkills()
    {
        if (_isSkill4)
        {
            _skill4Loop.gameObject.SetActive(false);
        }

        if (_isSkill3)
        {
            _skill3Loop.gameObject.SetActive(false);
        }
    }
}
