/*
 * Applies a timed stat change to a unit. Init adds value to one field chosen by the effect type
 * and schedules this component's removal after time seconds. OnDestroy then subtracts the same
 * stored value, so the stat returns to where it was. Several components can be on one unit at
 * once, and each adds and later removes only its own share.
 */
using UnityEngine;

public class BuffController : MonoBehaviour {
	private int _statusControlType;
	private float _value;
	private UnitBase _UnitBase;
	public void Init( UnitBase unitBase, float time, int statusControlType, float value ){
		// Destroy(this, time) removes only this component, not the GameObject, and OnDestroy runs
		// when that happens to undo the change.
		Destroy( this, time );
		
		_UnitBase = unitBase;
		
		_statusControlType = statusControlType;
		
		_value = value;
		
		// Effect types whose case only breaks leave the unit's stats unchanged, and OnDestroy
		// mirrors them, so there is nothing to reverse.
		switch( statusControlType ){
		case (int)SkillEffect.EFFECT_TYPE.BLASS_GONE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.ARMOR_GONE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.HOLY_GONE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.EVIL_GONE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.STONE_CAGE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.FREEZE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.SLOW:
			break;
		case (int)SkillEffect.EFFECT_TYPE.FAST:
			break;
		case (int)SkillEffect.EFFECT_TYPE.ATK_UP:
				// For example, an attack rate of 1.0 with value 0.2 becomes 1.2 until this
				// component is destroyed.
				_UnitBase._attribute._attackRate += _value;
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.ATTACK_RATE_MINUS:
				_UnitBase._attribute._attackTerm += _value;
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.DEFENCE_UP:
				_UnitBase._attribute._defenseRate += _value;
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.SELF_HEAL:
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.SKILL_TERM_MINUS:
			// Both skill-term cases add value as given, so whether the cooldown rises or falls
			// depends on the sign of value passed in.
			_UnitBase._skillAttribute._cool += _value;
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.SKILL_TERM_PLUS:
			_UnitBase._skillAttribute._cool += _value;	//중첩 가능
			break;
		}
		
	}
	void OnDestroy(){
		// Uses the type and value stored by Init to subtract exactly what was added. With stacked
		// buffs of 0.2 and 0.3 on a rate of 1.0, the rate becomes 1.5 and returns to 1.0 once both
		// have expired.
		switch( _statusControlType ){
		case (int)SkillEffect.EFFECT_TYPE.BLASS_GONE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.ARMOR_GONE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.HOLY_GONE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.EVIL_GONE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.STONE_CAGE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.FREEZE:
			break;
		case (int)SkillEffect.EFFECT_TYPE.SLOW:
			break;
		case (int)SkillEffect.EFFECT_TYPE.FAST:
			break;
		case (int)SkillEffect.EFFECT_TYPE.ATK_UP:
				_UnitBase._attribute._attackRate -= _value;
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.ATTACK_RATE_MINUS:
				_UnitBase._attribute._attackTerm -= _value;
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.DEFENCE_UP:
				_UnitBase._attribute._defenseRate -= _value;
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.SELF_HEAL:
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.SKILL_TERM_MINUS:
			_UnitBase._skillAttribute._cool -= _value;
			break;
		
		case (int)SkillEffect.EFFECT_TYPE.SKILL_TERM_PLUS:
			_UnitBase._skillAttribute._cool -= _value;
			break;
		}
	}
}
