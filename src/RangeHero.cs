/*
 * Drives a ranged hero's skill from cooldown to effect. SkillEnableUpdate counts the cooldown in
 * fixed steps and calls UseSkill, either on its own for AI units or after a button click for the
 * player. UseSkillUpdate then holds the body still and watches the skill animation, while
 * SkillFiring runs SkillStart once a timing threshold passes. SkillStart gathers targets through
 * SetSkillTarget, which either queries colliders with GetRoundTargetDamage or spawns projectiles
 * with StraitShot and RadialShot. SetTarget runs at the end of every target search and keeps
 * _attackTarget, _skillTargetPos and _attackTargetPosition in step, and _skillEvent makes the
 * effect fire only once per cast.
 */
using UnityEngine;
using System.Collections.Generic;

public class RangeHero : ArcherController {

    /// <summary>
    /// Point the hero turns toward when firing without an attack target; SetTarget fills it from
    /// the troop's nearest enemy.
    /// </summary>
    Vector3 _skillTargetPos = new Vector3();
    bool isTarget = false;
    /// <summary>
    /// Centre of the last nearest-unit circle chosen by range type 5; only SetSkillTarget writes
    /// it.
    /// </summary>
    Vector3 position;
    /// <summary>
    /// Damage point of the current attack target, handed to every projectile effect; when no target
    /// is found it keeps its previous value.
    /// </summary>
    Vector3 _attackTargetPosition;

    protected override void FixedUpdate() {
        base.FixedUpdate();
    }

    //FixedUpate 내부에서 실행 됨으로, delta time은 fixedDeltaTime을 사용한다.
    protected override void SkillEnableUpdate() {
        // The cooldown only runs while the skill is disabled, and flowTime must strictly exceed
        // _cool, so with _cool 5 the skill unlocks on the first fixed step past 5 seconds.
        if (_skillAttribute != null)
        {
            //쿨타임
            if (_skillAttribute._skillEnable.Equals(false))
            { 
                _skillAttribute._flowTime += Time.fixedDeltaTime;
                if (_skillAttribute._flowTime > _skillAttribute._cool)
                { 
                    _skillAttribute._skillEnable = true;
                }
            }
            else //스킬가능
            {
                //플레이어 캐릭터가 아닐시
                if (_attribute._isPlayer.Equals(false))
                {
                    // AI units cast on their own only from idle or moving states, so a cast never
                    // starts in any other state; flowTime is reset here so the next cooldown
                    // counts from zero.
                    if (_state == UNIT_STATE.IDLE || _state == UNIT_STATE.ATTACK_IDLE || _state == UNIT_STATE.ATTACK_MOVE
                        || _state == UNIT_STATE.MOVE || _state == UNIT_STATE.PATH_MOVE)
                    { 
                        _skillAttribute._flowTime = 0;
                        if (_attribute._isPlayer.Equals(false))
                        {
                            UseSkill();
                        }
                    }
                }
                else if (_skillButtonClick.Equals(true))
                {
                    // The click flag is cleared before UseSkill, so one tap casts at most once
                    // even while the skill stays enabled.
                    _skillButtonClick = false;
                    UseSkill();
                }
            }
        }
    }

