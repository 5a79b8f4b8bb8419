/*
 * Runs one battle unit on each physics tick as a state machine. SetUnitState accepts or refuses a
 * requested UNIT_STATE, PlayAnimator sets the animator parameters for the accepted state and
 * points _updateFunction at the matching *Update method, and FixedUpdate calls that method. Most
 * states end in SetUnitAttack, which picks the nearest living enemy through the TroopController,
 * attacks it when in reach, walks toward it otherwise, and idles when no enemy is left. SetDamage
 * divides the damage by defense and either kills the unit or puts it into a knockback, groggy or
 * down state that also returns to SetUnitAttack. Init must run before any state is set, because
 * the update methods use the transform, rigidbody, troop and effect manager that it stores.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 유닛 공통 스크립트: 상태 머신, 이동, 근접 공격, 데미지/회복, 사망, 이펙트 위치.
/// FixedUpdate가 매 틱 상태별 _updateFunction과 SkillEnableUpdate를 실행한다.
/// </summary>
public class UnitBase : MonoBehaviour
{
    public enum UNIT_STATE
    {
        NONE,
        IDLE,
        MOVE,
        PATH_MOVE,
        MOVE_WAIT,
        ATTACK,
        ATTACK_IDLE,
        ATTACK_MOVE,
        ATTACK_END,
        SKILL,
        DEATH,
        VICTORY,
        DEFEAT,
        MOVE_START_POSITION,
        KNOCKBACK,
        DOWN,
        GROGGY,
        NEXTWAVE,
    }

    public delegate void OnMoveCompleteDelegate();
    protected delegate void UpdateFunction();

    // 사망 애니메이션 후 비활성화까지의 시간
    protected const float DIE_TIME = 1f;
    // 이동 도착 판정 (거리 제곱)
    const float ARRIVE_RANGE = 0.04f;

    /// <summary>
    /// One bone-name table is shared by every unit. Init and SearchEffectPos use it to turn effect
    /// position names into bone names.
    /// </summary>
    static readonly EffectPos _effectPos = new EffectPos();

    public UNIT_STATE _state = UNIT_STATE.NONE;
    public UnitAttribute _attribute;
    public SkillAttribute _skillAttribute;
    public UnitBase _attackTarget;
    public bool _isBattleStart = false;
    public bool _isHitState = false;
    public bool _isPlayerCharacter = false;
    public UnitRangeBound _unitRangeBound;
    public Transform _damagePosition;

    protected TroopController _troop;
    protected EffectManager _effectManager;
    protected Transform _myTransform;
    protected Animator _anm;
    protected AnimatorStateInfo _aniStateInfo;
    protected Rigidbody _rigidbody;
    protected Collider _sphereCollider;
    protected Vector3 _startFirstPosition;
    protected bool _isInitStartPosition = false;

    protected UpdateFunction _updateFunction;
    protected float _flowTime = 0f;
    /// <summary>
    /// Counts time spent in a hit state. It is zeroed on entering KNOCKBACK, GROGGY, DOWN or SKILL.
    /// The hit-state updates advance it themselves; FixedUpdate does not.
    /// </summary>
    protected float _aniTime = 0f;
    /// <summary>
    /// Zeroed by every SetUnitState call that gets past the DEATH check, so it measures time in the
    /// current state for the idle, attack, attack-idle and death updates.
    /// </summary>
    protected float _deltaTime = 0f;
    protected UNIT_STATE _preState = UNIT_STATE.NONE;

    protected float _attackEffectTime = 0f;
    protected bool _skillEvent = false;
    protected bool _skillButtonClick = false;
    protected EffectAttribute _skill1_EffectAttribute;
    protected EffectAttribute _nomal1_EffectAttribute;
    protected EffectAttribute _nomal2_EffectAttribute;
    /// <summary>
    /// False when ATTACK is entered through SetUnitAttack. It turns true once the single hit of
    /// that swing has landed.
    /// </summary>
    protected bool _attackEvent = false;
    /// <summary>
    /// 0 selects attack motion and effect 1, and 1 selects motion and effect 2. It is chosen on
    /// entering ATTACK and read by HitTarget.
    /// </summary>
    protected int _currentAttackAni = 0;

    protected Vector3 _endPosition;
    protected Vector3 _moveDirection;
    protected Vector3 _startPosition;
    protected Vector3 _lastPosition;
    protected UnitBase _moveTarget;
    protected bool _pathRequest = false;
    protected List<Vector3> _vectorPath = new List<Vector3>();
    protected float _moveRange = 0.0001f;   // 한 틱 이동이 이 값(거리 제곱) 이하면 멈춘 것으로 본다
    protected float _delayPathTime = 0f;
    /// <summary>
    /// Seconds between target re-checks in PathMoveUpdate and AttackMoveUpdate, measured by
    /// _delayPathTime.
    /// </summary>
    protected float _repathTime = 1f;
    protected float _moveTime = 0f;
    protected float _moveWaitTime = 0f;

    OnMoveCompleteDelegate _moveCompleteDelegate;
    /// <summary>
    /// Offset of this unit from the point the troop is sent to. SetUnitMove subtracts it from that
    /// point.
    /// </summary>
    Vector3 _moveGab = Vector3.zero;
    /// <summary>
    /// Total knockback distance and hit-state length in seconds, both stored by SetHitState.
    /// </summary>
    float _stateOverProperty;
    float _stateOverTime;
    /// <summary>
    /// Set by SetPlayerSkillUpGrade and copied into _attackBuff by SetPartnerDamageBuff.
    /// _partnerBuffTime counts down in FixedUpdate.
    /// </summary>
    double _partnerBuffValue;
    float _partnerBuffTime;

    #region Init

    /// <summary>
    /// Stores the managers and attributes, caches components (the Animator may sit on a child
    /// model), picks the three attack effects, and resets the movement targets to the current
    /// position.
    /// </summary>
    public virtual void Init(TroopController troopController, EffectManager effectManager, UnitAttribute attribute, SkillAttribute skillAttribute, EffectAttribute[] effectattribute, bool user)
    {
        _troop = troopController;
        _effectManager = effectManager;
        _attribute = attribute;
        _attribute._isUser = user;
        _skillAttribute = skillAttribute;

        _myTransform = transform;
        _anm = GetComponent<Animator>();
        if (_anm == null)
        {
            _anm = GetComponentInChildren<Animator>();
        }
        _rigidbody = GetComponent<Rigidbody>();
        _sphereCollider = GetComponent<Collider>();
        // Searched depth-first for the DAMAGE bone. The result stays null when the model has no
        // such bone, because this call does not fall back to the root the way SearchEffectPos
        // does.
        _damagePosition = FindTransform(_myTransform, _effectPos._damage);

        // 이펙트 배열은 ATTACK_TYPE 순서 (ATTACK_1, ATTACK_2, SKILL_1), 없는 칸은 null
        if (effectattribute != null)
        {
            _nomal1_EffectAttribute = GetEffect(effectattribute, ATTACK_TYPE.ATTACK_1);
            _nomal2_EffectAttribute = GetEffect(effectattribute, ATTACK_TYPE.ATTACK_2);
            _skill1_EffectAttribute = GetEffect(effectattribute, ATTACK_TYPE.SKILL_1);
        }

        _vectorPath = new List<Vector3>();
        _startPosition = _endPosition = _lastPosition = _myTransform.position;
        _isBattleStart = false;

        // 새로 만든 적은 여기서 체력을 정한다 (재사용되는 적은 UnitManager가 SetFullHp 호출)
        if (!_attribute._isPlayer)
        {
            SetFullHp();
        }
    }

    EffectAttribute GetEffect(EffectAttribute[] effects, ATTACK_TYPE type)
    {
        // A short array gives null for any type index past its end. For example, a two-entry array
        // leaves every type with index 2 or more without an effect.
        return (int)type < effects.Length ? effects[(int)type] : null;
    }

    public void SetRangeBound(UnitRangeBound rangeBound)
    {
        _unitRangeBound = rangeBound;
    }

    #endregion

    #region Update

    protected virtual void FixedUpdate()
    {
        _flowTime += Time.fixedDeltaTime;
        _deltaTime += Time.fixedDeltaTime;

        // 동료 공격력 버프 시간
        if (_partnerBuffTime > 0f)
        {
            // When the countdown crosses zero, the buff flag and percentage are cleared together.
            _partnerBuffTime -= Time.fixedDeltaTime;
            if (_partnerBuffTime <= 0f)
            {
                _attribute._isAttackBuff = false;
                _attribute._attackBuff = 0;
            }
        }

        // 유저 캐릭터는 자신의 Update에서 _updateFunction을 실행한다
        if (!_isPlayerCharacter && _updateFunction != null)
        {
            _updateFunction();
        }

        // Runs for player characters too; only their state update is skipped here.
        SkillEnableUpdate();
    }

    // 스킬 쿨타임 (스킬이 있는 유닛이 override)
    protected virtual void SkillEnableUpdate()
    {
    }

    /// <summary>
    /// When SetUnitAttack finds no enemy it re-enters IDLE, which zeroes _deltaTime. An idle unit
    /// in battle therefore checks for an enemy every 0.5 seconds, and outside battle it only waits.
    /// </summary>
    protected virtual void IdleUpdate()
    {
        // 전투 중 대기 상태면 잠시 후 다시 적을 찾는다
        if (_isBattleStart && _deltaTime > 0.5f)
        {
            SetUnitAttack();
        }
    }

    // 근접 공격: ATTACK 진입 시 한 번 타격하고 공격 딜레이(_attackTerm)마다 다시 공격
    protected virtual void AttackUpdate()
    {
        // Leaving reach keeps the target so SetUnitAttack walks after it. A dead target is cleared
        // so SetUnitAttack searches again.
        if (!IsAlive(_attackTarget) || !InAttackRange(_attackTarget))
        {
            if (!IsAlive(_attackTarget))
            {
                _attackTarget = null;
            }
            SetUnitAttack();
            return;
        }

        LookTarget(_attackTarget);

        // Each entry into ATTACK lands exactly one hit. After _attackTerm seconds, SetUnitAttack
        // re-enters ATTACK, which clears _attackEvent and starts the next swing. For example,
        // _attackTerm 1.5 gives one hit every 1.5 seconds.
        if (!_attackEvent)
        {
            _attackEvent = true;
            HitTarget();
        }
        else if (_deltaTime >= _attribute._attackTerm)
        {
            SetUnitAttack();
        }
    }

    /// <summary>
    /// Waits out _attackTerm before the next attack, for example after a skill through
    /// SetAttackIdle. A dead target ends the wait at once.
    /// </summary>
    void AttackIdleUpdate()
    {
        if (!IsAlive(_attackTarget))
        {
            _attackTarget = null;
            SetUnitAttack();
        }
        else if (_deltaTime >= _attribute._attackTerm)
        {
            SetUnitAttack();
        }
    }

    /// <summary>
    /// This version leaves SKILL on its first tick. Units whose skills have a timed sequence
    /// override it.
    /// </summary>
    protected virtual void UseSkillUpdate()
    {
        // 기본 유닛은 스킬 동작 없이 전투로 돌아간다
        if (_anm != null)
        {
            _anm.SetBool(Constant.Constant.skillCode, false);
        }
        _state = UNIT_STATE.NONE;
        SetAttackIdle();
    }

    // 지정 위치로 이동 (SetUnitMove), 도착하면 IDLE 후 완료 델리게이트 호출
    protected virtual void MoveUpdate()
    {
        // MoveStep computes _moveDirection before stepping, so the arrival test uses the distance
        // before this tick's step. ARRIVE_RANGE is squared, so 0.04 means within 0.2 units.
        MoveStep(_endPosition);

        if (_moveDirection.sqrMagnitude <= ARRIVE_RANGE)
        {
            StopMove();

            // SetUnitState refuses IDLE from these two states, so they are cleared to NONE first.
            if (_state == UNIT_STATE.MOVE_START_POSITION || _state == UNIT_STATE.NEXTWAVE)
            {
                _state = UNIT_STATE.NONE;
            }
            SetUnitState(UNIT_STATE.IDLE);

            // The delegate is cleared before the call, so a callback that issues a new SetUnitMove
            // keeps its new delegate.
            OnMoveCompleteDelegate onComplete = _moveCompleteDelegate;
            _moveCompleteDelegate = null;
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    // 경로(_vectorPath)가 있으면 따라가고 없으면 _endPosition으로 직진
    protected virtual void PathMoveUpdate()
    {
        // Before the battle starts, the unit stands still in PATH_MOVE.
        if (!_isBattleStart)
        {
            return;
        }

        if (IsAttackRange())
        {
            SetUnitAttack();
            return;
        }

        Vector3 next = _endPosition;
        // Point 0 is where the path starts and point 1 is the next waypoint. Within about 0.71
        // units (0.5 squared), point 0 is dropped so the next tick heads for the following point.
        // With one point or none left, the unit heads for _endPosition.
        if (_vectorPath != null && _vectorPath.Count > 1)
        {
            next = _vectorPath[1];
            Vector3 gap = next - _myTransform.position;
            gap.y = 0f;
            if (gap.sqrMagnitude <= 0.5f)
            {
                _vectorPath.RemoveAt(0);
            }
        }
        MoveStep(next);

        _moveTime += Time.fixedDeltaTime;
        _delayPathTime += Time.fixedDeltaTime;
        // Repath only refreshes the target and _endPosition. _vectorPath changes only in
        // OnFindCompleted.
        if (_delayPathTime > _repathTime)
        {
            _delayPathTime = 0f;
            Repath(true);
        }
    }

    // 적을 향해 직접 이동, 사거리에 들어오면 공격
    protected virtual void AttackMoveUpdate()
    {
        if (!IsAlive(_attackTarget))
        {
            _attackTarget = null;
            SetUnitAttack();
            return;
        }

        if (InAttackRange(_attackTarget))
        {
            SetUnitAttack();
            return;
        }

        // Steers at the target's current position on every tick, so a moving target is followed.
        MoveStep(_attackTarget.transform.position);

        // 주기적으로 가장 가까운 적으로 다시 잡는다
        _delayPathTime += Time.fixedDeltaTime;
        if (_delayPathTime > _repathTime)
        {
            _delayPathTime = 0f;
            Repath(true);
        }
    }

    protected virtual void MoveWaitUpdate()
    {
        // Holds for one second and then tries to attack again. _moveWaitTime is zeroed when
        // MOVE_WAIT is entered.
        StopMove();

        _moveWaitTime += Time.fixedDeltaTime;
        if (_moveWaitTime > 1f)
        {
            _moveWaitTime = 0f;
            SetUnitAttack();
        }
    }

    protected void DieUpdate()
    {
        // _deltaTime was zeroed on entering DEATH, so the death animation plays for DIE_TIME
        // seconds before the unit is removed.
        if (_deltaTime < DIE_TIME)
        {
            return;
        }

        // 사망 이펙트 후 비활성화하고 부대에 알린다 (비활성화가 먼저)
        _updateFunction = null;
        _effectManager.PlayEffect(_attribute._isPlayer ? "Hero_Dead" : "Unit_Dead", _myTransform.position, 2f);
        gameObject.SetActive(false);
        _troop.UnitDie(_attribute._unitIndex);
    }

    protected void VictoryUpdate()
    {
        // Velocity is zeroed on every tick, so the unit keeps still while VICTORY lasts.
        _rigidbody.velocity = Vector3.zero;
    }

    // 넉백: stateOverTime 동안 공격자 반대 방향으로 stateOverProperty 만큼 밀려난다
    protected void KnockBackUpdate()
    {
        // Example: a push of 2 over 0.5 seconds with a 0.02 tick moves 2 / 0.5 × 0.02 = 0.08 per
        // tick, 2 in total over 25 ticks. The direction is the normalized one from SetHitState, so
        // an attack from the unit's own position pushes nothing.
        if (_aniTime < _stateOverTime)
        {
            // 마지막 틱은 남은 시간만큼만 밀어 총 이동이 stateOverProperty가 된다
            float step = Mathf.Min(Time.fixedDeltaTime, _stateOverTime - _aniTime);
            _myTransform.position += _moveDirection * (_stateOverProperty / _stateOverTime * step);
            _aniTime += step;
        }
        else
        {
            EndHitState();
        }
    }

    protected void GroggyUpdate()
    {
        // Groggy counts its own _aniTime and ends through EndHitState, which returns to battle.
        _aniTime += Time.fixedDeltaTime;

        if (_aniTime >= _stateOverTime)
        {
            EndHitState();
        }
    }

    // 다운도 그로기처럼 stateOverTime 동안 멈춘다
    protected void DownUpdate()
    {
        GroggyUpdate();
    }

    #endregion

    #region State

    /// <summary>
    /// DEATH is final. VICTORY, DEFEAT and DEATH are always accepted. SKILL is refused only during
    /// VICTORY or MOVE_START_POSITION. Every other state is refused during a win, loss, return move
    /// or hit state. Accepted states keep the old one in _preState.
    /// </summary>
    protected virtual void SetUnitState(UNIT_STATE unitState)
    {
        // 사망 후에는 상태가 바뀌지 않는다
        if (_state == UNIT_STATE.DEATH)
        {
            return;
        }

        // Zeroed even when one of the checks below then refuses the request.
        _deltaTime = 0.0f;

        if (unitState == UNIT_STATE.VICTORY || unitState == UNIT_STATE.DEFEAT || unitState == UNIT_STATE.DEATH)
        {
            _preState = _state;
            _state = unitState;
        }
        else if (unitState == UNIT_STATE.SKILL)
        {
            if (_state == UNIT_STATE.VICTORY || _state == UNIT_STATE.MOVE_START_POSITION)
            {
                return;
            }

            _preState = _state;
            _state = unitState;
        }
        else
        {
            // 일반 상태는 승리/패배, 귀환, 피격 상태를 끊지 못한다
            if (_state == UNIT_STATE.DEFEAT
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

        // Runs only for accepted states and reads the new _state.
        PlayAnimator();
    }

    protected virtual void PlayAnimator()
    {
        // NONE clears _updateFunction, so the unit does nothing until another state is set.
        switch (_state)
        {
            case UNIT_STATE.NONE:
                _updateFunction = null;
                break;
            case UNIT_STATE.IDLE:
            case UNIT_STATE.ATTACK_END:
                SetAniIdle();
                _updateFunction = IdleUpdate;
                break;
            case UNIT_STATE.MOVE:
                SetAniBool(true, false, false);
                _updateFunction = MoveUpdate;
                break;
            case UNIT_STATE.PATH_MOVE:
                SetAniBool(true, false, false);
                _updateFunction = PathMoveUpdate;
                break;
            case UNIT_STATE.MOVE_WAIT:
                SetAniBool(false, false, false);
                _moveWaitTime = 0f;
                _updateFunction = MoveWaitUpdate;
                break;
            case UNIT_STATE.ATTACK_MOVE:
                SetAniBool(true, false, false);
                _updateFunction = AttackMoveUpdate;
                break;
            case UNIT_STATE.MOVE_START_POSITION:
                SetAniBool(true, false, false);
                _updateFunction = MoveUpdate;
                break;
            case UNIT_STATE.NEXTWAVE:
                SetAniTrigger(Constant.Constant.forciblyMove);
                SetAniBool(true, false, false);
                _updateFunction = MoveUpdate;
                break;
            case UNIT_STATE.ATTACK:
                // 두 번째 공격 이펙트가 있을 때만 공격 모션 2를 섞는다
                _currentAttackAni = (_nomal2_EffectAttribute != null && Random.Range(0, 2) == 1) ? 1 : 0;
                SetAniBool(false, false, false);
                SetAniTrigger(_currentAttackAni == 0 ? Constant.Constant.attack1Code : Constant.Constant.attack2Code);
                _updateFunction = AttackUpdate;
                break;
            case UNIT_STATE.ATTACK_IDLE:
                SetAniIdle();
                _updateFunction = AttackIdleUpdate;
                break;
            case UNIT_STATE.SKILL:
                SetAniTrigger(Constant.Constant.skillCode);
                // These states time themselves with _aniTime, so it restarts at zero.
                _aniTime = 0L;
                _updateFunction = UseSkillUpdate;
                break;
            case UNIT_STATE.DEATH:
                SetAniTrigger(Constant.Constant.deathCode);
                _updateFunction = DieUpdate;
                break;
            case UNIT_STATE.VICTORY:
                SetAniBool(false, false, false);
                SetAniTrigger(Constant.Constant.idleAction);
                _updateFunction = VictoryUpdate;
                break;
            case UNIT_STATE.DEFEAT:
                SetAniIdle();
                // DEFEAT runs no update. From it, only VICTORY, DEFEAT, DEATH or SKILL requests
                // are accepted.
                _updateFunction = null;
                break;
            case UNIT_STATE.KNOCKBACK:
                SetAniTrigger(Constant.Constant.knockback);
                _aniTime = 0L;
                _updateFunction = KnockBackUpdate;
                break;
            case UNIT_STATE.GROGGY:
                SetAniTrigger(Constant.Constant.groggy);
                _aniTime = 0L;
                _updateFunction = GroggyUpdate;
                break;
            case UNIT_STATE.DOWN:
                SetAniTrigger(Constant.Constant.downCode);
                _aniTime = 0L;
                _updateFunction = DownUpdate;
                break;
        }
    }

    void SetAniBool(bool move, bool attack1, bool attack2)
    {
        if (_anm == null)
        {
            return;
        }

        _anm.SetBool(Constant.Constant.moveCode, move);
        _anm.SetBool(Constant.Constant.attack1Code, attack1);
        _anm.SetBool(Constant.Constant.attack2Code, attack2);
    }

    // 대기 모션 (이동/공격 bool 끄고 idle 트리거)
    void SetAniIdle()
    {
        SetAniBool(false, false, false);

        // The idle trigger fires only when the base layer is not already in idle, so repeated idle
        // requests do not restart the motion.
        if (_anm != null && _anm.GetCurrentAnimatorStateInfo(0).shortNameHash != Constant.Constant.idleCode)
        {
            _anm.SetTrigger(Constant.Constant.idleCode);
        }
    }

    void SetAniTrigger(int code)
    {
        if (_anm != null)
        {
            _anm.SetTrigger(code);
        }
    }

    // 전투 중(공격/공격 대기/스킬)인가
    public bool IsBattle()
    {
        return _state == UNIT_STATE.ATTACK || _state == UNIT_STATE.ATTACK_IDLE || _state == UNIT_STATE.SKILL;
    }

    /// <summary>
    /// Refused while a hit state, win, loss or return move is running; the target is cleared
    /// regardless.
    /// </summary>
    public void SetUnitIdle()
    {
        _attackTarget = null;
        StopMove();
        SetUnitState(UNIT_STATE.IDLE);
    }

    protected void SetAttackIdle()
    {
        StopMove();
        SetUnitState(UNIT_STATE.ATTACK_IDLE);
    }

    #endregion

    #region Battle

    /// <summary>
    /// position stays as _endPosition unless SetAttackMove replaces it with the target's position.
    /// </summary>
    public virtual void BattleStart(Vector3 position)
    {
        _isBattleStart = true;
        _isInitStartPosition = false;
        _isHitState = false;
        _attackTarget = null;
        _endPosition = position;

        SetUnitAttack();
    }

    public virtual void BattleStop()
    {
        _isBattleStart = false;
        _attackTarget = null;
        StopMove();
        SetUnitState(UNIT_STATE.IDLE);
    }

    public virtual void BattleDefeat()
    {
        SetDefeat();
    }

    /// <summary>
    /// Marks the battle as started without choosing a target. The unit starts fighting at its next
    /// SetUnitAttack, for example from IdleUpdate's 0.5-second check.
    /// </summary>
    public virtual void DelayAttack()
    {
        _isBattleStart = true;
        _isInitStartPosition = false;
    }

    // 타겟을 정하고 사거리 안이면 공격, 밖이면 이동, 적이 없으면 대기
    public virtual void SetUnitAttack()
    {
        if (!_isBattleStart || _state == UNIT_STATE.DEATH)
        {
            return;
        }

        // A living target is kept even when another enemy is closer. Only Repath switches to the
        // nearest enemy while moving.
        if (!IsAlive(_attackTarget))
        {
            _attackTarget = FindNearestEnemy();
        }

        if (_attackTarget == null)
        {
            StopMove();
            SetUnitState(UNIT_STATE.IDLE);
        }
        else if (InAttackRange(_attackTarget))
        {
            StopMove();
            LookTarget(_attackTarget);
            // Cleared so the new ATTACK lands its one hit.
            _attackEvent = false;
            _attackEffectTime = 0f;
            SetUnitState(UNIT_STATE.ATTACK);
        }
        else
        {
            SetAttackMove();
        }
    }

    protected virtual void SetAttackMove()
    {
        if (_attackTarget == null)
        {
            _attackTarget = FindNearestEnemy();
        }

        if (_attackTarget == null)
        {
            StopMove();
            SetUnitState(UNIT_STATE.IDLE);
            return;
        }

        _endPosition = _attackTarget.transform.position;
        _delayPathTime = 0f;
        SetUnitState(UNIT_STATE.ATTACK_MOVE);
    }

    protected virtual void Repath(bool retarget)
    {
        // When no enemy is found, the current target is kept.
        if (retarget)
        {
            UnitBase nearest = FindNearestEnemy();
            if (nearest != null)
            {
                _attackTarget = nearest;
            }
        }

        if (_attackTarget != null)
        {
            _endPosition = _attackTarget.transform.position;
        }
    }

    // A* 경로 결과
    protected void OnFindCompleted(Pathfinding.Path p)
    {
        _pathRequest = false;
        // The points are copied into a new list, because PathMoveUpdate removes passed waypoints
        // from it.
        _vectorPath = new List<Vector3>(p.vectorPath);
    }

    public void SetVictory()
    {
        _isBattleStart = false;
        _attackTarget = null;
        StopMove();
        SetUnitState(UNIT_STATE.VICTORY);
    }

    public void SetDefeat()
    {
        _isBattleStart = false;
        _attackTarget = null;
        StopMove();
        SetUnitState(UNIT_STATE.DEFEAT);
    }

    // 부대장이 죽어 함께 사라진다 (부대에는 다시 알리지 않는다)
    public void SetAnnihilation()
    {
        // DEATH makes PlayAnimator install DieUpdate, which is cleared again below, so
        // TroopController.UnitDie is not called. Die is not called either, so no gold is given and
        // the unit is not removed from range lists.
        _attribute._hp = 0;
        _attribute.isDie = true;
        _effectManager.PlayEffect(_attribute._isPlayer ? "Hero_Dead" : "Unit_Dead", transform.position, 2f);
        SetUnitState(UNIT_STATE.DEATH);
        _updateFunction = null;
        gameObject.SetActive(false);
    }

    // 유저 캐릭터 전용 (UserCharacter가 override)
    public virtual void TapAttack()
    {
    }

    public virtual void SetPlayerTapPower(bool isEffect)
    {
    }

    public virtual void SetUserSkill(int skillNum, float time)
    {
    }

    // 플레이어 스킬 강화: 5번(동료 공격력 증가)은 영웅마다 값을 가진다
    public virtual void SetPlayerSkillUpGrade(int num, double currentLv)
    {
        if (num == 5)
        {
            PlayerSkillTable skill = MonoSingleton<UserDataManager>.Instance._skillDataBundle[num - 1];
            // Only the level part is divided by 100. For example, _skillValue 10, _lvUpValue 50
            // and level 3 give 10 + 100 / 100 = 11.
            _partnerBuffValue = skill._skillValue + (skill._lvUpValue * (currentLv - 1)) / 100;
        }
    }

    // 동료 공격력 증가: time 동안 _attackBuff(%) 적용 (남은 시간이 없으면 적용하지 않는다)
    public void SetPartnerDamageBuff(float time)
    {
        if (time <= 0f)
        {
            return;
        }
        _attribute._attackBuff = _partnerBuffValue;
        _attribute._isAttackBuff = true;
        // The time is scaled by Constant.TIME_SCALE and counted down in FixedUpdate.
        _partnerBuffTime = time * Constant.Constant.TIME_SCALE;
    }

    public void ClickUseSkill()
    {
        // Only raises the flag; skill-capable subclasses read it.
        _skillButtonClick = true;
    }

    public void UseSkill()
    {
        _skillEvent = false;
        _attackEffectTime = 0f;
        StopMove();
        SetUnitState(UNIT_STATE.SKILL);
    }

    #endregion

    #region Damage

    /// <summary>
    /// 데미지 적용. isLabel이면 데미지 라벨 표시, 적이면 보스 HP바/체력 표시 갱신.
    /// 체력이 0이 되면 DEATH 상태 -> DIE_TIME 후 비활성화, TroopController.UnitDie 호출.
    /// stateOverType은 Constant.DAMAGE_TYPE (DOWN, KNOCKBACK, GROGGY).
    /// </summary>
    public void SetDamage(double damage, EffectAttribute effectAttribute, Vector3 attackPosition, Constant.ATTACK_DAMAGE_TYPE damageType, int stateOverType, float stateOverProperty, float stateOverTime, bool isLabel = false, bool isCritical = false, DAMAGE_ENUM who = DAMAGE_ENUM.P1, bool oneShot = false)
    {
        // 죽은 유닛은 데미지를 받지 않는다
        if (_attribute.isDie || _state == UNIT_STATE.DEATH)
        {
            return;
        }

        // Example: damage 300, defense 2 and hp 100 give realDamage 150. lostHp is clamped to 100,
        // hp becomes 0, and the unit dies.
        double realDamage = damage / _attribute._defensePower;
        double lostHp = realDamage < _attribute._hp ? realDamage : _attribute._hp;
        _attribute._hp -= lostHp;

        if (isLabel)
        {
            // The label shows the unclamped realDamage, 150 in the example above, while the HP bar
            // takes off lostHp.
            MonoSingleton<UILabelBundlePanel>.Instance.PopLabel(true, realDamage, gameObject, 1f, isCritical, who, oneShot);
        }

        if (!_attribute._isPlayer)
        {
            MonoSingleton<UIBattlePage>.Instance.SetUIDamage(lostHp);
            MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().setBossHp(Constant.Constant.GetTextUnit(_attribute._hp, false));
        }

        // A killing blow never starts a hit state.
        if (_attribute._hp <= 0)
        {
            Die();
            return;
        }

        switch ((Constant.DAMAGE_TYPE)stateOverType)
        {
            case Constant.DAMAGE_TYPE.KNOCKBACK:
                SetHitState(UNIT_STATE.KNOCKBACK, attackPosition, stateOverProperty, stateOverTime);
                break;
            case Constant.DAMAGE_TYPE.GROGGY:
                SetHitState(UNIT_STATE.GROGGY, attackPosition, stateOverProperty, stateOverTime);
                break;
            case Constant.DAMAGE_TYPE.DOWN:
                SetHitState(UNIT_STATE.DOWN, attackPosition, stateOverProperty, stateOverTime);
                break;
        }
    }

    // 플레이어 스킬2(그림자) 데미지
    public void SetShadowDamage(double damage, bool isLabel, DAMAGE_ENUM who)
    {
        // Uses the same stateOverType 0, push 1 and time 2 as a melee hit.
        SetDamage(damage, null, transform.position, Constant.ATTACK_DAMAGE_TYPE.NORMAL, 0, 1f, 2f, isLabel, false, who, false);
    }

    // 플레이어 스킬2가 끝나면 피격 상태에서 전투로 돌아간다
    public void BeforeAttackSkill_2()
    {
        if (_state == UNIT_STATE.KNOCKBACK || _state == UNIT_STATE.GROGGY || _state == UNIT_STATE.DOWN)
        {
            EndHitState();
        }
    }

    public void SetHeal(double heal, EffectAttribute effectAttribute = null)
    {
        if (_attribute.isDie || _state == UNIT_STATE.DEATH)
        {
            return;
        }

        // Healing never raises hp above _totalHp.
        _attribute._hp += heal;
        if (_attribute._hp > _attribute._totalHp)
        {
            _attribute._hp = _attribute._totalHp;
        }

        // 회복 대상에 FINISH 이펙트
        if (effectAttribute != null && !string.IsNullOrEmpty(effectAttribute._finishEffectPrefab))
        {
            _effectManager.PlayEffect(effectAttribute._finishEffectPrefab, this, effectAttribute._finishEffectEnd, this, effectAttribute._finishAudioClip);
        }
    }

    /// <summary>
    /// 영웅은 최대 체력으로, 적은 스테이지 체력을 새로 계산하고 그 최대 체력을 HP바(UIBattlePage)에 더한다.
    /// </summary>
    public void SetFullHp()
    {
        _attribute.isDie = false;

        if (_attribute._isPlayer)
        {
            _attribute._hp = _attribute._totalHp;
        }
        else
        {
            // Each call adds the new maximum hp to the battle page's HP bar.
            _attribute.SetEnemyHp();
            MonoSingleton<UIBattlePage>.Instance.UiSetMaxHp(_attribute._totalHp);
        }
    }

    void Die()
    {
        _attribute._hp = 0;
        _attribute.isDie = true;
        _isHitState = false;
        _attackTarget = null;
        StopMove();
        // DEATH is accepted from any living state. DieUpdate then removes the unit after DIE_TIME.
        SetUnitState(UNIT_STATE.DEATH);

        // 다른 유닛의 사거리 목록에서 뺀다
        _troop._unitManager.UnitRemoveFromRangeBound(this);

        // 적을 처치하면 보상 골드(_CoinValue)를 받고 코인을 띄운다
        if (!_attribute._isPlayer)
        {
            _effectManager.PlayEffect("coin", _myTransform.position, 1f);
            MonoSingleton<UILabelBundlePanel>.Instance.PopLabel(false, _attribute._CoinValue, gameObject, 1f, false, DAMAGE_ENUM.P1);
            MonoSingleton<UserDataManager>.Instance.addGold(_attribute._CoinValue, true, 0);
        }
    }

    void SetHitState(UNIT_STATE hitState, Vector3 attackPosition, float property, float time)
    {
        // These fields are written before the state request, so a hit that lands during a running
        // hit state still changes its push, length and direction even though the new state is
        // refused. _aniTime is not restarted in that case.
        _stateOverProperty = property;
        _stateOverTime = time;

        // 넉백 방향: 공격 위치의 반대쪽
        _moveDirection = _myTransform.position - attackPosition;
        _moveDirection.y = 0f;
        _moveDirection = _moveDirection.normalized;

        StopMove();
        SetUnitState(hitState);
        // True only when the hit state was accepted. For example, it stays false during VICTORY.
        _isHitState = _state == hitState;
    }

    void EndHitState()
    {
        _isHitState = false;
        StopMove();
        // Set to NONE so the hit-state guard in SetUnitState does not refuse IDLE.
        _state = UNIT_STATE.NONE;
        SetUnitState(UNIT_STATE.IDLE);

        if (_isBattleStart)
        {
            SetUnitAttack();
        }
    }

    void HitTarget()
    {
        // The effect matches the motion chosen on entering ATTACK.
        EffectAttribute effect = _currentAttackAni == 0 ? _nomal1_EffectAttribute : _nomal2_EffectAttribute;
        double power = _attribute._isPlayer ? _attribute.GetAttackPower() : _attribute.GetEnemyAttackPower();

        if (effect != null && !string.IsNullOrEmpty(effect._finishEffectPrefab))
        {
            _effectManager.PlayEffect(effect._finishEffectPrefab, _attackTarget.SearchEffectPos(effect._finishEffectPosition).position, effect._finishEffectEnd, this, effect._finishAudioClip);
        }

        // Labels and critical hits are shown only for player-side attackers. Enemies hit with
        // GetEnemyAttackPower.
        _attackTarget.SetDamage(power, effect, _myTransform.position, Constant.ATTACK_DAMAGE_TYPE.NORMAL, 0, 1f, 2f,
            _attribute._isPlayer, _attribute._isPlayer && _attribute._isCritical, _attribute._isPlayer ? DAMAGE_ENUM.HERO : DAMAGE_ENUM.ENEMY, false);
    }

    #endregion

    #region Move

    public void SetInitStartPosition(Vector3 position)
    {
        _startFirstPosition = position;
        _isInitStartPosition = true;
        SetPosition(position);
    }

    public void SetPosition(Vector3 position)
    {
        transform.position = position;
        // All three movement anchors are moved with the unit, so no old move target pulls it back.
        _startPosition = _endPosition = _lastPosition = position;
    }

    // 부대 이동: 부대장 위치에서 간격(_moveGab)만큼 떨어진 곳으로 이동
    public void SetUnitMove(Vector3 position, OnMoveCompleteDelegate onMoveComplete)
    {
        _moveCompleteDelegate = onMoveComplete;
        // Example: the troop point (10, 0, 5) with a gap of (2, 0, 0) sends this unit to (8, 0,
        // 5).
        _endPosition = position - _moveGab;
        SetUnitState(UNIT_STATE.MOVE);
    }

    public void SetMoveGab(Vector3 gab)
    {
        _moveGab = gab;
    }

    public void SetLastPosition(Vector3 position)
    {
        _lastPosition = position;
    }

    // 진행 방향으로 회전
    protected void TurnMove(float speed)
    {
        Vector3 direction = _moveDirection;
        direction.y = 0f;

        if (direction.sqrMagnitude > 0f)
        {
            // With speed 10 and a 0.02 tick, each tick turns the unit 0.2 of the remaining angle.
            _myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, Quaternion.LookRotation(direction), speed * Time.fixedDeltaTime);
        }
    }

    // 목표 쪽으로 한 틱 이동 (트랜스폼을 직접 옮긴다, 1 이내에서는 감속)
    void MoveStep(Vector3 target)
    {
        _moveDirection = target - _myTransform.position;
        _moveDirection.y = 0f;

        StopMove();
        // Beyond 1 unit the step is the full _moveSpeed × tick. Closer in, it shrinks with the
        // distance. For example, at 0.5 away with speed 4 and a 0.02 tick, the step is 0.04.
        _myTransform.position += Vector3.ClampMagnitude(_moveDirection, 1f) * _attribute._moveSpeed * Time.fixedDeltaTime;

        TurnMove(10f);
    }

    void StopMove()
    {
        _rigidbody.velocity = Vector3.zero;
        // Kinematic, so physics leaves the position to MoveStep and the hit-state updates.
        _rigidbody.isKinematic = true;
    }

    void LookTarget(UnitBase target)
    {
        Vector3 direction = target.transform.position - _myTransform.position;
        direction.y = 0f;

        if (direction.sqrMagnitude > 0f)
        {
            _myTransform.forward = direction;
        }
    }

    #endregion

    #region Target

    bool IsAlive(UnitBase unit)
    {
        // A unit counts as dead once it is inactive, flagged isDie or in DEATH.
        return unit != null && unit.gameObject.activeSelf && !unit._attribute.isDie && unit._state != UNIT_STATE.DEATH;
    }

    UnitBase FindNearestEnemy()
    {
        Transform nearest = _troop.GetNearestEnemyPosition(_myTransform.position);
        UnitBase unit = nearest != null ? nearest.GetComponent<UnitBase>() : null;
        // A nearest transform whose unit is not alive gives no target.
        return IsAlive(unit) ? unit : null;
    }

    // 사거리: 공격 거리 + 두 유닛 반지름 (평면 거리)
    bool InAttackRange(UnitBase target)
    {
        // Example: _rangeBound 1, own radius 0.5 at scale 2 and target radius 0.5 at scale 1 give
        // a reach of 2.5, compared in squares against 6.25.
        float range = _attribute._rangeBound + _attribute._radius * _myTransform.localScale.x + target._attribute._radius * target.transform.localScale.x;
        Vector3 gap = target.transform.position - _myTransform.position;
        gap.y = 0f;
        return gap.sqrMagnitude <= range * range;
    }

    // 원거리 유닛은 사거리 트리거(UnitRangeBound)로 판단
    bool IsAttackRange()
    {
        // When a range trigger is set, any unit touching it counts, not only the current target.
        if (_unitRangeBound != null)
        {
            return _unitRangeBound._contactUnit.Count > 0;
        }
        return IsAlive(_attackTarget) && InAttackRange(_attackTarget);
    }

    #endregion

    #region Effect Position

    // 이펙트 위치 이름(EFFECT_POS) -> 본 이름(EffectPos), 없으면 유닛 자신
    public Transform SearchEffectPos(string posName)
    {
        // Names outside the switch are used directly as bone names.
        string boneName = posName;

        switch (posName)
        {
            case "BASIC":
                boneName = _effectPos._basic;
                break;
            case "DAMAGE":
                boneName = _effectPos._damage;
                break;
            case "Head":
                boneName = _effectPos._head;
                break;
            case "WEAPON_1":
                boneName = _effectPos._weapon;
                break;
            case "WEAPON_2":
                boneName = _effectPos._weapon2;
                break;
        }

        // Falls back to the unit's root, so effects always get a position.
        Transform found = string.IsNullOrEmpty(boneName) ? null : FindTransform(transform, boneName);
        return found != null ? found : transform;
    }

    protected Transform FindTransform(Transform root, string name)
    {
        // Searches depth-first and returns the first match in child order.
        if (root.name == name)
        {
            return root;
        }

        for (int i = 0; i < root.childCount; i++)
        {
            Transform found = FindTransform(root.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }

        return null;
    }

    public void AppearanceEffect()
    {
        _effectManager.PlayEffect("Summon_Effect", transform.position, 2f);
    }

    public void AddHeroEffect()
    {
        _effectManager.PlayEffect("Hero_Summon", transform.position, 2f);
    }

    #endregion
}
