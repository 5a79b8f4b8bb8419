/*
 * A sphere volume tied to a unit that detects units of the opposing side. Init sizes the collider,
 * using radius 5 for archers and gunners and the given radius otherwise, and records side and
 * index. SetPosition moves the sphere and runs an overlap query against the opposing layer.
 */
using UnityEngine;

public class CloseBound : MonoBehaviour {
	private UnitBase _hostBase;
	private float _radius;
	private bool _unitArrived;
	public Collider[] rangeOfEnemy;
	public bool _isPlayer{
		get;
		private set;
	}
	public int _index{
		get;
		private set;
	}
	public void Init( UnitBase unit, float colliderRadius, bool isPlayer, int index ){
		transform.localPosition = unit.transform.position;
		if( unit._attribute._class == Constant.UNIT_KIND.ARCHER || unit._attribute._class == Constant.UNIT_KIND.GUNNER ){
			GetComponent<SphereCollider>().radius = 5;
			_radius = 5;
		}
		else{
			GetComponent<SphereCollider>().radius = colliderRadius;
			_radius = colliderRadius;
		}

		_isPlayer = isPlayer;
		
		_index = index;
		
		_hostBase = unit;
	}
	
	public void SetPosition( Vector3 position ){
		// Reset on every call so the flag describes only the newest position.
		_unitArrived = false;
		Collider[]rangeOfUnit = null;
		transform.position = position;
		if( _isPlayer ){
			// Shifting 1 by the layer index builds a mask for that single layer. rangeOfEnemy is
			// only refreshed on the player side.
			rangeOfEnemy = Physics.OverlapSphere( position, _radius, 1 << LayerMask.NameToLayer("Enemy") );
			rangeOfUnit = Physics.OverlapSphere( position, _radius, 1 << LayerMask.NameToLayer("Enemy") );
		}
		else{
			rangeOfUnit = Physics.OverlapSphere( position, _radius, 1 << LayerMask.NameToLayer("Player") );
		}
		
		if( rangeOfUnit != null && rangeOfUnit.Length > 0 ){
			_unitArrived = true;
		}
	}
}
