/*
 * A ranged monster's AI, built on UnitBase state callbacks. SetUnitAttack keeps or drops a target
 * from the range bound, caches the aim point and hit height, and enters ATTACK. AttackUpdate faces
 * the target, launches one projectile effect per swing once the clip timing passes, and at the
 * clip's end goes to attack-idle or attack-move. Without a target, SetAttackMove heads for the
 * troop's nearest enemy position, and AttackMoveUpdate switches to path movement unless a unit is
 * in range. MoveUpdate drives the rigidbody toward _endPosition and repaths on an interval.
 * MoveWaitUpdate holds still and retries a path every second.
 */
using UnityEngine;
using System;

/// <summary>
/// 원거리 공격 몬스터 .Cs
/// </summary>
public class RangeEnemyController : UnitBase {

	/// <summary>
	/// Fixed when the attack starts, so the projectile aims where the target stood at the start of
	/// the swing.
	/// </summary>
	Vector3                 _attackTargetPosition;	// 공격 좌표

	public float dataTest;
    /// <summary>
    /// Only its y value is used, passed to PlayEffect as the hit height.
    /// </summary>
    Vector3 hitPos;
	//===================================================                                                                                                                                                                                                                                                    ===================================================
	//*********************************************** Update ************************************************
	//===================================================                                                                                                                                                                                                                                                    ===================================================
	
	#region Update
	
