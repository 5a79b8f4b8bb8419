/*
 * Shared game enums for damage, state, unit kind and side, plus a parameterless scene-load
 * completion callback.
 */
namespace Constant
{
	public enum ATTACK_DAMAGE_TYPE
	{
		NORMAL = 0,
		SKILL = 1,
		ONCE = 2,
		/// <summary>
		/// NONE is the last value, after the real attack types.
		/// </summary>
		NONE = 3,
	}

	public enum DAMAGE_TYPE
	{
		NORMAL = 0,
		DOWN = 1,
		KNOCKBACK = 2,
		GROGGY = 3,
	}

	public enum GAME_STATE
	{
		GAME_START = 0,
		MENU_STATE = 1,
		BATTLE_STATE = 2,
		BATTLE_RESULT_STATE = 3,
	}

	public delegate void SceneLoadCompleteFunction();

	public enum UNIT_KIND
	{
		CLOSE_PHYSICS = 0,
		HEALER = 1,
		ARCHER = 2,
		KNIGHT = 3,
		GUNNER = 4,
		PIKEMAN = 5,
		WARRIOR = 6,
		RANGE_PHYSICS = 7,
		MAGIC_ATTACK = 8,
		MAGIC_BUFF = 9,
		MAGIC_DEBUFF = 10,
		NONE = 11,
	}

	public enum UNIT_SIDE
	{
		PLAYER = 0,
		ENEMY = 1,
		/// <summary>
		/// MAX equals the count of the sides before it (2), so it is not a side itself.
		/// </summary>
		MAX = 2,
	}
}
