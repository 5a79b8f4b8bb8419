/*
 * Runs a hero unit's skill: a cooldown timer, casting either automatically or on a button press, a
 * firing step timed against the skill animation, and target selection that applies a buff, a
 * direct hit or a damage-over-time component to each target. SkillEnableUpdate counts up to the
 * cooldown and then calls UseSkill. While the skill animation plays, UseSkillUpdate accumulates
 * _attackEffectTime and passes it to SkillFiring, which calls SkillStart once the effect's timing
 * sum is passed. SkillStart gets its targets from SetSkillTarget, which picks a layer side from
 * the target type and a shape from the range type, then hands the physics query to
 * GetRoundTargetDamage. _skillEvent limits the hit to once per cast.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 법사 .Cs
/// </summary>
/// 
public class NormalHero : UnitBase
{
	/// <summary>
	/// Set at the end of every SetSkillTarget call: the attack target's position if there is one,
	/// otherwise the position field.
	/// </summary>
	Vector3 _skillTargetPos;

    /// <summary>
    /// Holds the center found by range type 5 when there is no attack target, so SetSkillTarget can
    /// fall back to it for _skillTargetPos.
    /// </summary>
    Vector3 position;


    //===================================================                                                                                                                                                                                                                                                    ===================================================
    //*********************************************** Update ************************************************
    //===================================================                                                                                                                                                                                                                                                    ===================================================
    #region Update

    #region FixedUpdate

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    // 스킬 쿨타임
    protected override void SkillEnableUpdate()
    {
        // Called each fixed step. A unit without a skill attribute never counts down or casts.
        if (_skillAttribute != null)
        {
            if (_skillAttribute._skillEnable.Equals(false))
            {
                // The cooldown counts in fixed-step seconds. For example, with _cool 5 and
                // fixedDeltaTime 0.02, the skill is enabled on the step where _flowTime first
                // exceeds 5, which is about 251 steps.
                _skillAttribute._flowTime += Time.fixedDeltaTime;
                if (_skillAttribute._flowTime > _skillAttribute._cool)
                    _skillAttribute._skillEnable = true;
            } else
            {
                // Non-player units cast on their own, but only from IDLE or ATTACK_IDLE, so a cast
                // never interrupts moving or attacking. Player units wait for the skill button
                // flag.
                if (_attribute._isPlayer.Equals(false))
                {
                    if (_state == UNIT_STATE.IDLE || _state == UNIT_STATE.ATTACK_IDLE)
                    {
        				_skillAttribute._flowTime = 0;
                        UseSkill();
                    }
                } else if (_skillButtonClick == true)
                {
                    // The flag is cleared before the cast so that one click gives exactly one
                    // cast.
                    _skillButtonClick = false;
                    UseSkill();
                }
            }
        }
    }

    #region 스킬 - UseSkillUpdate

    /// <summary>
    /// Runs each step while casting. When the skill clip finishes (normalizedTime at least 1 on the
    /// skill state), it restarts the cooldown and returns to attack-idle. Until then it feeds the
    /// accumulated time to SkillFiring, as long as this cast's hit has not fired yet.
    /// </summary>
    protected override void UseSkillUpdate()
    {
        // A kinematic body with zero velocity keeps the caster still for the whole cast.
        _rigidbody.isKinematic = true;
        _rigidbody.velocity = Vector3.zero;

        if (_anm != null)
        {
            _aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);

            if (_aniStateInfo.normalizedTime >= 1f && _aniStateInfo.shortNameHash == Constant.Constant.skillCode)
            {
                // Disabling the skill and zeroing _flowTime here makes the cooldown start from the
                // end of the animation, not its start.
                _skillAttribute._skillEnable = false;
                _skillAttribute._flowTime = 0;

                _anm.SetBool(Constant.Constant.skillCode, false);

                _state = UNIT_STATE.NONE;
               
                SetAttackIdle();
            }
            else if (_skillEvent.Equals(false))
            {
                // _skillEvent stays false until SkillFiring delivers the hit, so time accumulates
                // only before the hit.
                _attackEffectTime += Time.fixedDeltaTime;
                SkillFiring(_skillAttribute._damageType, _attackEffectTime);
            }
        }


    }

    // Skill 타격이펙만든 후 데미지 넣어주기
    public virtual void SkillStart()
    {
        // Status control takes precedence over damage. A status type other than NONE adds a
        // BuffController. Otherwise damage type 0 deals an immediate hit, and any other damage
        // type attaches a DotDamage component. A null list, such as from range types 6 to 9 or
        // range 0 with no target, does nothing.
        List<UnitBase> targetList = SetSkillTarget();

        if (targetList != null)
        {
            for (int i = 0; i < targetList.Count; i++)
            {
                // Entries can be null when a hit collider carries no UnitBase, because
                // GetComponent returns null in that case.
                if (targetList[i] != null)
                {
                    if (_skillAttribute._statusControlType != STATUS_CONTROL.NONE)
                    {
                        // Each application adds a new component, so repeated casts on the same
                        // unit give it one more controller each time.
                        targetList[i].gameObject.AddComponent<BuffController>().Init(targetList[i],
                            _skillAttribute._statusControlTime, _skillAttribute._statusControlType,
                            _skillAttribute._statusControlProperty);
                    }
                    else if (_skillAttribute._damageType == 0)
                    { // 일반공격
                        targetList[i].SetDamage(_skillAttribute._power, _skill1_EffectAttribute, transform.position,
                        Constant.ATTACK_DAMAGE_TYPE.NONE, _skillAttribute._stateOverType, _skillAttribute._stateOverProperty,
                        _skillAttribute._stateOverTime, false, false, DAMAGE_ENUM.P1);
                    }
                    else
                    {
                        // 도트 데미지
                        targetList[i].gameObject.AddComponent<DotDamage>().Init(targetList[i], _skillAttribute._destroyValue,
                            _skillAttribute._damageTerm, _skillAttribute._power, true);
                    }
                }
            }
        }
    }


    #region 스킬 대상 찾기 SetSkillTarget

    List<UnitBase> SetSkillTarget()
    {
        // The list stays null unless a branch below fills it.
        List<UnitBase> targetList = null;
		bool chekIsPlayer = false;

        // chekIsPlayer tells GetRoundTargetDamage which layer to query. FRIEND searches the
        // caster's own side and ENEMY searches the opposite side. The default case leaves it
        // false, which queries the Enemy layer.
        switch(_skillAttribute._targetType) {
		// SELF targets only the caster and skips the range search below.
		case SkillAttribute.TargetType.SELF :			// 자기 자신에게만 사거리
			targetList = new List<UnitBase>();
			targetList.Add(this);
			break;
		case SkillAttribute.TargetType.FRIEND :
			chekIsPlayer = _attribute._isPlayer;
			break;
		case SkillAttribute.TargetType.ENEMY :
			chekIsPlayer = !_attribute._isPlayer;
			break;
		default:
			Debug.Log("no targeType");
			break;
		}

		if(_skillAttribute._targetType != SkillAttribute.TargetType.SELF) 	{
		// Range types: 0 is the current attack target alone, 1 is a forward ray, 2 and 3 are
		// forward cones of 30° and 60°, 4 is a sphere around the caster, and 5 is a sphere
		// centered on another position. Types 6 to 9 leave the list null.
		switch (_skillAttribute._rangeType)
        {
            case 0: // 지속 시간 몬스터
                if (_attackTarget != null)
                {
                    if (targetList == null)
                        targetList = new List<UnitBase>();
                    targetList.Add(_attackTarget);
                }
                break;
            case 1:
                targetList = GetRoundTargetDamage(chekIsPlayer, _myTransform.position, _myTransform.forward, 0, _skillAttribute._range);
                break;
            case 2: // 부채꼴
                targetList = GetRoundTargetDamage(chekIsPlayer, _myTransform.position, _myTransform.forward, 30f, _skillAttribute._range);
                break;
            case 3: // 부채꼴
                targetList = GetRoundTargetDamage(chekIsPlayer, _myTransform.position, _myTransform.forward, 60f, _skillAttribute._range);
                break;
            case 4:
                targetList = GetRoundTargetDamage(chekIsPlayer, _myTransform.position, _myTransform.forward, 360, _skillAttribute._range);
                break;
            case 5:   // 가장 가까운 타겟 중심으로 범위 적용[적일 경우 아군 가장 가까운 곳, 아군일 경우 적군 가장 가까운 곳]
            	if(_attackTarget != null) {
            		if(_skillAttribute._targetType == SkillAttribute.TargetType.ENEMY) {
            			// The sphere centers on the attack target only if that target belongs to
            			// the side being hit. For example, an ENEMY skill whose _attackTarget is
            			// an ally centers on the troop's nearest enemy position instead.
            			if(_attackTarget._attribute._isPlayer != _attribute._isPlayer) {
            				targetList = GetRoundTargetDamage(chekIsPlayer, _attackTarget.transform.position, _myTransform.forward, 360, _skillAttribute._range);
            			} else {
							Vector3 enemyPosition = _troop.GetNearestEnemyPosition();
			                targetList = GetRoundTargetDamage(chekIsPlayer, enemyPosition, _myTransform.forward, 360, _skillAttribute._range);
            			}
            		} else if(_skillAttribute._targetType == SkillAttribute.TargetType.FRIEND) {
            			if(_attackTarget._attribute._isPlayer == _attribute._isPlayer) {
            				targetList = GetRoundTargetDamage(chekIsPlayer, _attackTarget.transform.position, _myTransform.forward, 360, _skillAttribute._range);
            			} else {
                            Vector3 playerPosition = _troop.GetNearestPlayerPosition(_myTransform.position);
			                targetList = GetRoundTargetDamage(chekIsPlayer, playerPosition, _myTransform.forward, 360, _skillAttribute._range);
            			}
            		}
            	} else {
            		// With no attack target, the side is taken directly from _attribute._isPlayer,
            		// and the center is kept in the position field for _skillTargetPos.
            		if(_skillAttribute._targetType == SkillAttribute.TargetType.ENEMY) {
                        position = _troop.GetNearestEnemyPosition(_myTransform.position).position;
			            targetList = GetRoundTargetDamage(!_attribute._isPlayer, position, _myTransform.forward, 360, _skillAttribute._range);
            		} else if(_skillAttribute._targetType == SkillAttribute.TargetType.FRIEND) {
                        position = _troop.GetNearestPlayerPosition(_myTransform.position);
			            targetList = GetRoundTargetDamage(_attribute._isPlayer, position, _myTransform.forward, 360, _skillAttribute._range);
            		}
            	}
            	break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;  
        }
		}

        if (_attackTarget != null)
        {
            _skillTargetPos = _attackTarget.transform.position;
        } else
        {
            _skillTargetPos = position;
        }
       
		return targetList;
    }

    /// <summary>
    /// 타겟 찾기 - 0도는 전방 직선 / 360도는 중심으로 / 나머지는 전방 기준
    /// isPlayer - true : PlayerLayer / false : EnemyLayer
    /// position - 원 시작 위치
    /// direction - 원을 펼칠 방향
    /// angle - 각도까지의 타격
    /// radius - 반지름
    /// </summary>
    public virtual List<UnitBase> GetRoundTargetDamage(bool isPlayer, Vector3 position, Vector3 direction, float angle, float radius)
    {
        List<UnitBase> targetList = new List<UnitBase>();

        // The angle chooses the shape. At 0.01 or below it casts a ray that collects every unit
        // along the line up to radius. At 359 or above it uses a full sphere. Anything in between
        // is a cone inside a sphere.
        if (angle <= 0.01f)
        {// 전방 몬스터 타격
            // 1 << layer index builds a mask that contains only that one layer.
            RaycastHit[] hit = Physics.RaycastAll(position, direction, radius, 
                (1 << (isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy"))));
           
            for (int i = 0; i < hit.Length; i++)
            {
                // Entries may be null for colliders without a UnitBase. SkillStart skips those.
                targetList.Add(hit[i].collider.GetComponent<UnitBase>());
            }
        } else if (angle >= 359f)
        {// 중심 몬스터 타격
            Collider[] hit = Physics.OverlapSphere(position, radius,
                    (1 << (isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy"))));

            for (int i = 0; i < hit.Length; i++)
            {
                targetList.Add(hit[i].GetComponent<UnitBase>());
            }
        }
        else
        {// 부채꼴 모양
            Collider[] hit = Physics.OverlapSphere(position, radius, (1 << (isPlayer ?
                LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy"))));

            for (int i = 0; i < hit.Length; i++)
            {
                Vector3 targetDir = hit[i].transform.position - position;
                // The cone accepts half the angle plus 5° of slack, measured in 3D including
                // height. For example, angle 30 accepts units within 20° of direction, and angle
                // 60 accepts units within 35°.
                if (Vector3.Angle(targetDir, direction) < (angle * 0.5f + 5f))
                {
                    targetList.Add(hit[i].GetComponent<UnitBase>());
                }
            }
        }

        return targetList;
    }

    #endregion

    #endregion
    #region 스킬 이펙트 SkillFiring

    void SkillFiring(int damageType, float time)
    {
        switch (damageType)
        {
            case 0:
                // The hit fires on the first step where the time exceeds the sum of four timing
                // fields while the skill clip is still playing. For example, ready 0.3 + speed 0.2
                // + start 0.1 + finish delay 0.4 fires just after 1.0 s.
                if (time > _skill1_EffectAttribute._readyFiringTime + _skill1_EffectAttribute._firingEffectSpeed + _skill1_EffectAttribute._firingEffectStart + _skill1_EffectAttribute._finishDelayStart 
                    && _aniStateInfo.shortNameHash == Constant.Constant.skillCode)
                {
                    SkillStart();

                    // Resetting the timer and setting _skillEvent stops UseSkillUpdate from
                    // calling back in until the next cast.
                    _attackEffectTime = 0f;
                    _skillEvent = true;

                    _effectManager.InObjAttackEffect(_skill1_EffectAttribute._finishEffectPrefab, _myTransform
                        , _skill1_EffectAttribute._finishEffectEnd, this, _skill1_EffectAttribute._finishAudioClip);
                }
                break;
            case 1:
                break;
            case 2:
                break;
        }
    }

    #endregion

    #endregion
    #endregion
}
