/*
 * Every term seconds, damages or heals the target by a fixed amount, until the component is
 * destroyed after time seconds.
 */
using UnityEngine;

public class DotDamage : MonoBehaviour{
	private UnitBase _unit;
	private float _term;
	private double _damage;
	private float _flowTime;
	private bool _isDamageorHeal;
	public void Init( UnitBase target,float time, float term, double damage, bool isDamageorHeal ){
		_unit = target;
		_term = term;
		_damage = damage;
		_isDamageorHeal = isDamageorHeal;
		Destroy( this, time );
	}
	
	void Update(){
		if( _unit != null ){
			_flowTime += Time.deltaTime;
			
			if( _flowTime > _term ){
				// Reset to zero, so any time past term is dropped before the next tick.
				_flowTime = 0;
				if( _isDamageorHeal ){
					_unit.SetDamage( _damage, null, transform.position, Constant.ATTACK_DAMAGE_TYPE.SKILL, 0, 1, 2, false, false, DAMAGE_ENUM.P1, false );
				}
				else{
					_unit.SetHeal( _damage );
				}
			}
		}
	}
}