    protected override void UseSkillUpdate()
    {
        // Kinematic with zero velocity keeps physics from moving the hero while the skill
        // animation plays.
        _rigidbody.isKinematic = true;
        _rigidbody.velocity = Vector3.zero;

        if(_anm != null) { 
            // Only layer 0 is read; the cast ends when the current state is the skill state and
            // normalizedTime has reached 1, which is one full play of the clip.
            _aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);
            //종료
            if (_aniStateInfo.normalizedTime >= 1 && _aniStateInfo.shortNameHash == Constant.Constant.skillCode)
            {
                // Disabling the skill and zeroing flowTime restarts the cooldown in
                // SkillEnableUpdate, and the state passes through NONE before SetAttackIdle.
                _skillAttribute._skillEnable = false;
                _skillAttribute._flowTime = 0;
                _anm.SetBool(Constant.Constant.skillCode, false);

                _state = UNIT_STATE.NONE;
                SetAttackIdle();
            }
            //진행
            else
            {
                // Until the effect has fired, the time since the cast grows by the fixed step and
                // SkillFiring compares it to the skill's timing; once _skillEvent is set, the rest
                // of the animation only waits for its end.
                if (_skillEvent.Equals(false))
                {
                    _attackEffectTime += Time.fixedDeltaTime;
                    SkillFiring(_skillAttribute._damageType, _attackEffectTime);
                }
            }
        }
    }

    // 캐릭터별로 overide함.
    public virtual void SkillStart()
    {
        // Each target gets either a status effect or damage, never both: a status control type
        // attaches a BuffController, otherwise damage applies only for damage type 0. Null
        // entries, which GetRoundTargetDamage yields for colliders without a UnitBase, are
        // skipped, and a null list from projectile range types applies nothing here.
        List<UnitBase> targetUnit = SetSkillTarget();
        if (targetUnit != null)
        {
            for (int i = 0; i < targetUnit.Count; i++)
            {
                if (targetUnit[i] != null)
                {
                    if (_skillAttribute._statusControlType != STATUS_CONTROL.NONE)
                    {
                        // AddComponent adds a new component on each hit, so repeated casts put
                        // separate BuffController instances on the same unit.
                        targetUnit[i].gameObject.AddComponent<BuffController>().Init(targetUnit[i], _skillAttribute._statusControlTime, _skillAttribute._statusControlType, _skillAttribute._statusControlProperty);
                    }
                    else
                    {
                        if (_skillAttribute._damageType.Equals(0))
                            targetUnit[i].SetDamage(_skillAttribute._power, _skill1_EffectAttribute, transform.position, Constant.ATTACK_DAMAGE_TYPE.NONE, _skillAttribute._stateOverType, _skillAttribute._stateOverProperty, _skillAttribute._stateOverTime);
                    }
                }
            }
        }
    }
    //캐릭터별로 overide함.
    public virtual List<UnitBase> SetSkillTarget()
    {
        // Stays null for range types 6 to 9 and for any unknown range type, which SkillStart
        // treats as no targets.
        List<UnitBase> targetList = null;
        // Side flag for the layer queries: true searches the Player layer, false the Enemy layer;
        // FRIEND keeps this hero's own side and ENEMY flips it.
        bool isPlayer = false;

        switch (_skillAttribute._targetType)
        {
            //자신
            case SkillAttribute.TargetType.SELF:
                targetList = new List<UnitBase>();
                targetList.Add(this);
                break;
            //아군
            case SkillAttribute.TargetType.FRIEND:
                isPlayer = _attribute._isPlayer;
                break;
            //적군
            case SkillAttribute.TargetType.ENEMY:
                isPlayer = !(_attribute._isPlayer);
                break;
            default:
                Debug.Log("no targeType");
                break;
        }

        // SELF skills skip the range lookup and target only this hero.
        if (_skillAttribute._targetType != SkillAttribute.TargetType.SELF)
        {
            switch (_skillAttribute._rangeType)
            {
                //공격속성에 따른 처리
                case 0: // 일반
                    // Range 0 uses only the current attack target; with none the list stays null.
                    if (_attackTarget != null)
                    {
                        //근접 타켓
                        if (targetList == null)
                        {
                            targetList = new List<UnitBase>();
                        }
                        targetList.Add(_attackTarget);
                    }
                    break;
                //직선
                case 1: 
                    // Angle 0 selects the raycast branch, a line of length _range along the
                    // current facing.
                    targetList = GetRoundTargetDamage(isPlayer, _myTransform.position, _myTransform.forward, 0, _skillAttribute._range);
                    break;
                //부채꼴
                case 2:
                    // 30 degrees keeps units within 20 degrees of forward, because
                    // GetRoundTargetDamage compares against half the angle plus 5.
                    targetList = GetRoundTargetDamage(isPlayer, _myTransform.position, _myTransform.forward, 30.0f, _skillAttribute._range);
                    break;
                //사방
                case 3:
                    // 60 degrees keeps units within 35 degrees of forward.
                    targetList = GetRoundTargetDamage(isPlayer, _myTransform.position, _myTransform.forward, 60.0f, _skillAttribute._range);
                    break;
                //원형
                case 4:
                    // 360 takes the plain sphere branch, so facing is ignored.
                    targetList = GetRoundTargetDamage(isPlayer, _myTransform.position, _myTransform.forward, 360.0f, _skillAttribute._range);
                    break;
                //가까운 
                case 5:
                    // Range 5 centres a full circle on one point: the attack target when it is on
                    // the side the skill aims at, otherwise a nearest unit of that side looked up
                    // through _troop. With no attack target, the point is the unit of that side
                    // nearest to this hero.
                    if (_attackTarget != null)
                    {
                        //타켓 위치를 따름
                        if (_skillAttribute._targetType.Equals(SkillAttribute.TargetType.ENEMY))
                        {
                            //적지에서 아군일시
                            if(_attackTarget._attribute._isPlayer != _attribute._isPlayer)
                            {
                                targetList = GetRoundTargetDamage(isPlayer, _attackTarget.transform.position, _myTransform.forward, 360.0f, _skillAttribute._range);
                            }
                            else
                            {
                                Vector3 nearestEnemy = _troop.GetNearestEnemyPosition();
                                position = nearestEnemy;
                                targetList = GetRoundTargetDamage(isPlayer, nearestEnemy, _myTransform.forward, 360.0f, _skillAttribute._range);
                            }
                         
                        }
                        else if (_skillAttribute._targetType.Equals(SkillAttribute.TargetType.FRIEND))
                        {
                            //아군지에서 적군일때
                            if (_attackTarget._attribute._isPlayer == _attribute._isPlayer)
                            {
                                targetList = GetRoundTargetDamage(isPlayer, _attackTarget.transform.position, _myTransform.forward, 360.0f, _skillAttribute._range);
                            }
                            else
                            {
                                Vector3 nearestPlayer = _troop.GetNearestPlayerPosition(_myTransform.position);
                                position = nearestPlayer;
                                targetList = GetRoundTargetDamage(isPlayer, nearestPlayer, _myTransform.forward, 360.0f, _skillAttribute._range);
                            }
                        }
                    }
                    //캐릭터 스스로 위치를 계산
                    else
                    {
                        if (_skillAttribute._targetType.Equals(SkillAttribute.TargetType.ENEMY))
                        {
                            position = _troop.GetNearestEnemyPosition(_myTransform.position).position;
                            targetList = GetRoundTargetDamage(!_attribute._isPlayer, position, _myTransform.forward, 360.0f, _skillAttribute._range);
                        }
                        else if (_skillAttribute._targetType.Equals(SkillAttribute.TargetType.FRIEND))
                        {
                            position = _troop.GetNearestPlayerPosition(_myTransform.position);
                            targetList = GetRoundTargetDamage(_attribute._isPlayer, position, _myTransform.forward, 360.0f, _skillAttribute._range);
                        }
                    }
                    break;
                //원거리 - 직선
                case 6:
                    // Projectile range types only aim and spawn effects; SetTarget runs first so
                    // the shots use a fresh _attackTarget and _attackTargetPosition.
                    SetTarget();
                    StraitShot();
                    break;
                //원거리 부채꼴
                case 7:
                    SetTarget();
                    RadialShot(30.0f, 3);
                    break;
                //원거리 사방 
                case 8:
                    SetTarget();
                    RadialShot(5.0f, 7);
                    break;
                //원거리 커브
                case 9:
                    SetTarget();
                    CurveShot();
                    break;
            }
        }
        

        // Runs after every branch, SELF included, so the facing code in SkillFiring has a current
        // target or point to turn to.
        SetTarget();
        return targetList;
    }

    public virtual List<UnitBase> GetRoundTargetDamage(bool isPlayer, Vector3 position, Vector3 direction, float angle, float radius)
    {
        // The side flag picks one physics layer by name and shifts 1 by its index to build the
        // mask; every branch adds GetComponent<UnitBase> of each hit, which is null for colliders
        // without that component.
        List<UnitBase> list = new List<UnitBase>();

        if (angle <= 0.01f)
        {
            // A near-zero angle is a line query: RaycastAll returns every collider along direction
            // up to radius, in no guaranteed order.
            RaycastHit[] hit = Physics.RaycastAll(position, direction, radius, 1 << (isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy")));
            for (int i = 0; i < hit.Length; i++)
            {
                list.Add(hit[i].collider.GetComponent<UnitBase>());
            }
        }
        else if (angle >= 359f)
        {
            // 359 degrees and above counts as a full circle, keeping everything in the sphere.
            Collider[] hit = Physics.OverlapSphere(position, radius, 1 << (isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy")));
            for (int i = 0; i < hit.Length; i++)
            {
                list.Add(hit[i].GetComponent<UnitBase>());
            }
        }
        else
        {

            // Partial cone: each hit's offset from position is compared with direction, and
            // Vector3.Angle is unsigned, so both sides count. With angle 60 the limit is 35, so a
            // unit at 34 degrees is kept and one at 36 is not.
            Collider[] hit = Physics.OverlapSphere(position, radius, 1 << (isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy")));
            for (int i = 0; i < hit.Length; i++)
            {
                Vector3 directionUnit = hit[i].transform.position - position;
                float angleUnit = Vector3.Angle(directionUnit, direction);
                if (angleUnit < (angle * 0.5f) + 5f)
                {
                    list.Add(hit[i].GetComponent<UnitBase>());
                }
            }
        }

        return list;
    }

    void RadialShot(float theta, int fireCount)
    { 
        // The total spread is theta times the count, split into count minus one gaps centred on
        // the facing. Theta 30 with 3 shots gives 90, half 45 and gap 45, so the offsets are 45, 0
        // and -45; theta 5 with 7 shots runs from 17.5 down to -17.5 in steps of about 5.83.
        var range = theta * fireCount;
        var rad = new float[fireCount];
        var rangeHalf = range / 2f;
        var rangeUnit = range / (fireCount - 1);
        float targetPosY = 0.0f;

        // Without an attack target the shot height stays 0 and _attackTargetPosition keeps its
        // previous value.
        if (_attackTarget != null)
        {
            targetPosY = _attackTarget.GetComponent<UnitBase>().SearchEffectPos(_skill1_EffectAttribute._finishEffectPosition).position.y;
            _attackTargetPosition = _attackTarget._damagePosition.position;
        }

        Vector3[] rotations = new Vector3[fireCount];

        for (int i = 0; i < rad.Length; i++)
        {
            rad[i] = (rangeHalf - i * rangeUnit);
            // Each shot keeps the hero's pitch and roll and only adds its offset to the yaw.
            rotations[i] = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + rad[i], transform.eulerAngles.z);

            _effectManager.PlayEffect(_skill1_EffectAttribute._firingEffectPrefab, SearchEffectPos(_skill1_EffectAttribute._firingEffectPosition).position, _attackTarget, _attackTargetPosition, _attribute, _skill1_EffectAttribute, targetPosY, rotations[i], _skillAttribute, gameObject, _skill1_EffectAttribute._firingAudioClip);
        }
    }

    void StraitShot()
    {
        // Single projectile along the hero's current rotation, with the same height and
        // target-position rules as RadialShot.
        float targetPosY = 0.0f;

        if (_attackTarget != null)
        {
            targetPosY = _attackTarget.GetComponent<UnitBase>().SearchEffectPos(_skill1_EffectAttribute._finishEffectPosition).position.y;
            _attackTargetPosition = _attackTarget._damagePosition.position;
        }

        Vector3 rotation = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);

        _effectManager.PlayEffect(_skill1_EffectAttribute._firingEffectPrefab, SearchEffectPos(_skill1_EffectAttribute._firingEffectPosition).position, _attackTarget, _attackTargetPosition, _attribute, _skill1_EffectAttribute, targetPosY, rotation, _skillAttribute, gameObject, _skill1_EffectAttribute._firingAudioClip);
    }

    void CurveShot()
    {
    }

    void SkillFiring(int damageType, float time)
    {
        // damageType picks when the effect lands: type 0 waits for readiness plus travel plus
        // finish delay, type 1 leaves out the travel time, and type 2 does nothing.
        switch (damageType)
        {
            //근접 공격
            case 0:
                // Example: ready 0.3, speed 0.2 and finish delay 0.1 give 0.6, so SkillStart runs
                // on the first fixed step past 0.6 seconds while the skill animation is playing.
                float realFiringTime = _skill1_EffectAttribute._readyFiringTime + _skill1_EffectAttribute._firingEffectSpeed + _skill1_EffectAttribute._finishDelayStart;
                if (time > realFiringTime && _aniStateInfo.shortNameHash==Constant.Constant.skillCode)
                {
                    // SkillStart runs before the turn below, so line and cone ranges use the
                    // facing from before this step, while the turn uses the target SetTarget just
                    // chose; setting _skillEvent stops UseSkillUpdate from calling this again
                    // during the cast.
                    SkillStart();
                    _attackEffectTime = 0;
                    _skillEvent = true;

                    if (_attackTarget != null)
                    {
                        _myTransform.forward = _attackTarget.transform.position - _myTransform.position;
                    }
                    else
                    {
                       _myTransform.forward = _skillTargetPos - _myTransform.position;
                    }

                    // For equip type FIRING no finish effect is played here.
                    if (!_skill1_EffectAttribute._firingEffectEquipType.Equals("FIRING"))
                    {
                        _effectManager.PlayEffect(_skill1_EffectAttribute._finishEffectPrefab, _attackTarget, _skill1_EffectAttribute._finishEffectEnd, this, _skill1_EffectAttribute._finishAudioClip);
                    }
                }
                break;
            //커브샷
            case 1:
                //원거리 꼭 타겟이 있어야 하기 때문에 부득이하게 Target을 가절 수 없으면 강제적으로 공격..
                if (time > _skill1_EffectAttribute._readyFiringTime + _skill1_EffectAttribute._finishDelayStart && _aniStateInfo.shortNameHash==Constant.Constant.skillCode)
                { 
                    // Type 1 starts a duration effect on the target, timed by the firing speed,
                    // instead of a finish effect.
                    SkillStart();
                    _attackEffectTime = 0;
                    _skillEvent = true;

                    if (_attackTarget != null)
                    {
                        _myTransform.forward = _attackTarget.transform.position - _myTransform.position;
                    }
                    else
                    {
                        _myTransform.forward = _skillTargetPos - _myTransform.position;
                    }

                    //원거리는 fireig위치가 필요하지 않아 발사체가 발사됨과 동시.
                    _effectManager.DurationEffect(_skill1_EffectAttribute._firingEffectPrefab, _attackTarget, _skill1_EffectAttribute._firingEffectSpeed, this, _skill1_EffectAttribute._firingAudioClip);
                }
                break;
            case 2:
                break;
        }
       
    }

    void SetTarget()
    {
        // Keeps an existing attack target; otherwise it aims at the nearest enemy position and
        // takes a new target from GetNearestEnemyTarget, and if that is null it still aims at the
        // position with isTarget false.
        if (_attackTarget != null)
        {
            isTarget = true;
            _skillTargetPos = _attackTarget.transform.position;
        }
        else
        {
            _skillTargetPos = _troop.GetNearestEnemyPosition(_myTransform.position).position;
            _attackTarget = _troop.GetNearestEnemyTarget();
            isTarget = true;

            if (_attackTarget == null)
            {
                isTarget = false;
                _skillTargetPos = _troop.GetNearestEnemyPosition(_myTransform.position).position;

            }
        }

        // The damage point is refreshed only when a target exists.
        if (_attackTarget != null)
        {
            _attackTargetPosition = _attackTarget._damagePosition.position;
        }
    }
}
