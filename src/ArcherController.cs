/*
 * Drives an archer unit's behaviour in each state as overrides of UnitBase: following a path
 * toward enemies, pausing when it stops making progress, and playing one of two attack animations
 * that launch a projectile effect partway through. SetUnitAttack chooses or drops a target, caches
 * the aim points and enters ATTACK. AttackUpdate then fires at most once per entry, guarded by
 * _attackEvent, and hands control to SetAttackIdle or SetAttackMove when the clip ends. Repath
 * picks a destination and asks the Seeker for a path. The movement updates share _endPosition,
 * _lastPosition, _vectorPath and several timers that advance by the fixed time step.
 */
using UnityEngine;
using Constant;
using Pathfinding;

public class ArcherController : UnitBase
{
	/// <summary>
	/// Aim point on the target, set in SetUnitAttack from the target's _damagePosition, or one unit
	/// above its origin when that is missing, and passed to PlayEffect.
	/// </summary>
	private Vector3 _attackTargetPosition;

	public float 	dataTest;
	/// <summary>
	/// World position of the target's finish-effect anchor, looked up with the first attack's
	/// attribute for both attacks; only its y is passed to PlayEffect.
	/// </summary>
	private Vector3 hitPos;

    protected override void AttackUpdate()
    {
        if (_anm != null)
        {
            _aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);
            // A normalizedTime of 1 or more means the attack clip has played through once; the
            // hash test keeps transition or idle states from ending the attack.
            if (_aniStateInfo.normalizedTime >= 1f && (_aniStateInfo.shortNameHash == Constant.Constant.attack1Code || _aniStateInfo.shortNameHash == Constant.Constant.attack2Code))
            {
                    if (_attackTarget != null)	// 타겟이 존재하면 행동의 반복
                    {
						SetAttackIdle();
                    }
                    else	// 타겟이 없을 경우 이동 상태로 천이
                    {
						SetAttackMove();
                    }
            }
				else
				{
					if(_attackTarget!=null)
					{
						// Turns toward the target on every tick so the shot follows a target that
						// is still moving.
						_myTransform.forward = _attackTarget.transform.position - _myTransform.position;
                        // _attackEvent becomes true after the shot and is reset only in
                        // SetUnitAttack, so each attack entry fires at most once.
                        if (_attackEvent.Equals(false))
                        {
							// Accumulates the fixed step, so this timing assumes the method runs
							// once per physics tick.
							_attackEffectTime += Time.fixedDeltaTime;

							switch(_currentAttackAni)
							{
							case 0:
								 // Fires when the elapsed time passes _readyFiringTime plus
								 // _firingEffectStart, for example 0.3 + 0.2 = 0.5 s, and only
								 // while the animator is really in the first attack state.
								 if(_attackEffectTime > _nomal1_EffectAttribute._readyFiringTime+_nomal1_EffectAttribute._firingEffectStart && _aniStateInfo.shortNameHash == Constant.Constant.attack1Code)
		                        {
		                            _effectManager.PlayEffect(_nomal1_EffectAttribute._firingEffectPrefab,SearchEffectPos(_nomal1_EffectAttribute._firingEffectPosition).position, _attackTarget, _attackTargetPosition, _attribute, _nomal1_EffectAttribute,hitPos.y, Vector3.zero,this,_nomal1_EffectAttribute._firingAudioClip);
		                            _attackEffectTime = 0f;
		                            _attackEvent = true;
		                            _deltaTime = 0f;
		                        }
		                        break;
							case 1:
								 // Same timing rule as case 0, using the second attack's attribute
								 // and state hash.
								 if (_attackEffectTime > _nomal2_EffectAttribute._readyFiringTime + _nomal2_EffectAttribute._firingEffectStart && _aniStateInfo.shortNameHash == Constant.Constant.attack2Code)
		                        {
		                            _effectManager.PlayEffect(_nomal2_EffectAttribute._firingEffectPrefab, SearchEffectPos(_nomal2_EffectAttribute._firingEffectPosition).position, _attackTarget, _attackTargetPosition, _attribute, _nomal2_EffectAttribute, hitPos.y, Vector3.zero, this,_nomal2_EffectAttribute._firingAudioClip);
		                            _attackEffectTime = 0f;
		                            _attackEvent = true;
		                            _deltaTime = 0f;
		                        }
								break;
							}
                        }
						
					}
				}
        }
    }

    protected override void Repath(bool retarget)
    {
		// A new random target in range is picked on every repath, so the archer may switch targets
		// while moving.
		_attackTarget = _unitRangeBound.GetRandomTarget();
		try
		{
			if(_attackTarget != null)
			{
				_endPosition = _attackTarget.transform.position;
			}
			else
			{
				// 부대에서 가장 가까운 적을 찾아서 도달한다.
				Transform tf = _troop.GetNearestEnemyPosition(_myTransform.position);

				// With no nearest enemy it returns before any path request, leaving _endPosition
				// unchanged.
				if(tf==null)
					return;

				_moveTarget = tf.GetComponent<UnitBase>();
				_endPosition = tf.position;
			}
			
			// Only one path request is outstanding at a time; while _pathRequest is true, later
			// calls still update _endPosition but request no new path.
			if(_pathRequest.Equals(false))
			{
				_pathRequest = true;
				_startPosition = _myTransform.position;
				GetComponent<Seeker>().StartPath(_startPosition , _endPosition, OnFindCompleted);
			}
		}
		catch (System.Exception e)
		{
			// Failures are only logged, and the unit stays in its current state.
			Debug.LogWarning(e);
		}
    }

    protected override void MoveUpdate()
    {
		// The direction is not normalized, so ClampMagnitude slows the unit inside the last unit
		// of distance: at 0.5 units away the velocity is 0.5 × _moveSpeed.
		_moveDirection = _endPosition - _myTransform.position;

		_rigidbody.isKinematic = false;
		_rigidbody.velocity = Vector3.ClampMagnitude(_moveDirection,1f) * _attribute._moveSpeed;

        TurnMove(3f);

        if (_anm != null)
        {
            _aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);

            // Squared distance moved since the last tick is compared with _moveRange, so
            // _moveRange acts as a squared threshold for "barely moved".
            if ((_lastPosition - _myTransform.position).sqrMagnitude <= _moveRange)
            {
                if (_aniStateInfo.shortNameHash != Constant.Constant.idleCode)
                {
                    _anm.SetBool(Constant.Constant.moveCode, false);
                    _anm.SetBool(Constant.Constant.attack1Code, false);
                    _anm.SetBool(Constant.Constant.attack2Code, false);
                }
            }
            else if (_aniStateInfo.shortNameHash != Constant.Constant.moveCode)
            {
                _anm.SetBool(Constant.Constant.moveCode, true);
            }
        }

        // The repath interval shrinks as speed grows: speed 5 gives (15 − 5) / 5 = 2 s, speed 3
        // gives 4 s, and a speed of 15 or more repaths on every tick.
        if (_delayPathTime > (15f-_attribute._moveSpeed) / _attribute._moveSpeed)
        {
            _delayPathTime = 0f;
            Repath(true);
        }
        else
        {
            _delayPathTime += Time.fixedDeltaTime;
        }

        // Stored after the checks so the next tick measures movement across exactly one step.
        _lastPosition = _myTransform.position;

        // Arrival uses the same squared _moveRange as the stall check.
        if (_moveDirection.sqrMagnitude <= _moveRange)
        {
            _rigidbody.isKinematic = true;
            _rigidbody.velocity = Vector3.zero;

            SetUnitState(UnitBase.UNIT_STATE.IDLE);
        }
    }

    protected override void PathMoveUpdate()
    {
        // Nothing moves until the battle has started.
        if (_isBattleStart.Equals(false))
        {
            return;
        }

        // Any unit in contact switches to attacking before any movement this tick.
        if (_unitRangeBound._contactUnit.Count > 0)			// 전투 상태로 변경
        {
            SetUnitAttack();
            return;
        }

		_rigidbody.isKinematic = false;
        _moveDirection = _endPosition - _myTransform.position;
		_rigidbody.velocity = Vector3.ClampMagnitude(_moveDirection,1f) * _attribute._moveSpeed;

        TurnMove(3f);

        _aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);

		// Stall rule: moved less than the threshold after more than 1 s of moving, so the unit
		// goes to MOVE_WAIT. _moveTime is reset, so another second must pass before the next
		// stall.
		if ((_lastPosition - _myTransform.position).sqrMagnitude <= _moveRange && _moveTime > 1f)
		{
            if (_aniStateInfo.shortNameHash != Constant.Constant.idleCode)
            {
                _anm.SetBool(Constant.Constant.moveCode, false);
                _anm.SetBool(Constant.Constant.attack1Code, false);
                _anm.SetBool(Constant.Constant.attack2Code, false);
            }

			_moveTime = 0f;
            SetUnitState(UnitBase.UNIT_STATE.MOVE_WAIT);
			return;
		}

		// Progress this tick clears the wait timer, so MOVE_WAIT always starts counting from zero.
		_moveWaitTime = 0f;

		if (_aniStateInfo.shortNameHash != Constant.Constant.moveCode)
        {
            _anm.SetBool(Constant.Constant.moveCode, true);
        }
		
		_moveTime += Time.fixedDeltaTime;

        // Uses the fixed _repathTime interval, unlike the speed-based interval in MoveUpdate.
        if (_delayPathTime > _repathTime)
        {
            _delayPathTime = 0f;
            Repath(true);
        }
        else
        {
            _delayPathTime += Time.fixedDeltaTime;
        }

        _lastPosition = _myTransform.position;

        // Within √0.5 ≈ 0.71 units of the current waypoint.
        if (_moveDirection.sqrMagnitude <= 0.5f)		// 목적지에 도달
        {
			if(_vectorPath!=null)
			{
				// The head is dropped only while more than two points remain, so index 1 is the
				// next waypoint: a count of 4 becomes 3 and the unit heads to the old third point.
				if (_vectorPath.Count > 2)
				{
					_vectorPath.RemoveAt(0);
				}

                if (_vectorPath.Count > 1)
                {
                    _endPosition = _vectorPath[1];
					// Waypoint height is flattened to y = 0, so steering and the arrival test work
					// on the ground plane.
					_endPosition.y = 0f;
					_moveDirection = (_endPosition - _myTransform.position).normalized;
					_moveDirection.y = 0f;

					// Non-hero units repath when the next waypoint falls within 1.2 × radius of
					// the troop position: with a radius of 5, that is closer than 6 units.
					if(!_attribute._isHero && Vector3.Distance(_endPosition,_troop.GetTroopPosition()) < _attribute._radius*1.2f)
					{
						Repath(true);
					}
                }
                else
                {
                    // No further waypoint, so the unit stops and asks for a new path.
                    _rigidbody.isKinematic = true;
                    _rigidbody.velocity = Vector3.zero;
                    Repath(true);
                }
			}
        }
        else if (_vectorPath.Count < 2)					// 목적지가 2개 미만일 경우
        {
            Repath(true);
        }
    }

    protected override void AttackMoveUpdate()
    {
        // Decides within one tick: attack if anything is in contact, otherwise return to path
        // movement.
        if (_unitRangeBound._contactUnit.Count > 0)			// 전투 상태로 변경
        {
            SetUnitAttack();
			return;
        }
		else
		{
			SetUnitState(UnitBase.UNIT_STATE.PATH_MOVE);
		}
    }
	
	protected override void MoveWaitUpdate()
	{
		 // Rechecks for a target on every tick of the wait.
		 _attackTarget = _unitRangeBound.GetRandomTarget();

        if (_attackTarget != null)			// 전투 상태로 변경
        {
            SetUnitAttack();
        }
        else
        {
            _aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);
            if (_aniStateInfo.shortNameHash != Constant.Constant.idleCode)
            {
                _anm.SetBool(Constant.Constant.moveCode, false);
                _anm.SetBool(Constant.Constant.attack1Code, false);
                _anm.SetBool(Constant.Constant.attack2Code, false);
            }
            // The rigidbody is frozen so the waiting unit cannot be pushed by others.
            _rigidbody.velocity = Vector3.zero;
		    _rigidbody.isKinematic = true;
			_moveWaitTime += Time.fixedDeltaTime;
			// While no target appears, it retries pathing once per second of waiting.
			if(_moveWaitTime > 1f)
			{
				_moveWaitTime = 0f;
				Repath(true);
			}
        }
	}

    /// <summary>
    /// Same steps as PathMoveUpdate but without the contact-unit check, so it keeps moving even
    /// while enemies are in contact.
    /// </summary>
    protected virtual void rangeMoveUpdate()
    {
		if (_isBattleStart.Equals(false))
        {
            return;
        }

		_rigidbody.isKinematic = false;
        _moveDirection = _endPosition - _myTransform.position;
        _rigidbody.velocity = Vector3.ClampMagnitude(_moveDirection,1f) * _attribute._moveSpeed;

        TurnMove(3f);

        _aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);

		if ((_lastPosition - _myTransform.position).sqrMagnitude <= _moveRange && _moveTime > 1f)
		{
			if (_aniStateInfo.shortNameHash != Constant.Constant.idleCode)
            {
                _anm.SetBool(Constant.Constant.moveCode, false);
                _anm.SetBool(Constant.Constant.attack1Code, false);
                _anm.SetBool(Constant.Constant.attack2Code, false);
            }

			_moveTime = 0f;
            SetUnitState(UnitBase.UNIT_STATE.MOVE_WAIT);
			return;
		}

		_moveWaitTime = 0f;

		if (_aniStateInfo.shortNameHash != Constant.Constant.moveCode)
        {
            _anm.SetBool(Constant.Constant.moveCode, true);
        }
		
		_moveTime += Time.fixedDeltaTime;

        if (_delayPathTime > _repathTime)
        {
            _delayPathTime = 0f;
            Repath(true);
        }
        else
        {
            _delayPathTime += Time.fixedDeltaTime;
        }

        _lastPosition = _myTransform.position;

        if (_moveDirection.sqrMagnitude <= 0.5f)		// 목적지에 도달
        {
			if(_vectorPath!=null)
			{
				if (_vectorPath.Count > 2)
				{
					_vectorPath.RemoveAt(0);
				}

                if (_vectorPath.Count > 1)
                {
                    _endPosition = _vectorPath[1];
					_endPosition.y = 0f;
					_moveDirection = (_endPosition - _myTransform.position).normalized;
					_moveDirection.y = 0f;

					if(!_attribute._isHero && Vector3.Distance(_endPosition,_troop.GetTroopPosition()) < _attribute._radius*1.2f)
					{
						Repath(true);
					}
                }
                else
                {
                    _rigidbody.isKinematic = true;
                    _rigidbody.velocity = Vector3.zero;
                    Repath(true);
                }
			}
        }
        else if (_vectorPath.Count < 2)					// 목적지가 2개 미만일 경우
        {
            Repath(true);
        }
    }

	public override void SetUnitAttack()
	{
		// Clearing these lets AttackUpdate time and fire a fresh shot for this attack.
		_attackEvent = false;
		_attackEffectTime = 0f;
        _deltaTime = 0f;

        _rigidbody.velocity = Vector3.zero;
        _rigidbody.isKinematic = true;

        if (_attackTarget == null) // 최근접 적을 찾아 본다.
        {
            _attackTarget = _unitRangeBound.GetRandomTarget();
        }
        else
        {
            // A held target is kept only within _rangeBound + 3: with a range of 10 it is dropped
            // beyond 13 units.
            if (Vector3.Distance(_attackTarget.transform.position, _myTransform.position) > _attribute._rangeBound + 3f)
            {
				_attackTarget = null;
            }
        }

		// Without a usable target, control goes to SetAttackMove, which may come back here if
		// contact exists.
		if (_attackTarget == null)
        {
            SetAttackMove();
        }
        else
        {
			if(_attackTarget._damagePosition != null)
			{
				_attackTargetPosition = _attackTarget._damagePosition.position;
			}
			else
			{
				_attackTargetPosition = _attackTarget.transform.position+Vector3.up;
			}
			

			try
			{
                // If the target's anchor lookup throws, the warning is logged and the state is not
                // set to ATTACK.
                hitPos = _attackTarget.GetComponent<UnitBase>().SearchEffectPos(_nomal1_EffectAttribute._finishEffectPosition).position;
				_myTransform.forward = _attackTarget.transform.position - _myTransform.position;
				SetUnitState(UnitBase.UNIT_STATE.ATTACK);
			}
			catch( System.Exception e)
			{
				Debug.LogWarning(e);
			}
        }
	}

	protected override void SetAttackMove()
    {
		// With no enemies left, the unit keeps its current state.
		if( MonoSingleton<UnitManager>.Instance.EnemyCount == 0)
		{
			return;
		}
		
		_endPosition = _troop.GetNearestEnemyPosition(_myTransform.position).position;

		_rigidbody.isKinematic = false;

        // Contact sends the unit straight back to SetUnitAttack; otherwise it paths toward the
        // nearest enemy.
        if (_unitRangeBound._contactUnit.Count > 0)			// 전투 상태로 변경
        {
            SetUnitAttack();
        }
		else
		{
			SetUnitState(UnitBase.UNIT_STATE.PATH_MOVE);
		}
    }
}
