/*
 * Tracks which units of one side are inside a trigger sphere that follows a parent transform, and
 * offers the nearest or a random one of them as a target. Init must run first, because it caches
 * the transform that Update moves, sizes the collider and picks the layer. Trigger entries on the
 * watched layer add units and may ask the owner to attack. Trigger exits, destroyed or inactive
 * units and OnDisable remove them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnitRangeBound : MonoBehaviour
{
    Transform _myTransform;
    public Transform _parentTransform;
    public UnitBase _unitBase;
    public List<UnitBase> _contactUnit = new List<UnitBase>();
    public bool _isPlayerCheck;
    public float radius;

    public void Init(Transform parentTransform, UnitBase unitBase, bool isPlayerCheck, float rangeSize)
    {
        _myTransform = transform;
        _parentTransform = parentTransform;
        _unitBase = unitBase;
        _isPlayerCheck = isPlayerCheck;
        GetComponent<SphereCollider>().radius = rangeSize;
        // The stored radius is half the collider radius; for example, rangeSize 6 gives a collider
        // radius of 6 and radius 3.
        radius = (rangeSize) / 2;
        gameObject.layer = (_isPlayerCheck) ? LayerMask.NameToLayer("PlayerCheck") : LayerMask.NameToLayer("EnemyCheck");
    }

    void OnTriggerEnter(Collider col)
    {
        // With _isPlayerCheck true, only Player-layer colliders are recorded; otherwise only
        // Enemy-layer ones are. Colliders on any other layer are ignored.
        if ((_isPlayerCheck && col.gameObject.layer == LayerMask.NameToLayer("Player")) ||
            (!_isPlayerCheck && col.gameObject.layer == LayerMask.NameToLayer("Enemy")))
        {
            UnitBase unit = col.GetComponent<UnitBase>();
            // The owner is never listed as its own contact. Add does not check whether the unit is
            // already listed.
            if (unit != _unitBase)
            {
                _contactUnit.Add(unit);
            }

            // An attack is requested only after the owner's battle has started and while it is not
            // already fighting. The coroutine calls SetUnitAttack on a later frame rather than
            // inside the physics callback.
            if(_unitBase != null && _unitBase._isBattleStart && !_unitBase.IsBattle())
            {
                StartCoroutine(AttackStartCoroutine());
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        RemoveUnit(col.GetComponent<UnitBase>());
    }

    IEnumerator AttackStartCoroutine()
    {
        yield return new WaitForSeconds(0.0f);

        if(_unitBase != null)
        {
            _unitBase.SetUnitAttack();
        }
    }

    void Update()
    {
        if(_parentTransform != null)
        {
            // Copying the parent position every frame keeps the range centred on the owning unit.
            _myTransform.position = _parentTransform.position;
        }

        if(_contactUnit.Count != 0)
        {
            for(int i=0; i < _contactUnit.Count; i++)
            {
                // Destroyed or deactivated units are dropped here so they stop being handed out as
                // targets.
                if(_contactUnit[i] == null || !_contactUnit[i].gameObject.activeSelf)
                {
                    RemoveUnit(_contactUnit[i]);
                }
            }
        }
    }

    public void RemoveUnit(UnitBase unitBase)
    {
        _contactUnit.Remove(unitBase);
    }

    void OnDestroy()
    {
    }

    public UnitBase GetNearestTarget(UnitBase unit)
    {
        if (_contactUnit.Count == 0)
            return null;

        if (_contactUnit.Count == 1)
            return _contactUnit[0];

        // The list itself is sorted in place by distance from unit, nearest first. For example,
        // units at 5 and 2 put the one at 2 at index 0. The new order remains for later calls.
        _contactUnit.Sort(delegate (UnitBase a, UnitBase b) {
            float unitDistA = Vector3.Distance(unit.transform.position, a.transform.position);
            float unitDistB = Vector3.Distance(unit.transform.position, b.transform.position);
            if (unitDistA == unitDistB) return 0;
            else if (unitDistA > unitDistB) return 1;
            else return -1;
        });

        return _contactUnit[0];
    }

	public UnitBase GetRandomTarget()
	{
		if(_contactUnit.Count > 1)
		{
			// The integer Random.Range excludes its upper bound, so any index from 0 to Count-1
			// can be picked.
			return _contactUnit[Random.Range(0, _contactUnit.Count)];
		}
		else if(_contactUnit.Count == 1)
		{
			return _contactUnit[0];
		}
		
		return null;
	}

    public void OnDisable()
    {
        // Disabling the range forgets every contact.
        _contactUnit.Clear();
    }
}
