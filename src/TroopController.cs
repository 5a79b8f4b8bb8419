/*
 * Groups the units of one troop and passes commands on to them: most methods loop over _unit, skip
 * null slots and inactive game objects, and forward the call to each UnitBase. Index 0 is handled
 * apart, as the unit with a zero move offset and the one that casts UseSkill. Update runs the
 * delegate in _updateFunction only after _unitManager reports that battle has started, and
 * SetTroopKind installs NormalUpdate. Lookups of enemies, allies and other troops go through
 * _unitManager, and UnitDie reports a wiped-out troop back to it with TroopAnnihilation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitBaseDelegate = UnitBase.OnMoveCompleteDelegate;

public class TroopController
{
    protected delegate void UpdateFunction();

    /// <summary>
    /// IDLE at construction, then changed only by SetTroopBattle, SetTroopVictory and
    /// SetTroopDefeat.
    /// </summary>
    public TroopState _troopState { get; private set; }
    /// <summary>
    /// Per-frame behaviour; when it is null Update does nothing, and HealerUpdate clears it so it
    /// runs only once.
    /// </summary>
    private UpdateFunction _updateFunction;

    public Constant.UNIT_KIND _troopKind;

    /// <summary>
    /// Slots may be null or hold inactive objects, and the loops treat both as absent.
    /// </summary>
    public UnitBase[] _unit;

    public bool _isPlayer;
    /// <summary>
    /// Set by every UnitDie call and never cleared here.
    /// </summary>
    public bool _isUnitDeath { get; set; }

    public int _troopIndex;
    public float _gab;
    public int _column;

    public Vector3 _forward;
    public UnitManager _unitManager;
    public TroopController _targetTroop;

    public Vector3 _moveTargetPosition;
    private List<Vector3> _vectorPath = null;
    private Pathfinding.Path _path;

    float _deltaTime = 0;
    /// <summary>
    /// Seconds between the periodic searches in the update functions.
    /// </summary>
    float _researchTime = 3f;


    /// <summary>
    /// Scratch buffer shared by GetNearestUnitInTroop and GetDamagedRandomUnit; each clears it
    /// first, so its contents last only until the next of those calls.
    /// </summary>
    public List<UnitBase> _tempUnitList = new List<UnitBase>();
    /// <summary>
    /// 2021 초반에 특정 Count에 대해 하드코딩돼있던 문제를 해결하여 외부에서 호출되는 특정 Count를 Parameter로 받습니다.
    /// </summary>
    public TroopController(int soldierCount)
    {
        // One slot more than soldierCount, so 8 gives slots 0 to 8.
        _unit = new UnitBase[soldierCount + 1];
        _troopState = TroopState.IDLE;
    }

    public void SetTroopKind(Constant.UNIT_KIND troopKind)
    {
        _troopKind = troopKind;
        // Every troop kind gets NormalUpdate here.
        _updateFunction = NormalUpdate;
    }

    public int GetUnitCount()
    {
        int count = 0;
        // Only non-null active units count, so deactivated units drop out.
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    count += 1;
                }
            }
        }

        return count;
    }


    public void SetTroopBattle()
    {
        _troopState = TroopState.BATTLE;

        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    // Units in hit state keep what they are doing, though the troop is still
                    // marked BATTLE.
                    if (!(_unit[i].GetComponent<UnitBase>()._isHitState))
                    {
                        _unit[i].SetUnitAttack();
                    }
                }
            }
        }
    }

    public void SetHealTarget()
    {
        // Each active unit gets its own random damaged unit from _targetTroop, which is null when
        // everyone there is at full health; with no target troop the old targets stay. The troop
        // then enters battle either way.
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    if (_targetTroop != null)
                    { 
                        _unit[i]._attackTarget = _targetTroop.GetDamagedRandomUnit();
                    }
                }
            }
        }

        SetTroopBattle();
    }

    public void SetTroopVictory()
    {
        _troopState = TroopState.VICTORY;

        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    _unit[i].SetVictory();
                }
            }
        }
    }

    public void SetTroopDefeat()
    {
        _troopState = TroopState.DEFEAT;

        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    _unit[i].SetDefeat();
                }
            }
        }
    }

    public void RemoveTargetFromUnit(UnitBase target)
    {
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    if (_unit[i]._unitRangeBound != null)
                    {
                        // Units without a range bound are skipped.
                        _unit[i]._unitRangeBound.RemoveUnit(target);
                    }
                }
            }
        }
    }

    public void SetTargetTroop(TroopController troop)
    {
        _targetTroop = troop;
    }

    public void Update()
    {
        // Nothing runs before the manager's battle flag is set, so the timers do not advance
        // before battle.
        if (_unitManager._isBattleStart)
        {
            if (_updateFunction != null)
            {
                _updateFunction();
            }
        }
    }

    private void HealerUpdate()
    {
        _deltaTime += Time.deltaTime;

        // After _researchTime seconds it picks the lowest-HP troop for this troop's side and
        // index, hands out heal targets, and clears _updateFunction so the search runs once.
        if (_deltaTime >= _researchTime)
        {
            _deltaTime = 0f;

            FindHealthLowTroop(_isPlayer, _troopIndex);
            SetHealTarget();

            _updateFunction = null;
        }
    }

    private void NormalUpdate()
    {
        _deltaTime += Time.deltaTime;

        // Only restarts the timer every _researchTime seconds.
        if (_deltaTime >= _researchTime)
        {
            _deltaTime = 0f;
        }
    }

    public void SetTroopMove(Vector3 targetPosition)
    {
        UnitMove(targetPosition);
    }

    public void OnNormalMoveComplete()
    {
        // Each unit calls this when its move completes; the troop is re-sent only once every
        // active unit is IDLE, toward the enemy nearest its first active unit, and the same
        // callback chains the next move.
        if (CheckUnitState(UnitBase.UNIT_STATE.IDLE))
        {
            UnitMove(GetNearestEnemyPosition(GetTroopPosition()).position);
        }
    }

    //유닛의 이동처리 전투 시작시.
    void UnitMove(Vector3 position)
    {
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    // All units get the same destination and callback.
                    _unit[i].SetUnitMove(position, OnNormalMoveComplete);
                }
            }
        }
    }

    //필보 조우시 발동.
    public void SetUnitGabInit()
    {
        //대장을 제외한 유닛들의 위치 조정.
        _unit[0].SetMoveGab(Vector3.zero);
        for (int i = 1; i < _unit.Length; i++)
        {
            // Each other unit's offset is the vector from itself to unit 0: leader at (0,0,0) and
            // a unit at (2,0,-1) give (-2,0,1).
            _unit[i].SetMoveGab(_unit[0].transform.position - _unit[i].transform.position);
        }
    }

    public void UseUserBuffSkill(float time)
    {
        for(int i = 0; i < _unit.Length; i++)
        {
            if( _unit[i] != null)
            {
                if( _unit[i].gameObject.activeSelf)
                { 
                    _unit[i].SetPartnerDamageBuff(time);
                }
            }
        }
    }

    public void BattleStart(bool isPlayer)
    {
        // With no enemy found, the battle is ended at once through the manager and no unit is
        // started.
        if(_unitManager.FindNearestUnitFromPosition(!_isPlayer, GetTroopPosition()) == null)
        {
            _unitManager.BattleEndVoid(_isPlayer);
            return;
        }

        // The meeting point is halfway between the troop position and the nearest enemy: (0,0,0)
        // and (10,0,4) give (5,0,2).
        Vector3 position = (GetTroopPosition() + _unitManager.FindNearestUnitFromPosition(!_isPlayer, GetTroopPosition()).position) * 0.5f;

        //유닛 BattleStart 호출.
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    _unit[i].BattleStart(position);
                }
            }
        }
    }

    public void UnLockPlayerTapAttack()
    {
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    _unit[i].DelayAttack();
                }
            }
        }
    }

    public void BattleEnd(bool relocate, bool compulsionBattleStop)
    {
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    // BattleEnd and UserBattleEnd both only call BattleStop on active units.
                    _unit[i].BattleStop();
                }
            }
        }
    }

    public void UserBattleEnd()
    {
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    _unit[i].BattleStop();
                }
            }
        }
    }


    public void StageDefeat()
    {
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    _unit[i].BattleDefeat();
                }
            }
        }
    }

    /// <summary>
    /// 돌아오는 루트 설정.
    /// </summary>
    public void SetLastPosition(Vector3 position)
    {
        // Unlike the other loops, inactive units also get the return position.
        for (int j = 0; j < _unit.Length; j++)
        {
            if (_unit[j] != null)
            {
                _unit[j].SetLastPosition(position);
            }
        }
    }

    bool CheckUnitState(UnitBase.UNIT_STATE checkUnitState)
    {
        // Returns true when every active unit is in the given state, and also when no unit is
        // active.
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    if (_unit[i]._state != checkUnitState)
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

    public void SetTroopForward(Vector3 forward)
    {
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    _unit[i].transform.forward = forward;
                }
            }
        }
    }

    public Vector3 GetNearestEnemyPosition()
    {
        // Measured from GetTroopPosition, not from a given point.
        return _unitManager.FindNearestUnitFromPosition(!_isPlayer, GetTroopPosition()).position;
    }

    public Transform GetNearestEnemyPosition(Vector3 position)
    {
        return _unitManager.FindNearestUnitFromPosition(!_isPlayer, position);
    }

    public UnitBase GetNearestEnemyTarget()
    {
        // Passes this troop's own side flag unchanged to FindRandTarget, while the position
        // lookups above pass !_isPlayer.
        return _unitManager.FindRandTarget(_isPlayer);
    }

    public Vector3 GetNearestPlayerPosition(Vector3 position)
    {
        // Same nearest search as the enemy overloads but with this troop's own side.
        return _unitManager.FindNearestUnitFromPosition(_isPlayer, position).position;
    }


    public Vector3 GetTroopPosition()
    {
        // The troop position is the first active unit in index order, so it shifts when that unit
        // is gone; it is the zero vector when none is active.
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    return _unit[i].transform.position;
                }
            }
        }

        return new Vector3();
    }

    public TroopController FindHealthLowTroop(bool isPlayer, int index)
    {
        int lowHpRowIndex = _unitManager.FindLowestHPTroop(isPlayer, index);
        // Also stores the found troop as _targetTroop, which SetHealTarget reads.
        _targetTroop = _unitManager.GetTroop(isPlayer, lowHpRowIndex);

        return _targetTroop;
    }

    public double TotalHealthRate()
    {
        double totalRate = 0;

        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    // A sum, not an average: rates 1.0, 0.5 and 0.25 give 1.75, so troops with
                    // more units score higher.
                    totalRate = totalRate + _unit[i]._attribute.GetHealthRate();
                }
            }
        }

        return totalRate;
    }

    public UnitBase GetTroop()
    {
        // First active unit in index order, or null when none is active.
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    return _unit[i];
                }
            }
        }

        return null;
    }

    public void UnitDie(int index)
    {
        _isUnitDeath = true;

        if (_unit[index] != null)
        {
            // A hero death wipes the troop: every other active unit from index 1 up is
            // annihilated, the hero is deactivated and the manager is told. Because the loop
            // starts at 1, unit 0 is left alone when it is not the hero.
            if (_unit[index]._attribute._isHero)
            {
                for (int i = 1; i < _unit.Length; i++)
                {
                    if (_unit[i] != null)
                    {
                        if (_unit[i].gameObject.activeSelf == true)
                        {
                            if (i != index)
                            {
                                _unit[i].SetAnnihilation();
                            }
                        }
                    }
                }

                _unit[index].gameObject.SetActive(false);

                _unitManager.TroopAnnihilation(_isPlayer, _troopIndex);
            }
            else
            {
                // For ordinary units the troop is dead only when no slot is active, the dying one
                // included, so annihilation is reported only if that unit is already inactive.
                var isTroopDeath = true;

                for (int i = 0; i < _unit.Length; i++)
                {
                    if (_unit[i] != null)
                    {
                        if (_unit[i].gameObject.activeSelf == true)
                        {
                            isTroopDeath = false;
                            break;
                        }
                    }
                }

                if (isTroopDeath)
                {
                    _unitManager.TroopAnnihilation(_isPlayer, _troopIndex);
                }
            }
        }
        else
        {
            // A null slot means the unit was already removed.
            Debug.Log("already die");
        }
    }

    UnitBase GetNearestUnitInTroop(UnitBase unit)
    {
        _tempUnitList.Clear();

        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    _tempUnitList.Add(_unit[i]);
                }
            }
        }


        if (_tempUnitList.Count == 0)
        {
            return null;
        }
        else if (_tempUnitList.Count == 1)
        {
            return _tempUnitList[0];
        }

        // Sorts by ascending distance to the given unit; ties return 0, and List.Sort is not
        // stable, so tied units can come out in any order.
        _tempUnitList.Sort( (UnitBase a, UnitBase b) => 
        {
            float aDistance = Vector3.Distance(unit.transform.position, a.transform.position);
            float bDistance = Vector3.Distance(unit.transform.position, b.transform.position);

            if (aDistance == bDistance)
            { 
                return 0;
            }
            else if (aDistance > bDistance)
            { 
                return 1;
            }
            else
            { 
                return -1;
            }
        });

        return _tempUnitList[0];
    }

    /// <summary>
    /// Heal스킬에서 사용중, GetRandomTarget를 사용하던 부분을 개선하여 제공. 함수명 변경.
    /// </summary>
    public UnitBase GetDamagedRandomUnit()
    {
        _tempUnitList.Clear();
        for (int i = 0; i < _unit.Length; i++)
        {
            if (_unit[i] != null)
            {
                if (_unit[i].gameObject.activeSelf)
                {
                    // A health rate below 1 marks the unit as damaged.
                    if (_unit[i]._attribute.GetHealthRate() < 1d)
                    { 
                        _tempUnitList.Add(_unit[i]);
                    }

                }
            }
        }

        if (_tempUnitList.Count > 0)
        {
            // Integer Random.Range excludes the upper bound, so any index from 0 to Count minus 1
            // can be picked.
            return _tempUnitList[UnityEngine.Random.Range(0, _tempUnitList.Count)];
        }

        return null;
    }


    public void UseSkill()
    {
        // Only unit 0 casts: player troops go through ClickUseSkill and AI troops call UseSkill
        // directly.
        if( _unit[0] != null)
        {
            if ( _unit[0].gameObject.activeSelf)
            { 
                if(_isPlayer)
                {
                    _unit[0].ClickUseSkill();
                }
                else
                {
                    _unit[0].UseSkill();
                }
            }
        }
    }

    public enum TroopState
    {
        IDLE,
        MOVE,
        BATTLE,
        DEFEAT,
        VICTORY
    }
}
