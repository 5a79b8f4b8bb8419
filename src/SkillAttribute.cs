/// <summary>
/// Part : Controller
/// Description : SkillAttribute Script, keep skill data value
/// </summary>

using UnityEngine;
using System;

/// <summary>
/// [Serializable] lets Unity serialize these public fields, for example when a SkillAttribute is a
/// field of a component shown in the inspector.
/// </summary>
[Serializable]
public class SkillAttribute
{
    #region Skill Variable

    /// <summary>
    /// String fields start empty rather than null.
    /// </summary>
    public string _skiillID = string.Empty;
    public float _cool = 0;
    public float _flowTime = 0;
    public double _power = 0;
    public string _skillIcon = string.Empty;
    public float _useProbablity = 0;
    public int _maxSkillUse = 0;
    public string _skillEffect = string.Empty;
    public int _damageType = 0;
    public float _damageTerm = 0;
    public int _destroyType = 0;
    public int _destroyValue = 0;
    public int _stateOverType = 0;
    /// <summary>
    /// _damageIncrease and _stateOverProperty start at 1; every other numeric field starts at 0.
    /// </summary>
    public float _damageIncrease = 1;
    public float _stateOverProperty = 1;
    public int _stateOverTime = 0;
    public int _statusControlType = 0;
    public float _statusControlProperty = 0;
    public float _statusControlTime = 0;
    public int _rangeType = 0;
    public float _range = 0;
    public int _targetType = 0;
    /// <summary>
    /// _curUseCount starts at 0 and _skillEnable starts false, so a new instance begins unused and
    /// disabled.
    /// </summary>
    public int _curUseCount = 0;
    public bool _skillEnable = false;

    #endregion

    #region Skill Type

    /// <summary>
    /// _targetType values (int, used as case labels)
    /// </summary>
    public static class TargetType
    {
        /// <summary>
        /// Named int constants for comparing _targetType; being const, they can serve as switch
        /// case labels.
        /// </summary>
        public const int ENEMY = 0;
        public const int FRIEND = 1;
        public const int SELF = 2;
    }

    /// <summary>
    /// _rangeType values (int, used as case labels); 9 has no name
    /// </summary>
    public static class RangeType
    {
        /// <summary>
        /// Named int constants for comparing _rangeType, running from 0 to 8.
        /// </summary>
        public const int SINGLE_ATTACK_TARGET = 0;
        public const int ROUND_360 = 1;
        public const int SECTOR_60 = 2;
        public const int SECTOR_120 = 3;
        public const int CIRCLE = 4;
        public const int CIRCLE_AOE_TARGET = 5;
        public const int SECTOR_60_AOE_TARGET = 6;
        public const int SECTOR_120_AOE_TARGET = 7;
        public const int SECTOR_360_AOE_TARGET = 8;
    }

    #endregion
}
