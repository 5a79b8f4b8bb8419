/*
 * Runs a healer unit's skill from cooldown to effect. While the skill is disabled, a timer adds
 * fixed-step time until it passes the cooldown. After that, an AI unit casts at once, and a player
 * unit waits for the skill button, but only while the unit is idle or moving. During the cast,
 * UseSkillUpdate holds the body still and advances an effect timer until SkillFiring calls
 * SkillStart. SkillStart gathers targets through SetSkillTarget and applies a buff, a heal or
 * damage over time. When the skill animation completes, the cooldown resets and the unit returns
 * to attack-idle.
 */
using Constant;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealerHero : HealerController
{
	/// <summary>
	/// Point the firing effect is played at and the unit turns toward. SetSkillTarget sets it from
	/// the attack target, or from position when there is none.
	/// </summary>
	Vector3 _skillTargetPos;
	/// <summary>
	/// Fallback centre picked in the CIRCLE_AOE_TARGET case; other range types leave the previous
	/// value in place.
	/// </summary>
	Vector3 position;
	public HealerHero() : base() { } // 부모 생성자

	protected override void FixedUpdate()
	{
		base.FixedUpdate();
	}

	protected override void SkillEnableUpdate()
	{
		if (_skillAttribute != null)
		{
			if (!_skillAttribute._skillEnable)
			{
				// Cooldown counts in fixed steps: with _cool 5 and fixedDeltaTime 0.02, the skill
				// enables after about 250 steps, once the sum is strictly greater than 5.
				_skillAttribute._flowTime += Time.fixedDeltaTime;
				if (_skillAttribute._flowTime > _skillAttribute._cool)
				{
					_skillAttribute._skillEnable = true;
				}
			}
			else if (_state == UNIT_STATE.IDLE || _state == UNIT_STATE.ATTACK_IDLE || _state == UNIT_STATE.ATTACK_MOVE || _state == UNIT_STATE.MOVE || _state == UNIT_STATE.PATH_MOVE)
			{
				_skillAttribute._flowTime = 0;
				// 인공지능 조건
				if (!_attribute._isPlayer)
				{
					UseSkill();
				}
				// 인간 조건
				else if (_skillButtonClick)
				{
					// Clearing the click first means one press gives at most one cast.
					_skillButtonClick = false;
					UseSkill();
				}
			}
		}
	}

	protected override void UseSkillUpdate()
	{
		// Kinematic with zero velocity keeps physics from moving the unit during the cast.
		_rigidbody.isKinematic = true;
		_rigidbody.velocity = Vector3.zero;

		if (_anm != null)
		{
			_aniStateInfo = _anm.GetCurrentAnimatorStateInfo(0);
			// Both checks are needed: normalizedTime can reach 1 on a different clip, so the cast
			// only ends once the skill state itself has finished.
			if (_aniStateInfo.normalizedTime >= 1 && _aniStateInfo.shortNameHash == Constant.Constant.skillCode)
			{
				_skillAttribute._skillEnable = false;
				_skillAttribute._flowTime = 0;
				_anm.SetBool(Constant.Constant.skillCode, false);

				_state = UNIT_STATE.NONE;
				SetAttackIdle();
			}
			else
			{
				if (!_skillEvent)
				{
					// This timer only runs until firing sets _skillEvent, so the effect fires once
					// per cast.
					_attackEffectTime += Time.fixedDeltaTime;
					SkillFiring(_skillAttribute._damageType, _attackEffectTime);
				}
			}
		}
	}

	/// <summary>
	/// 스킬 시작 - 타격 사정 거리 안에 들어온 대상들에게 스킬에 맞는 효과(버프,디버프,데미지 등) 발동
	/// </summary>
	public virtual void SkillStart()
	{
		// The list may be null, for example for the sector AOE range types, or for single-target
		// range with no attack target; then nothing is applied.
		List<UnitBase> targetList = SetSkillTarget();

		if (targetList != null)
		{
			for (int i = 0; i < targetList.Count; i++)
			{
				// Entries can be null when a hit collider carries no UnitBase.
				if (targetList[i] != null)
				{
					// 상태 조작 스킬일 경우
					if (_skillAttribute._statusControlType != STATUS_CONTROL.NONE)
					{
						// Status control wins over the damage type; each cast adds a fresh
						// BuffController component.
						targetList[i].gameObject.AddComponent<BuffController>().Init(targetList[i], _skillAttribute._statusControlTime, _skillAttribute._statusControlType, _skillAttribute._statusControlProperty);
					}
					// 데미지/힐 스킬일 경우
					else
					{
						// 즉시 피해일 경우
						if (_skillAttribute._damageType == 1 || _skillAttribute._damageType == 0)
						{
							// Damage types 0 and 1 heal at once by attack power; any other type
							// attaches a DotDamage component.
							targetList[i].SetHeal(_attribute.GetAttackPower(), _skill1_EffectAttribute);
						}
						else
						{
							targetList[i].gameObject.AddComponent<DotDamage>().Init(targetList[i], _skillAttribute._destroyValue, _skillAttribute._damageTerm, _skillAttribute._power, false);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 스킬 타겟 설정
	/// </summary>
	private List<UnitBase> SetSkillTarget()
	{
		// Stays null for range types that fill nothing.
		List<UnitBase> targetList = null;
		bool isPlayer = false;

		switch (_skillAttribute._targetType)
		{
			case SkillAttribute.TargetType.SELF:
				targetList = new List<UnitBase>();
				targetList.Add(this);
				break;

			case SkillAttribute.TargetType.FRIEND:
				// FRIEND searches the caster's own side and ENEMY the opposite side; isPlayer
				// chooses the physics layer later.
				isPlayer = _attribute._isPlayer;
				break;

			case SkillAttribute.TargetType.ENEMY:
				isPlayer = !_attribute._isPlayer;
				break;

			default:
				Debug.Log("no targeType");
				break;

		}
		// SELF skips range selection, so its list holds only this unit.
		if (_skillAttribute._targetType != SkillAttribute.TargetType.SELF)
		{
			switch (_skillAttribute._rangeType)
			{
				case SkillAttribute.RangeType.SINGLE_ATTACK_TARGET:
					if (_attackTarget != null)
					{
						targetList = new List<UnitBase>();
						targetList.Add(_attackTarget);
					}
					break;

				case SkillAttribute.RangeType.ROUND_360:
					// An angle of 0 makes GetRoundTargetDamage cast a ray along forward instead of
					// a sphere.
					targetList = GetRoundTargetDamage(isPlayer, _myTransform.position, _myTransform.forward, 0, _skillAttribute._range);
					break;

				case SkillAttribute.RangeType.SECTOR_60:
					// Passing 30 keeps colliders within 30*0.5+5 = 20 degrees of forward.
					targetList = GetRoundTargetDamage(isPlayer, _myTransform.position, _myTransform.forward, 30, _skillAttribute._range);
					break;

				case SkillAttribute.RangeType.SECTOR_120:
					targetList = GetRoundTargetDamage(isPlayer, _myTransform.position, _myTransform.forward, 60, _skillAttribute._range);
					break;

				case SkillAttribute.RangeType.CIRCLE:
					targetList = GetRoundTargetDamage(isPlayer, _myTransform.position, _myTransform.forward, 360, _skillAttribute._range);
					break;

				case SkillAttribute.RangeType.CIRCLE_AOE_TARGET:
					if (_attackTarget != null)
					{
						if (_skillAttribute._targetType == SkillAttribute.TargetType.ENEMY)
						{
							// If the current attack target is an enemy, the circle centres on it;
							// otherwise it centres on the troop's nearest enemy.
							if (_attackTarget._attribute._isPlayer != _attribute._isPlayer)
							{
								targetList = GetRoundTargetDamage(isPlayer, _attackTarget.transform.position, _myTransform.forward, 360, _skillAttribute._range);
							}
							else
							{
								Vector3 pos = _troop.GetNearestEnemyPosition();
								position = pos;
								targetList = GetRoundTargetDamage(isPlayer, pos, _myTransform.forward, 360, _skillAttribute._range);
							}
						}
						else if (_skillAttribute._targetType == SkillAttribute.TargetType.FRIEND)
						{
							if (_attackTarget._attribute._isPlayer == _attribute._isPlayer)
							{
								targetList = GetRoundTargetDamage(isPlayer, _attackTarget.transform.position, _myTransform.forward, 360, _skillAttribute._range);
							}
							else
							{
								Vector3 pos = _troop.GetNearestPlayerPosition(_myTransform.position);
								position = pos;
								targetList = GetRoundTargetDamage(isPlayer, pos, _myTransform.forward, 360, _skillAttribute._range);
							}
						}

					}
					else
					{
						if (_skillAttribute._targetType == SkillAttribute.TargetType.ENEMY)
						{
							// With no attack target, the circle centres on the nearest unit of the
							// chosen side.
							position = _troop.GetNearestEnemyPosition(_myTransform.position).position;
							targetList = GetRoundTargetDamage(!_attribute._isPlayer, position, _myTransform.forward, 360, _skillAttribute._range);
						}
						else if (_skillAttribute._targetType == SkillAttribute.TargetType.FRIEND)
						{
							position = _troop.GetNearestPlayerPosition(_myTransform.position);
							targetList = GetRoundTargetDamage(_attribute._isPlayer, position, _myTransform.forward, 360, _skillAttribute._range);
						}
					}
					break;

				// These range types leave targetList null.
				case SkillAttribute.RangeType.SECTOR_60_AOE_TARGET:
					break;

				case SkillAttribute.RangeType.SECTOR_120_AOE_TARGET:
					break;

				case SkillAttribute.RangeType.SECTOR_360_AOE_TARGET:
					break;

				default:
					break;
			}
		}
		// The aim point prefers the live attack target over the stored fallback position.
		if (_attackTarget != null)
		{
			_skillTargetPos = _attackTarget.transform.position;
		}
		else
		{
			_skillTargetPos = position;
		}

		return targetList;
	}

	public virtual List<UnitBase> GetRoundTargetDamage(bool isPlayer, Vector3 position, Vector3 direction, float angle, float radius)
	{
		List<UnitBase> list = new List<UnitBase>();

		// A near-zero angle is treated as a line: every collider the ray crosses within radius is
		// kept.
		if (angle <= 0.01f)
		{
			// The mask picks the "Player" layer when isPlayer is true, else "Enemy".
			RaycastHit[] hits = Physics.RaycastAll(position, direction, radius, 1 << (isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy")));
			for (int i = 0; i < hits.Length; i++)
			{
				list.Add(hits[i].collider.GetComponent<UnitBase>());
			}
		}
		else if (angle >= 359f)
		{
			// Angles of 359 or more take everything inside the sphere.
			Collider[] cols = Physics.OverlapSphere(position, radius, 1 << (isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy")));
			for (int i = 0; i < cols.Length; i++)
			{
				list.Add(cols[i].GetComponent<UnitBase>());
			}
		}
		else
		{
			Vector3 targetDir;
			Collider[] cols = Physics.OverlapSphere(position, radius, 1 << (isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy")));
			for (int i = 0; i < cols.Length; i++)
			{
				targetDir = cols[i].transform.position - position;
				// The cone test adds a 5-degree margin: angle 120 keeps colliders within 65
				// degrees of direction.
				if (Vector3.Angle(targetDir, direction) < angle * 0.5f + 5)
				{
					list.Add(cols[i].GetComponent<UnitBase>());
				}
			}
		}

		return list;
	}

	/// <summary>
	/// Type 0 waits for ready time plus effect speed plus finish delay, then faces the target and
	/// plays a travelling effect. Type 1 waits for ready time plus finish delay and plays a
	/// duration effect. Type 2 and other values never fire.
	/// </summary>
	private void SkillFiring(int damageType, float time)
	{
		switch (damageType)
		{
			case 0:
				if (time > _skill1_EffectAttribute._readyFiringTime + _skill1_EffectAttribute._firingEffectSpeed + _skill1_EffectAttribute._finishDelayStart && _aniStateInfo.shortNameHash == Constant.Constant.skillCode)
				{
					SkillStart();
					_attackEffectTime = 0;
					_skillEvent = true;
					// The facing vector includes any height difference, so the unit can tilt
					// toward a target above or below it.
					_myTransform.forward = _skillTargetPos - _myTransform.position;
					_effectManager.PlayEffect(_skill1_EffectAttribute._firingEffectPrefab, _skillTargetPos, _skill1_EffectAttribute._firingEffectSpeed, this, _skill1_EffectAttribute._firingAudioClip);
				}
				break;

			case 1:
				if (time > _skill1_EffectAttribute._readyFiringTime + _skill1_EffectAttribute._finishDelayStart && _aniStateInfo.shortNameHash == Constant.Constant.skillCode)
				{
					SkillStart();
					_attackEffectTime = 0;
					_skillEvent = true;
					_effectManager.DurationEffect(_skill1_EffectAttribute._firingEffectPrefab, _skillTargetPos, _skill1_EffectAttribute._firingEffectSpeed, this, _skill1_EffectAttribute._firingAudioClip);
				}
				break;

			case 2:
				break;

			default:
				break;
		}
	}
}