	#region FixedUpdate
	protected override void AttackUpdate() 	
	{
		if (_anm != null) {
			_aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);
			
			// The end of either attack clip ends the swing.
			if(_aniStateInfo.normalizedTime >= 1.0f
				&& (_aniStateInfo.shortNameHash.Equals(Constant.Constant.attack1Code) || _aniStateInfo.shortNameHash.Equals(Constant.Constant.attack2Code))) {    // attackIdle로 이동
				if(_attackTarget != null) {
                    SetAttackIdle();
				} else {
					SetAttackMove();
				}
			} else if(_attackTarget != null) {			// 타겟이 있을 경우 타겟 바라보기
				// Re-aims at the target on every step while the swing plays.
				_myTransform.forward = (_attackTarget.transform.position - _myTransform.position);
				
				if (_attackEvent.Equals(false))	{
					_attackEffectTime += Time.fixedDeltaTime;
					
					// _currentAttackAni chooses which effect attribute supplies the timing. The
					// matching clip must also still be playing. For example, ready 0.4 + start 0.1
					// fires on the first step past 0.5 s.
					switch(_currentAttackAni) {
					case 0 :
						if(_attackEffectTime > _nomal1_EffectAttribute._readyFiringTime + _nomal1_EffectAttribute._firingEffectStart 
							&& _aniStateInfo.shortNameHash == Constant.Constant.attack1Code) {

						        _effectManager.PlayEffect(_nomal1_EffectAttribute._firingEffectPrefab, SearchEffectPos(_nomal1_EffectAttribute._firingEffectPosition).position,
						            _attackTarget, _attackTargetPosition, _attribute, _nomal1_EffectAttribute, hitPos.y, Vector3.zero, this, _nomal1_EffectAttribute._firingAudioClip);
								_attackEffectTime = 0f;
								_attackEvent = true;
						}
						break;
                    case 1:
                        if (_attackEffectTime > _nomal2_EffectAttribute._readyFiringTime + _nomal2_EffectAttribute._firingEffectStart
                            && _aniStateInfo.shortNameHash == Constant.Constant.attack2Code)
                        {
		
                            _effectManager.PlayEffect(_nomal2_EffectAttribute._firingEffectPrefab, SearchEffectPos(_nomal2_EffectAttribute._firingEffectPosition).position,
                                _attackTarget, _attackTargetPosition, _attribute, _nomal2_EffectAttribute, hitPos.y, Vector3.zero, this, _nomal2_EffectAttribute._firingAudioClip);
                            _attackEffectTime = 0f;
                            _attackEvent = true;
                        }
					    break;
					}
				}
			}
		}
	}

	#region Attack

	public override void SetUnitAttack() 	
	{
        
		_attackEvent = false;
		_attackEffectTime = 0f;
		_deltaTime = 0f;
		
		_rigidbody.velocity = Vector3.zero;
		_rigidbody.isKinematic = true;
		
		// 타겟이 없으면
		if(_attackTarget == null) {
			// Stays null if nothing is inside the range bound.
			_attackTarget = _unitRangeBound.GetRandomTarget();
		} else if (Vector3.Distance(_attackTarget.transform.position, _myTransform.position) > _attribute._rangeBound + 3f) { // 타겟과의 거리가 사정거리 보다 3f 넘어볼 경우
			_attackTarget = null;
		}
		
		if(_attackTarget == null) { // 사정거리 안에 적이 없을 경우
            SetAttackMove();
		} else {

            if (_attackTarget._damagePosition != null)
            {
                _attackTargetPosition = _attackTarget._damagePosition.position;
            } else
            {
                _attackTargetPosition = _attackTarget.transform.position + Vector3.up;
            }

            // Both attack types take the finish position from the first attack's effect attribute.
            hitPos = _attackTarget.GetComponent<UnitBase>().SearchEffectPos(_nomal1_EffectAttribute._finishEffectPosition).position;

			_myTransform.forward = (_attackTarget.transform.position - _myTransform.position);
			
			SetUnitState(UNIT_STATE.ATTACK);
		}
	}
	
	protected override void SetAttackMove() 	
	{
		_endPosition = _troop.GetNearestEnemyPosition(_myTransform.position).position;

		_rigidbody.isKinematic = false;

		SetUnitState(UNIT_STATE.ATTACK_MOVE);
	}

	protected override void AttackMoveUpdate() 		
	{
		// Attacks right away if any unit is in range, and otherwise falls through to path
		// movement.
		if (_unitRangeBound._contactUnit.Count > 0) {
			SetUnitAttack();
			return;
		}
		
		SetUnitState(UNIT_STATE.PATH_MOVE);
	}

	#endregion

	#region Move

	protected override void MoveUpdate() 	
	{
		_moveDirection = _endPosition - _myTransform.position;

		_rigidbody.isKinematic = false;
		
		// ClampMagnitude caps the direction at length 1, so speed is _moveSpeed until within 1
		// unit and then scales down. For example, 0.5 units away at speed 4 gives a velocity of 2.
		_rigidbody.velocity = Vector3.ClampMagnitude(_moveDirection, 1f) * _attribute._moveSpeed;
		
		// 2. 방향 전환
		TurnMove(3f);
				
		// 3. 이동에 따른 애니메이션
		if (_anm != null) {
			_aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);
			
			// The squared distance moved since the last step is compared with _moveRange. Movement
			// that small counts as standing still for the animation.
			if((_lastPosition - _myTransform.position).sqrMagnitude <= _moveRange) {
				if (!_aniStateInfo.shortNameHash.Equals(Constant.Constant.idleCode)) {
					_anm.SetBool(Constant.Constant.moveCode, false);
					_anm.SetBool(Constant.Constant.attack1Code, false);
                    _anm.SetBool(Constant.Constant.attack2Code, false);
				}
			} else if (!_aniStateInfo.shortNameHash.Equals(Constant.Constant.moveCode)) {
				_anm.SetBool(Constant.Constant.moveCode, true);
			}
		}
		
		// delayPathTime 초 동안 이동했다면 Repath 실행
		if (_delayPathTime > (15f-_attribute._moveSpeed) / _attribute._moveSpeed) {
			_delayPathTime = 0f;
			Repath(true);
		} else {
			_delayPathTime += Time.fixedDeltaTime;
		}
		_lastPosition = _myTransform.position;

		// 이동 했으나, 이동 범위가 안에 들어가게 되었을 경우
		if(_moveDirection.sqrMagnitude <= _moveRange) {
			_rigidbody.isKinematic = true;
			_rigidbody.velocity = Vector3.zero;
            SetUnitState(UNIT_STATE.IDLE);
				
		}
	}

	#region Repath

	protected override void Repath (bool retarget) 	
	{
		// Prefers a random unit in range as the destination, and otherwise uses the troop's
		// nearest enemy position.
		_attackTarget = _unitRangeBound.GetRandomTarget();
        
        if (_attackTarget != null) {
            _endPosition = _attackTarget.transform.position;
        } else {
            _endPosition = _troop.GetNearestEnemyPosition(_myTransform.position).position;
        }
        
        // Only one path request runs at a time; OnFindCompleted clears _pathRequest.
        if (_pathRequest.Equals(false)) {
            _pathRequest = true;
			GetComponent<Seeker>().StartPath(_myTransform.position, _endPosition, OnFindCompleted);
		}
	}

	#endregion
	#endregion

	#region MoveWait

	protected override void MoveWaitUpdate() 	
	{
		// Leaves the wait state for an attack as soon as any unit is in range.
		_attackTarget = _unitRangeBound.GetRandomTarget();

		if (_attackTarget != null) {
			SetUnitAttack();
			return;
		}

		_aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);
			
		if (!_aniStateInfo.shortNameHash.Equals(Constant.Constant.idleCode)) {
			_anm.SetBool(Constant.Constant.moveCode, false);
			_anm.SetBool(Constant.Constant.attack1Code, false);
            _anm.SetBool(Constant.Constant.attack2Code, false);
		}

		_rigidbody.velocity = Vector3.zero;
		_rigidbody.isKinematic = true;

		_moveWaitTime += Time.fixedDeltaTime;
		
		// Retries at most about once per second, and only when no path request is pending.
		if (_moveWaitTime > 1f) {
			_moveWaitTime = 0f;
			
			if (!_pathRequest) {
				_endPosition = _troop.GetNearestEnemyPosition(_myTransform.position).position;
                Repath(true);
			}
			return; 
		}
		
	}

	#endregion

	#endregion
	#endregion
}
