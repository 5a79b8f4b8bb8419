/*
 * Drives a temporary player skill object. InitSkill_2 must run first: it finds the child effect
 * objects, triggers the animation, looks up the managers, picks a random target, and schedules
 * EndAttack after the scaled duration. Until then, Update slides the object toward a ground-level
 * point 3 units behind the target on z, and picks a new target when the current one is gone or
 * inactive. Every 0.1 s it deals shadow damage and plays a randomly offset hit effect. EndAttack
 * shows the end effect and destroys the parent half a second later.
 */
using UnityEngine;
using System;

public class PlayerSkillManager : MonoBehaviour {

	// 플레이어 스킬2
	EffectManager _effectManager;
	UnitManager _unitManager;

	int _bulletCount;
	float _time;
	double _damage;
	
	Transform _myTransform;
	public UnitBase _target;
	
	GameObject _skillReady;
	GameObject _skillEnd;

	public void InitSkill_2(int bulletCount, float time, double damage) {

		_skillReady = gameObject.transform.FindChild("Hero1004_Skill2_ready").gameObject;
		_skillEnd = gameObject.transform.FindChild("Hero1004_Skill2_end").gameObject;

		_skillReady.SetActive(true);
		gameObject.GetComponent<Animator>().SetTrigger("skill2");
		_myTransform = gameObject.transform;
		_effectManager = GameObject.Find("GameCommonObject(Clone)").GetComponent<EffectManager>();
		_unitManager = GameObject.Find("GameCommonObject(Clone)").GetComponent<UnitManager>();

		_bulletCount = bulletCount;
		_time = time; 
		_damage = damage;

        _target = _unitManager.FindRandTarget(true);

		// The duration is multiplied by TIME_SCALE and the call is scheduled by method name.
		Invoke("EndAttack", _time * Constant.Constant.TIME_SCALE);
	}

	// 공중에 뜨는 이펙트
	void EndAttack() {

		_skillEnd.SetActive(true);

        if (_target != null)
        	_target.BeforeAttackSkill_2();

		Destroy(_myTransform.parent.gameObject, 0.5f);
	}

    float attackTime;
    float attackDelay = 0.1f;
    bool _isMoveSound = true;
    // 원거리 데미지 처리
	void Update() 	
	{
		if(_target != null) {
			if(_target.gameObject.activeSelf) {
				// Slerp with t = 10·deltaTime covers that fraction of the remaining gap each
				// frame, about 1/6 at 60 fps, so the movement eases in toward the target.
				_myTransform.position = Vector3.Slerp(_myTransform.transform.position,
				                       new Vector3(_target.transform.position.x, 0f, _target.transform.position.z - 3f),
				                       10f*Time.deltaTime);
				if(_target != null)
				{
				    // The move sound plays only on the first frame after a target is acquired, and
				    // only if the target is more than 1 unit away. The flag is cleared either way.
				    if ((1.0f < Vector3.Distance(_myTransform.position, _target.transform.position)) && _isMoveSound == true)
				    {
				        MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._moveSkill2);
				    }
				    _isMoveSound = false;
				}
			} else {
				_target = _unitManager.FindRandTarget(true);
				_isMoveSound = true;
			}
		} else {
			_target = _unitManager.FindRandTarget(true);
		}

		attackTime += Time.deltaTime;
		
		// attackTime resets even without a valid target, so skipped ticks are never stored up for
		// later.
		if(attackDelay < attackTime) {
			if(_target != null && _target.gameObject.activeSelf && _target._isBattleStart == true) {
                MonoSingleton<SoundManager>.Instance.PlaySystemSound(MonoSingleton<SoundManager>.Instance._soundList._attackSkill2);
				_effectManager.PlayEffect("Skill2_Hit_Effect", 
				                         new Vector3(_myTransform.position.x + UnityEngine.Random.Range(-1.5f, 1.5f),
                                             _myTransform.position.y + UnityEngine.Random.Range(1.0f, 3.5f), _myTransform.position.z + 2f), 0.2f);
                _target.SetShadowDamage(_damage, true, DAMAGE_ENUM.SHADOW);
			}
			attackTime = 0f;
		}
	}

	public void IncreaseDamage(double upgradeDamage) 	{

		// Replaces the damage value rather than adding to it.
		_damage = upgradeDamage;
	}
}
