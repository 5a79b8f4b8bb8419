/*
 * Builds battle units from prefabs and game-data rows, and records which effect prefabs those
 * units will need. InstantiateUnit loads and caches the prefab, then names and layers the clone.
 * It fills a UnitAttribute from the HEROES or ENEMY table, sets up the rigidbody, capsule collider
 * and pathfinding components, and attaches a UnitBase subclass chosen from the user/player/hero
 * flags and the unit class. MakeEffect then resolves effect ids through MatchData, reads each
 * effect's stages from the DATA_EFFECT CSV and registers every enabled prefab through EasyPoolData
 * or EasyPoolSkillData. Those two fill _effectSaveData, which keeps growing across calls on the
 * same instance and so totals the demand of every unit it built.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

/// <summary>
/// Part : Controller
/// Description : MakeUnit Script, Make Player & Enemy Character
/// </summary>
public class MakeUnit
{
    #region Error Dictionary

    private static Dictionary<string, int> nd;
    private static Dictionary<string, int> ne;

    #endregion

    /// <summary>
    /// function list
    /// 1. MakeUnit -> instance Constructor
    /// 2. InstantiateUnit -> prefab instantiate and character attribute data put into
    /// 3. MakeEffect -> unit effect attribute load
    /// 4. EasyPoolData -> make preload effect data
    /// </summary>
    /// 

    #region Variable

    private EffectManager _effectManager;
    /// <summary>
    /// Prefab cache keyed by prefabName alone, so whichever path loaded a name first (player or
    /// enemy) is the asset cloned by every later call with that name.
    /// </summary>
    private Dictionary<string, GameObject> _prefabList = new Dictionary<string, GameObject>();
    /// <summary>
    /// Template for the range indicator, loaded once in the constructor and cloned for each ranged
    /// unit in InstantiateUnit.
    /// </summary>
    private GameObject _rangeBound;

    private string _effectType;

    /// <summary>
    /// Maps effect prefab name to its pool entry (count and play script). Nothing here removes
    /// entries, so counts accumulate over every unit built by this instance.
    /// </summary>
    public Dictionary<string, EffectData> _effectSaveData = new Dictionary<string, EffectData>();

    private bool _isArcher;
    #endregion

    public MakeUnit(EffectManager effectManager)
    {
        _effectManager = effectManager;
        // Loading the template up front means it is ready before the first ARCHER, GUNNER or
        // MAGIC_ATTACK unit is built.
        _rangeBound = mainManager.Instance.Load("Prefabs/UnitRangeBound");
    }

    /// <summary>
    /// Instantiate Unit
    /// </summary>

    public UnitBase InstantiateUnit(TroopController troop, int index, bool isPlayer, bool isHero, string prefabName, int idCode, bool isUser, int rowIdx, float scale = 1)
    {
        // A null or empty name returns null before anything is loaded or instantiated, so callers
        // must handle a null unit.
        if (string.IsNullOrEmpty(prefabName))
        {
            return null;
        }

        // Loads each prefab once: player units come from "Prefabs/Unit/" and others from
        // "PrefabsInstance/". Later calls clone the cached object.
        if (!_prefabList.ContainsKey(prefabName))
        {
            GameObject loadObj = null;

            if (isPlayer)
            {
                loadObj = mainManager.Instance.Load("Prefabs/Unit/" + prefabName);
            }
            else
            {
                loadObj = mainManager.Instance.Load("PrefabsInstance/" + prefabName);
            }

            _prefabList.Add(prefabName, loadObj);
        }

        GameObject tempHeroObj = Object.Instantiate(_prefabList[prefabName]);
        string playerName = isPlayer ? "p_" : "e_";
        // Example: a player unit with prefab "Knight", troop index 2 and index 0 is named
        // "p_Knight_2_0".
        tempHeroObj.name = playerName + prefabName + "_" + troop._troopIndex + "_" + index;
        tempHeroObj.layer = isPlayer ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy");
        // Only the first SkinnedMeshRenderer found under the clone gets the same layer as the
        // root. The root layer comes from the "Player" or "Enemy" layer by side.
        tempHeroObj.GetComponentInChildren<SkinnedMeshRenderer>().gameObject.layer = tempHeroObj.layer;

        // Only non-user player units get the rim highlight, and only when the user HERO row's
        // VALUE2 is something other than "0". The rim color comes from BasicCalculator for that
        // row.
        if (isPlayer && !isUser && dataScr.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, rowIdx) != "0")
        {
            tempHeroObj.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_RimPower", 6.0f);
            tempHeroObj.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_RimColor", BasicCalculator.Instance.GetHeroRimColor(rowIdx));
        }

        UnitAttribute unitAttr = new UnitAttribute();

        // Player units read their stats from the HEROES table at rowIdx. A failed TryParse logs an
        // error and leaves the field at 0, while int.Parse and double.Parse throw on non-numeric
        // text.
        if (isPlayer)
        {
            if (!int.TryParse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.SEQ, rowIdx), out unitAttr._idSeqCode))
            {
                Debug.LogError("unit seq id code not found");
            }

            unitAttr._isPlayer = isPlayer;
            unitAttr._isHero = isHero;
            unitAttr._unitIndex = index;
            unitAttr._unitID = dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.PREFAB, rowIdx);
            unitAttr._icon = dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ICON, rowIdx);
            unitAttr._name = dataScr.Instance.getLanguageGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.NAME_E, rowIdx);
            unitAttr._class = (Constant.UNIT_KIND)(int.Parse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.CLASS, rowIdx)));

            if (!float.TryParse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.SPEED, rowIdx), out unitAttr._moveSpeed))
            {
                Debug.LogError("unit move speed not found");
            }

            // Current, total and initial HP all start from the same HP column value.
            unitAttr._totalHp = unitAttr._hp = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.HP, rowIdx);
            unitAttr._initHp = unitAttr._hp = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.HP, rowIdx);
            unitAttr._attackPower = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ATK, rowIdx);

            unitAttr._transcendInitHp = unitAttr._transcendInitHp = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_HP, rowIdx);
            unitAttr._transcendAttack = unitAttr._transcendAttack = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_ATK, rowIdx);
            unitAttr._transcendGold = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_GOLD_LV, rowIdx);

            unitAttr._criticalPower = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.CRI, rowIdx);
            unitAttr._criticalRate = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.CRI_RATE, rowIdx);
            unitAttr._heroCriWeigt = double.Parse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.CRI_WEIGHT, rowIdx));
            unitAttr._heroCriRateWeigt = double.Parse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.CRIRATE_WEIGHT, rowIdx));
            // _attackRate here and _attackTerm below both come from the ATTACK_DELAY column, one
            // as a float and one through TryParse.
            unitAttr._attackRate = dataScr.Instance.getGameDataFloat(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ATTACK_DELAY, rowIdx);

            unitAttr._heroAtkWeigt = double.Parse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ATK_WEIGHT, rowIdx));
            unitAttr._heroTransAtkWeigt = double.Parse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_ATK_WEIGHT, rowIdx));
            unitAttr._heroHpWeigt = double.Parse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.HP_WEIGHT, rowIdx));

            unitAttr._heroGoldLv = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.GOLD_LV, rowIdx);
            unitAttr._heroUnLockGold = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.GOLD_UNLOCK, rowIdx);

            // The race number, cast to int, picks the model scale for non-user players further
            // down.
            unitAttr._race = (int)dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.RACE_NO, rowIdx);

            if (!float.TryParse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ATTACK_DELAY, rowIdx), out unitAttr._attackTerm))
            {
                Debug.LogError("unit move speed not found");
            }

            if (!float.TryParse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ATTACK_RANGE, rowIdx), out unitAttr._rangeBound))
            {
                Debug.LogError("unit attack range not found");
            }

            // Attack range is capped at 15 for player units only; for example, a table value of 20
            // becomes 15.
            if (unitAttr._rangeBound > 15)
            {
                unitAttr._rangeBound = 15;
            }

            // For non-user player units this table radius is later replaced by the race-based
            // radius.
            if (!float.TryParse(dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.COLLIDER_RAGNE, rowIdx), out unitAttr._radius))
            {
                Debug.LogError("enemy collider range not found");
            }
        }
        else
        {
            // Enemy units read only id, name, prefab, class, speed, attack delay, range and
            // collider radius from the ENEMY table. HP and attack values are not set here.
            if (!int.TryParse(dataScr.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.SEQ, rowIdx), out unitAttr._idSeqCode))
            {
                Debug.LogError("enemy seq id code not found");
            }

            unitAttr._isPlayer = isPlayer;
            unitAttr._isHero = isHero;
            unitAttr._unitIndex = index;
            unitAttr._unitID = dataScr.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.ID, rowIdx);
            unitAttr._name = dataScr.Instance.getLanguageGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.NAME_E, rowIdx);
            unitAttr._prefabName = dataScr.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.PREFAB, rowIdx);
            unitAttr._class = (Constant.UNIT_KIND)(int.Parse(dataScr.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.CLASS, rowIdx)));

            if (!float.TryParse(dataScr.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.SPEED, rowIdx), out unitAttr._moveSpeed))
            {
                Debug.LogError("enemy speed not found");
            }
            unitAttr._moveSpeed = 3.0f;
            if (!float.TryParse(dataScr.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.ATTACK_DELAY, rowIdx), out unitAttr._attackTerm))
            {
                Debug.LogError("enemy delay not found");
            }

            if (!float.TryParse(dataScr.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.ATTACK_RANGE, rowIdx), out unitAttr._rangeBound))
            {
                Debug.LogError("enemy range not found");
            }

            if (!float.TryParse(dataScr.Instance.getGameData(DATA_TABLE.ENEMY, (int)ENEMY_COLUMN.COLLIDER_RANGE, rowIdx), out unitAttr._radius))
            {
                Debug.LogError("enemy collider range not found");
            }
        }

        unitAttr.isDie = false;
        // Copies the camera-focus setting as it stands at creation time; later changes to
        // UserDataManager are not reflected in this attribute.
        unitAttr._isHeroCamera = UserDataManager.Instance._cameraFocusHero;

        // Reuses a Rigidbody already on the prefab, or adds one, so the settings below apply
        // either way.
        Rigidbody unitRigidBody = tempHeroObj.GetComponent<Rigidbody>();

        if (unitRigidBody == null)
        {
            unitRigidBody = tempHeroObj.AddComponent<Rigidbody>();
        }

        // No gravity, but non-kinematic, so the physics engine still moves the body and resolves
        // collisions.
        unitRigidBody.useGravity = false;
        unitRigidBody.isKinematic = false;

        CapsuleCollider capsuleCollider = tempHeroObj.GetComponent<CapsuleCollider>();


        if (capsuleCollider == null)
        {
            capsuleCollider = tempHeroObj.AddComponent<CapsuleCollider>();
        }

        capsuleCollider.isTrigger = false;
        float tempScale = scale;

        // Non-user player units take their scale from race: 1 and 3 give 1.1, 2 gives 0.8, and any
        // other race keeps the scale argument. All other units use the scale argument.
        if (isPlayer && !isUser)
        {
            if (unitAttr._race == 1)
            {
                tempScale = 1.1f;
            }
            else if (unitAttr._race == 2)
            {
                tempScale = 0.8f;
            }
            else if (unitAttr._race == 3)
            {
                tempScale = 1.1f;
            }

            // Collider radius is in local space and is multiplied by the uniform localScale set
            // below, so 1/tempScale keeps the world radius at 1. For example, race 2 gives a local
            // radius of 1.25 and a world radius of 1.
            capsuleCollider.radius = ((1) / tempScale);
            unitAttr._radius = capsuleCollider.radius;
        }
        else
        {
            // Example: a table radius of 1.5 at scale 1 gives a local radius of 2.0. This value is
            // also written back to the attribute.
            capsuleCollider.radius = (unitAttr._radius / tempScale) + (0.5f);
            unitAttr._radius = capsuleCollider.radius;
        }

        tempHeroObj.transform.localScale = new Vector3(tempScale, tempScale, tempScale);
        capsuleCollider.height = 20f;

        // DynamicGridObstacle lets the A* graph update around this unit's collider as it moves.
        DynamicGridObstacle dynamicGrid = tempHeroObj.GetComponent<DynamicGridObstacle>();

        if (dynamicGrid == null)
        {
            dynamicGrid = tempHeroObj.AddComponent<DynamicGridObstacle>();
        }

        // The Seeker computes paths. Exactness.Original makes each path start and end at the exact
        // requested points rather than at the nearest graph node.
        tempHeroObj.AddComponent<Seeker>();
        tempHeroObj.GetComponent<Seeker>().drawGizmos = false;
        tempHeroObj.GetComponent<Seeker>().startEndModifier.exactStartPoint = StartEndModifier.Exactness.Original;
        tempHeroObj.GetComponent<Seeker>().startEndModifier.exactEndPoint = StartEndModifier.Exactness.Original;
        // SimpleSmoothModifier smooths the paths the Seeker returns.
        tempHeroObj.AddComponent<SimpleSmoothModifier>();

        UnitBase unit;

        // The user's own character gets a trigger collider and may move on Y. Every other unit has
        // its Y position frozen as well.
        if (isUser && isPlayer)
        {
            unit = tempHeroObj.AddComponent<UserCharacter>();
            unit._isPlayerCharacter = true;
            capsuleCollider.isTrigger = true;
            unitRigidBody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        }
        else
        {
            unitRigidBody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;

            // For non-user units, the class decides the component. HEALER picks by isHero only;
            // close and ranged classes pick by isHero and then by isPlayer; non-heroes and unknown
            // classes fall back to the base controllers.
            switch (unitAttr._class)
            {
                case Constant.UNIT_KIND.HEALER:
                    if (isHero)
                    {
                        unit = tempHeroObj.AddComponent<HealerHero>();
                    }
                    else
                    {
                        unit = tempHeroObj.AddComponent<HealerController>();
                    }
                    break;
                case Constant.UNIT_KIND.CLOSE_PHYSICS:
                    if (isHero)
                    {
                        if (isPlayer)
                        {
                            unit = tempHeroObj.AddComponent<NormalHero>();
                        }
                        else
                        {
                            unit = tempHeroObj.AddComponent<EnemyController>();
                        }
                    }
                    else
                    {
                        unit = tempHeroObj.AddComponent<UnitBase>();
                    }
                    break;
                // ARCHER, GUNNER and MAGIC_ATTACK share one path and also receive a range
                // indicator.
                case Constant.UNIT_KIND.ARCHER:
                case Constant.UNIT_KIND.GUNNER:
                case Constant.UNIT_KIND.MAGIC_ATTACK:
                    _isArcher = true;

                    if (isHero)
                    {
                        if (isPlayer)
                        {
                            unit = tempHeroObj.AddComponent<RangeHero>();
                        }
                        else
                        {
                            unit = tempHeroObj.AddComponent<RangeEnemyController>();
                        }
                    }
                    else
                    {
                        unit = tempHeroObj.AddComponent<ArcherController>();
                    }

                    // The indicator follows the unit's transform, is flagged as enemy when
                    // !isPlayer and is sized by _rangeBound. It is parented under a scene object
                    // named "RangeParent", which must exist because Find's result is dereferenced.
                    GameObject tempRangeBound = UnityEngine.Object.Instantiate(_rangeBound);
                    UnitRangeBound boundScript = tempRangeBound.GetComponent<UnitRangeBound>();
                    boundScript.Init(tempHeroObj.transform, unit, !isPlayer, unitAttr._rangeBound);
                    tempRangeBound.transform.SetParent(GameObject.Find("RangeParent").transform);

                    unit.SetRangeBound(boundScript);
                    break;
                default:
                    unit = tempHeroObj.AddComponent<UnitBase>();
                    break;
            }
        }

        // No skill data is built here; Init receives null for it.
        SkillAttribute skillData = null;

        EffectAttribute[] effectData;
        // The user's character reads effects from the PLAYER table, other player units from HEROES
        // and enemies from ENEMY.
        if (isUser)
        {
            effectData = MakeEffect(DATA_TABLE.PLAYER, rowIdx);
        }
        else if (isPlayer)
        {
            effectData = MakeEffect(DATA_TABLE.HEROES, rowIdx);
        }
        else
        {
            effectData = MakeEffect(DATA_TABLE.ENEMY, rowIdx);
        }

        // Init runs last, after attributes, physics, pathfinding and effects are all in place.
        unit.Init(troop, _effectManager, unitAttr, skillData, effectData, isUser);

        return unit;
        //unit InstantiateUnit end
    }

    /// <summary>
    /// effect data pool insert
    /// </summary>

    private void MakeEffectPoolData(EffectAttribute effectAttribute)
    {
        // Mirrors the pooling rules in MakeEffect. Only "True" and "TRUE" count as enabled.
        if (effectAttribute != null)
        {
            if (effectAttribute._readyIsPlay == "True" || effectAttribute._readyIsPlay == "TRUE")
            {
                EasyPoolData(effectAttribute._readyEffectPrefab, "effectOne");
            }

            // RADIAL is checked before the equip type, so a radial effect gets 10 arrow-script
            // slots whatever its equip type is.
            if (effectAttribute._firingMovingType == "RADIAL")
            {
                EasyPoolSkillData(effectAttribute._firingEffectPrefab, 10, true);
            }
            else if (effectAttribute._firingEffectEquipType == "HEAL" || effectAttribute._firingEffectEquipType == "DURATION_MASIC")
            {
                EasyPoolData(effectAttribute._firingEffectPrefab, "duration");
            }
            else if (effectAttribute._firingEffectEquipType == "FIRING" || effectAttribute._firingEffectEquipType == "PROMPT_MASIC")
            {
                EasyPoolData(effectAttribute._firingEffectPrefab, "arrow");
            }
            else
            {
                EasyPoolData(effectAttribute._firingEffectPrefab, "effectOne");
            }

            if (effectAttribute._finishIsPlay == "True" || effectAttribute._finishIsPlay == "TRUE")
            {
                // The check is on the firing equip type, so a HEAL effect's finish prefab is
                // pooled with a fixed count of 30.
                if (effectAttribute._firingEffectEquipType == "HEAL")
                {
                    EasyPoolSkillData(effectAttribute._finishEffectPrefab, 30, false);
                }
                else
                {
                    EasyPoolData(effectAttribute._finishEffectPrefab, "effectOne");
                }
            }

            if (effectAttribute._keepIsPlay == "True" || effectAttribute._keepIsPlay == "TRUE")
            {
                EasyPoolData(effectAttribute._keepEffectPrefab, "effectOne");
            }
        }
    }

    /// <summary>
    /// receive the effect attribute data in other script
    /// receive the parameter on DATA_TABLE and rowIdx
    /// in DATA_TABLE, get the effect id string
    /// search to data_effect and set the effect attribute data
    /// </summary>
    private EffectAttribute[] MakeEffect(DATA_TABLE table, int rowIdx)
    {
        // NONE returns null rather than an empty array.
        if (table == DATA_TABLE.NONE)
        {
            return null;
        }

        MatchData matchData = new MatchData();
        // MatchEffect fills only slot 0 of a two-slot array. Slot 1 stays null, so the result
        // always has a trailing null entry.
        string[] effectList = matchData.MatchEffect(table, rowIdx);

        // Effect rows are looked up in the DATA_EFFECT CSV by the effect name taken from the
        // unit's row.
        CsvData effectManual = Singleton<DataManager>.Instance.GetData("DATA_EFFECT");
        EffectAttribute[] effectAttrList = new EffectAttribute[effectList.Length];
        string effectName;

        for (int i = 0; i < effectList.Length; i++)
        {
            effectAttrList[i] = new EffectAttribute();
            effectName = effectList[i];

            // An empty or null effect name leaves a null element in the result, so consumers must
            // skip nulls.
            if (string.IsNullOrEmpty(effectName))
            {
                effectAttrList[i] = null;
                continue;
            }

            effectAttrList[i]._readyIsPlay = effectManual.GetString(effectName, "READY_IS_PLAY");
            // Each of the four stages (ready, firing, finish, keep) reads its columns and
            // registers its prefab only when its IS_PLAY flag matches. Otherwise its fields are
            // reset to empty strings and zeros.
            if (effectAttrList[i]._readyIsPlay == "True" || effectAttrList[i]._readyIsPlay == "TRUE")
            {
                effectAttrList[i]._readyEffectPrefab = effectManual.GetString(effectName, "READY_EFFECT_PREFAB");
                effectAttrList[i]._readyEffectStart = effectManual.GetFloat(effectName, "READY_START_TIME");
                effectAttrList[i]._readyEffectEnd = effectManual.GetFloat(effectName, "READY_ENDTIME");
                effectAttrList[i]._readyFiringTime = effectManual.GetFloat(effectName, "READY_FIRING_TIME");
                effectAttrList[i]._readyEffectPosition = effectManual.GetString(effectName, "READY_EFFECT_POSITION");
                effectAttrList[i]._readyAudioClip = effectManual.GetString(effectName, "READY_AUDIOCLIP");

                EasyPoolData(effectAttrList[i]._readyEffectPrefab, "effectOne");

            }
            else
            {
                effectAttrList[i]._readyEffectPrefab = string.Empty;
                effectAttrList[i]._readyEffectStart = 0;
                effectAttrList[i]._readyEffectEnd = 0;
                effectAttrList[i]._readyFiringTime = 0;
                effectAttrList[i]._readyEffectPosition = string.Empty;
                effectAttrList[i]._readyAudioClip = string.Empty;
            }

            effectAttrList[i]._firingIsPlay = effectManual.GetString(effectName, "FIRING_IS_PLAY");
            if (effectAttrList[i]._firingIsPlay == "True" || effectAttrList[i]._firingIsPlay == "TRUE")
            {
                effectAttrList[i]._firingEffectPrefab = effectManual.GetString(effectName, "FIRING_EFFECT_PREFAB");
                effectAttrList[i]._firingEffectStart = effectManual.GetFloat(effectName, "FIRING_START_TIME");
                effectAttrList[i]._firingEffectSpeed = effectManual.GetFloat(effectName, "FIRING_SPEED");
                effectAttrList[i]._firingExpDelay = effectManual.GetFloat(effectName, "FIRING_EXP_Delay");
                effectAttrList[i]._firingHighPosY = effectManual.GetFloat(effectName, "FIRING_HIGHPOS");
                effectAttrList[i]._firingMovingType = effectManual.GetString(effectName, "FIRING_MOVING_TYPE");
                effectAttrList[i]._firingVelocityType = effectManual.GetString(effectName, "FIRING_VELOCITY_TYPE");
                effectAttrList[i]._firingEffectEquipType = effectManual.GetString(effectName, "FIRING_EQUIP_TYPE");
                effectAttrList[i]._firingEffectPosition = effectManual.GetString(effectName, "FIRING_EFFECT_POSITION");
                effectAttrList[i]._firingAudioClip = effectManual.GetString(effectName, "FIRING_AUDIOCLIP");

                // Same dispatch as MakeEffectPoolData. A radial effect is pooled 10 at a time with
                // the arrow script; HEAL or DURATION_MASIC uses the duration script; FIRING or
                // PROMPT_MASIC uses the arrow script; anything else plays once.
                if (effectAttrList[i]._firingMovingType == "RADIAL")
                {
                    EasyPoolSkillData(effectAttrList[i]._firingEffectPrefab, 10, true);
                }
                else if (effectAttrList[i]._firingEffectEquipType == "HEAL" || effectAttrList[i]._firingEffectEquipType == "DURATION_MASIC")
                {
                    EasyPoolData(effectAttrList[i]._firingEffectPrefab, "duration");
                }
                else if (effectAttrList[i]._firingEffectEquipType == "FIRING" || effectAttrList[i]._firingEffectEquipType == "PROMPT_MASIC")
                {
                    EasyPoolData(effectAttrList[i]._firingEffectPrefab, "arrow");
                }
                else
                {
                    EasyPoolData(effectAttrList[i]._firingEffectPrefab, "effectOne");
                }

            }
            else
            {
                effectAttrList[i]._firingEffectPrefab = string.Empty;
                effectAttrList[i]._firingEffectStart = 0;
                effectAttrList[i]._firingEffectSpeed = 0;
                effectAttrList[i]._firingExpDelay = 0;
                effectAttrList[i]._firingHighPosY = 0;
                effectAttrList[i]._firingMovingType = string.Empty;
                effectAttrList[i]._firingVelocityType = string.Empty;
                effectAttrList[i]._firingEffectEquipType = string.Empty;
                effectAttrList[i]._firingEffectPosition = string.Empty;
                effectAttrList[i]._firingAudioClip = string.Empty;
            }

            effectAttrList[i]._finishIsPlay = effectManual.GetString(effectName, "FINISH_IS_PLAY");
            if (effectAttrList[i]._finishIsPlay == "True" || effectAttrList[i]._finishIsPlay == "TRUE")
            {
                effectAttrList[i]._finishEffectPrefab = effectManual.GetString(effectName, "FINISH_EFFECT_PREFAB");
                effectAttrList[i]._finishEffectEnd = effectManual.GetFloat(effectName, "FINISH_ENDTIME");
                effectAttrList[i]._finishDelayStart = effectManual.GetFloat(effectName, "FINISH_DELAY_START");
                effectAttrList[i]._finishEffectPosition = effectManual.GetString(effectName, "FINISH_EFFECT_POSITION");
                effectAttrList[i]._finishAudioClip = effectManual.GetString(effectName, "FINISH_AUDIOCLIP");

                // If the firing stage was disabled, its equip type is empty here, so the finish
                // prefab is pooled as a single-play effect.
                if (effectAttrList[i]._firingEffectEquipType == "HEAL")
                {
                    EasyPoolSkillData(effectAttrList[i]._finishEffectPrefab, 30, false);
                }
                else
                {
                    EasyPoolData(effectAttrList[i]._finishEffectPrefab, "effectOne");
                }
            }
            else
            {
                effectAttrList[i]._finishEffectPrefab = string.Empty;
                effectAttrList[i]._finishEffectEnd = 0;
                effectAttrList[i]._finishDelayStart = 0;
                effectAttrList[i]._finishEffectPosition = string.Empty;
                effectAttrList[i]._finishAudioClip = string.Empty;
            }

            effectAttrList[i]._keepIsPlay = effectManual.GetString(effectName, "KEEP_IS_PLAY");
            if (effectAttrList[i]._keepIsPlay == "True" || effectAttrList[i]._keepIsPlay == "TRUE")
            {
                effectAttrList[i]._keepEffectPrefab = effectManual.GetString(effectName, "KEEP_EFFECT_PREFAB");
                effectAttrList[i]._keepEffectEnd = effectManual.GetFloat(effectName, "KEEP_ENDTIME");
                effectAttrList[i]._keepEffectPosition = effectManual.GetString(effectName, "KEEP_EFFECT_POSITION");

                EasyPoolData(effectAttrList[i]._keepEffectPrefab, "effectOne");
            }
            else
            {
                effectAttrList[i]._keepEffectPrefab = string.Empty;
                effectAttrList[i]._keepEffectEnd = 0;
                effectAttrList[i]._keepEffectPosition = string.Empty;
            }
        }

        // Elements line up with the ids from MatchEffect, so index 0 holds the row's own effect.
        return effectAttrList;
    }

    /// <summary>
    /// make the preload data in object pool
    /// </summary>
    private void EasyPoolData(string prefabName, string effectType)
    {
        // An empty prefab name registers nothing, so disabled or blank stages add no pool entry.
        if (string.IsNullOrEmpty(prefabName))
        {
            return;
        }

        // The empty-dictionary branch and the missing-key branch both create a new entry with
        // count 1. effectType only matters on this first registration.
        if (_effectSaveData.Count == 0)
        {
            EffectData effectData = new EffectData();
            effectData._name = prefabName;
            effectData._count = 1;

            // An effectType other than the three handled leaves _scriptName null.
            switch (effectType)
            {
                case "effectOne":
                    effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.PLAY_ONE_EFFECT);
                    break;
                case "arrow":
                    effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.ARROW_CONTROLLER);
                    break;
                case "duration":
                    effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.DURATION_DAMAGE);
                    break;
            }

            _effectSaveData.Add(prefabName, effectData);
        }
        else if (!_effectSaveData.ContainsKey(prefabName))
        {
            EffectData effectData = new EffectData();
            effectData._name = prefabName;
            effectData._count = 1;

            switch (effectType)
            {
                case "effectOne":
                    effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.PLAY_ONE_EFFECT);
                    break;
                case "arrow":
                    effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.ARROW_CONTROLLER);
                    break;
                case "duration":
                    effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.DURATION_DAMAGE);
                    break;
            }

            _effectSaveData.Add(prefabName, effectData);
        }
        else
        {
            // Each repeat registration adds one whatever the effectType. For example, three units
            // sharing one arrow prefab give a count of 3.
            _effectSaveData[prefabName]._count++;
        }

    }

    /// <summary>
    /// Registers a prefab with a fixed slot count instead of one at a time; firing selects the
    /// arrow script, otherwise the play-once script.
    /// </summary>
    private void EasyPoolSkillData(string prefabName, int count, bool firing)
    {
        if (_effectSaveData.Count.Equals(0))
        {
            EffectData effectData = new EffectData();
            effectData._name = prefabName;
            effectData._count = count;

            if (firing)
            {
                effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.ARROW_CONTROLLER);
            }
            else
            {
                effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.PLAY_ONE_EFFECT);
            }

            _effectSaveData.Add(prefabName, effectData);
        }
        else if (!_effectSaveData.ContainsKey(prefabName))
        {
            EffectData effectData = new EffectData();
            effectData._name = prefabName;
            effectData._count = count;

            if (firing)
            {
                effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.ARROW_CONTROLLER);
            }
            else
            {
                effectData._scriptName = Singleton<StrChangeData.EffectDataTrans>.Instance.SetEffectPlayScript(EFFECT_SCRIPT_NAME.PLAY_ONE_EFFECT);
            }

            _effectSaveData.Add(prefabName, effectData);
        }
        else
        {
            // Firing prefabs accumulate: two radial units give 10, then 20.
            if (firing)
            {
                _effectSaveData[prefabName]._count += count;
            }
            else
            {
                // Non-firing prefabs are set to the count instead. A HEAL finish prefab therefore
                // stays at 30 however many units use it, even if it was first registered with
                // count 1 by EasyPoolData.
                _effectSaveData[prefabName]._count = count;
            }
        }
    }
}

/// <summary>
/// Pool entry for one effect prefab: its name, how many instances to prepare, and the play script
/// name from EffectDataTrans.
/// </summary>
public class EffectData
{
    public string _name;
    public int _count;
    public string _scriptName;
}


/// <summary>
/// search the effect that character use to string
/// return to MakeEffect
/// </summary>
public class MatchData
{
    /// <summary>
    /// Replaced on every MatchEffect call, so it holds only the last lookup.
    /// </summary>
    public string[] _unitEffectList;

    public string[] MatchEffect(DATA_TABLE table, int rowidx)
    {
        // Two slots, but only slot 0 is ever assigned, so slot 1 is null.
        _unitEffectList = new string[2];

        if (table == DATA_TABLE.HEROES || table == DATA_TABLE.PLAYER)
        {
            // Heroes and the player keep their effect id in column 4 and other tables in column 3.
            _unitEffectList[0] = dataScr.Instance.getGameData(table, 4, rowidx);
        }
        else if (table == DATA_TABLE.NONE)
        {
            // NONE gives an empty id, which MakeEffect turns into a null element.
            _unitEffectList[0] = string.Empty;
        }
        else
        {
            _unitEffectList[0] = dataScr.Instance.getGameData(table, 3, rowidx);
        }

        return _unitEffectList;
    }
}
