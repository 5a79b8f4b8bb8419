/*
 * Holds enemy and player skill values loaded from game data tables. EnemyInfo.SetEnemyData pulls
 * one enemy row from the dataScr singleton, parses its numeric columns and appends the resulting
 * EnemyData to _listEnemyData. PlayerSkillTable only carries values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/* Csv로부터 받은 몬스터 정보 */
public class EnemyData
{
	public string _prefabName;
	public string _icon;
	public string _name;
	/// <summary>
	/// SetEnemyData fills only prefab, name, unit range, speed, attack range, cooldown, effect,
	/// class and size; _icon, _rate, _line_Range, _hp, _damage and others keep defaults.
	/// </summary>
	public float _rate;
	public float _line_Range;

	public float _unit_Range;
	public float _move_Speed;

	public float _attack_Range;
	public float _attack_CoolTime;
	public string _attack_Effect;
	public float _hp;
	public float _damage;

	public float _attackType;
	public float _damageRange;
	public float _isRange;
	public int _classint;
	public int _size;
}

/* Enemy Data */
public class EnemyInfo
{
	public List<EnemyData> _listEnemyData = new List<EnemyData>();
	/// <summary>
	/// Starts as an empty EnemyData; SetEnemyData never writes to it.
	/// </summary>
	public EnemyData _bossData = new EnemyData();

	/// <summary>
	/// Reads table row rowIdx + 1, so rowIdx 0 reads row 1; each column is a separate getGameData
	/// lookup.
	/// </summary>
	public void SetEnemyData(int rowIdx)
	{
		EnemyData _data = new EnemyData();
		_data._prefabName = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.PREFAB, rowIdx + 1);
		_data._name = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.NAME_K, rowIdx + 1);
		// When parsing fails, TryParse leaves the field at 0 and the code only logs an error, so
		// the record is still added.
		if (!float.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.COLLIDER_RANGE, rowIdx + 1), out _data._unit_Range))
		{
			Debug.LogError("enemy collider range not found");
		}
		if (!float.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.SPEED, rowIdx + 1), out _data._move_Speed))
		{
			Debug.LogError("enemy move speed not found");
		}
		if (!float.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.ATTACK_RANGE, rowIdx + 1), out _data._attack_Range))
		{
			Debug.LogError("enemy attack range not found");
		}
		if (!float.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.ATTACK_DELAY, rowIdx + 1), out _data._attack_CoolTime))
		{
			Debug.LogError("enemy attack delay not found");
		}
		// String columns are stored as returned, unchecked.
		_data._attack_Effect = MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.ATTACK_EFFECT, rowIdx + 1);
		if (!Int32.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.CLASS, rowIdx + 1), out _data._classint))
		{
			Debug.LogError("enemy class not found");
		}
		if (!int.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.SIZE, rowIdx + 1), out _data._size))
		{
			Debug.LogError("enemy size not found");
		}
		// Every call appends, so repeating a row yields duplicates.
		_listEnemyData.Add(_data);
	}
}

/* Player Skill Data */
public class PlayerSkillTable
{
	public double _skillValue;
	public float _holdTime;
	public float _coolTime;
	public double _lvUpValue;
	public double _lvUpCost;
	public double _costGrowth;
}
