/*
 * Tracks the units of one side that are inside a sphere trigger which follows a parent transform,
 * and puts its troop into battle. Init sets the radius and moves the object onto the PlayerCheck
 * or EnemyCheck layer. Trigger enter and exit keep _contactUnit in step with colliders on the
 * Player or Enemy layer, as chosen by _isPlayerCheck. Battle starts either when a unit enters
 * while _isBattleStart is true, or in SetBattleStart if units are already inside. GetNearestTarget
 * and GetRandomTarget choose from that list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RangeBound : MonoBehaviour {

	Transform _myTransform;
	
	public Transform _parentTransform;
	public bool _isBattleStart = false;	// Multi Player 경우 상대편이 준비가 됏을경우 true값으로 변경됨
	
	public TroopController _troopController;
	public bool _isPlayerCheck = false;
	
	public List<UnitBase> _contactUnit = new List<UnitBase>();
	
	public void Init(Transform parentTransform, TroopController troop, bool isPlayerCheck, float rangeSize){
		_myTransform = gameObject.transform;
		_parentTransform = parentTransform;
		_troopController = troop;
		_isPlayerCheck = isPlayerCheck;
		GetComponent<SphereCollider>().radius = rangeSize;
		
		_isBattleStart = false;
		
		// The trigger's own layer depends only on _isPlayerCheck.
		gameObject.layer = _isPlayerCheck ? LayerMask.NameToLayer("PlayerCheck") : LayerMask.NameToLayer("EnemyCheck");
	}
	
	public void SetBattleStart(){
		_isBattleStart = true;
		
		if(_contactUnit.Count > 0) {
			_troopController.SetTroopBattle();
		}
	}
	
	public void SetBattleStop(){
		_isBattleStart = false;
	}

	void OnTriggerEnter(Collider col) 
	{ 
		if((_isPlayerCheck && col.gameObject.layer == LayerMask.NameToLayer("Player")) 
		|| (!_isPlayerCheck && col.gameObject.layer == LayerMask.NameToLayer("Enemy"))) {
			UnitBase contactUnit = col.GetComponent<UnitBase>();
			
			_contactUnit.Add(contactUnit);
			
			// Entering units are recorded even before battle starts, so that SetBattleStart can
			// react to them later.
			if (_isBattleStart != false && _troopController._troopState != TroopController.TroopState.BATTLE) {
				_troopController.SetTroopBattle();
			}
		}
	}

	void OnTriggerExit(Collider col) 
	{ 
		if((_isPlayerCheck && col.gameObject.layer == LayerMask.NameToLayer("Player")) 
		|| (!_isPlayerCheck && col.gameObject.layer == LayerMask.NameToLayer("Enemy"))) {
			UnitBase exitUnit = col.GetComponent<UnitBase>();
			
			// List.Remove drops only the first matching entry.
			_contactUnit.Remove(exitUnit);
		}
	}

	// 본진에 가까워지면 파괴하지 않고 움직여야 한다.
	void Update() {
		if (_parentTransform != null) {
			//레벤다르 경우 자신의 위치를 계속 업데이트 해줘야 함
			_myTransform.position = _parentTransform.position;
		}
	}

	public void RemoveUnit(UnitBase unitBase)
	{
		_contactUnit.Remove(unitBase);
	}

	public UnitBase GetNearestTarget(UnitBase unit) 	
	{
		if (_contactUnit.Count.Equals(0)) {
			return null;
		} else if (_contactUnit.Count.Equals(1)) {
			return _contactUnit[0];
		}

		// Sorts the shared list in place by distance to unit, so the nearest is at index 0. Equal
		// distances compare as 0.
		_contactUnit.Sort(delegate(UnitBase a, UnitBase b) {
			float aDistance = Vector3.Distance(unit.transform.position, a.transform.position);
			float bDistance = Vector3.Distance(unit.transform.position, b.transform.position);
			if(aDistance == bDistance) {
				return 0;
			} else if(aDistance > bDistance) {
				return 1;
			} else {
				return -1;
			}
		});
		
		return _contactUnit[0];
	}
	
	/// <summary>
	/// 접촉되어 있는 유닛들 중 랜덤으로 한 유닛을 반환한다
	/// </summary>
	public UnitBase GetRandomTarget() {
		if (_contactUnit.Count > 1) {
			// The int overload of Random.Range excludes the upper bound, so any index from 0 to
			// Count−1 can be chosen.
			return _contactUnit[UnityEngine.Random.Range(0, _contactUnit.Count)];
		} else if (_contactUnit.Count == 1) {
			return _contactUnit[0];
		}

		return null;
	}
}
