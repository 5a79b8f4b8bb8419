/*
 * Builds each relic's bonuses from the RELICS and RELICS_OPTION tables, read through the dataScr
 * singleton, and adds them both to per-relic arrays and to the shared RelicOption totals. A
 * relicBuff reads its table row once, when it is constructed. getBuffs then reads the saved level,
 * recomputes both options' level-scaled values into freshly zeroed int arrays, and passes each
 * matched option to data.relicOption.SetState with a group index from 0 to 4. RelicOption keeps
 * double sums per stat and per group, and getBuffs never clears them, so the init flag decides
 * whether a call adds a full total or a one-level increment.
 */
using UnityEngine;

/// <summary>
/// Holds one relic's table data and the bonuses it contributes. Each bonus array has 28 slots,
/// indexed by option state minus one.
/// </summary>
public class relicBuff
{
    /// <summary>
    /// Resolved once per instance through the singleton, so dataScr must already exist when a relic
    /// is constructed.
    /// </summary>
    dataScr data = MonoSingleton<dataScr>.Instance;

    /// <summary>
    /// Row index into the RELICS table. It is also the row used to read the saved relic level from
    /// user data.
    /// </summary>
    public int seq;
    public string id;
    /// <summary>
    /// Filled by getBuffs for TAP options and for the fixed BUFF_STATE slots that other types and
    /// states write to.
    /// </summary>
    public int[] tapValue;
    public int[] humanValue;
    public int[] noachiaValue;
    public int[] amaneValue;
    /// <summary>
    /// Only HEROES options write here. HUMAN, NOACHIA and AMANE options touch only their own array.
    /// </summary>
    public int[] allValue;
    public string itemNames;
    public string itemIcons;
    public int itemRates;
    public string prefixs;
    public double itemCostUnlock;
    public double itemCostLv;
    int maxLv;
    string setId;
    int setScore;

    /// <summary>
    /// Key string that initItems matches against the ID column of RELICS_OPTION.
    /// </summary>
    public string item_1_opt_ids;
    /// <summary>
    /// Option value at level 1, read as a double and truncated to int.
    /// </summary>
    public int item_1_opt_values;
    /// <summary>
    /// Amount added per level above 1 in the level-scaled formula.
    /// </summary>
    public int item_1_opt_lv;
    /// <summary>
    /// Compared against RELIC_BUFF_TYPE in getBuffs to choose which arrays and which SetState group
    /// receive the value.
    /// </summary>
    public int item_1_opt_types;
    /// <summary>
    /// One-based state number. getBuffs subtracts one to get an array slot and the stateType for
    /// SetState.
    /// </summary>
    public int item_1_opt_states;
    public string item_1_opt_strings;
    /// <summary>
    /// Written only by getBuffs and reset by initBuffValues, so it reads zero until the relic has a
    /// positive saved level.
    /// </summary>
    public int item_1_opt_realValues;
    public int item_1_opt_realLv;

    /// <summary>
    /// Same layout and meaning as the option 1 fields, filled from the *_2 columns.
    /// </summary>
    public string item_2_opt_ids;
    public int item_2_opt_values;
    public int item_2_opt_lv;
    public int item_2_opt_types;
    public int item_2_opt_states;
    public string item_2_opt_strings;
    public int item_2_opt_realValues;
    public int item_2_opt_realLv;

    /// <summary>
    /// The id is read before initItems, and initBuffValues runs last so the bonus arrays exist
    /// before getBuffs is ever called.
    /// </summary>
    public relicBuff(int relicSeq)
    {
        // initItems overwrites all of these defaults. The realValues and realLv fields are left
        // for initBuffValues to set.
        itemNames = string.Empty;
        itemIcons = string.Empty;
        itemRates = 0;
        prefixs = string.Empty;
        itemCostUnlock = 0;
        itemCostLv = 0;
        maxLv = 0;

        setId = string.Empty;
        setScore = 0;

        item_1_opt_ids = string.Empty;
        item_1_opt_values = 0;
        item_1_opt_lv = 0;
        item_1_opt_types = 0;
        item_1_opt_states = 0;
        item_1_opt_strings = string.Empty;

        item_2_opt_ids = string.Empty;
        item_2_opt_values = 0;
        item_2_opt_lv = 0;
        item_2_opt_types = 0;
        item_2_opt_states = 0;
        item_2_opt_strings = string.Empty;

        // seq must be assigned before the id read and before initItems, because every table lookup
        // uses it as the row.
        seq = relicSeq;
        id = data.getGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ID, seq).ToString();
        initItems();
        initBuffValues();
    }

    /// <summary>
    /// Zeroes every computed total and allocates fresh arrays. Because getBuffs calls this first,
    /// repeated calls never accumulate onto stale sums.
    /// </summary>
    public void initBuffValues()
    {
        item_1_opt_realValues = 0;
        item_1_opt_realLv = 0;

        item_2_opt_realValues = 0;
        item_2_opt_realLv = 0;

        tapValue = new int[28];
        humanValue = new int[28];
        noachiaValue = new int[28];
        amaneValue = new int[28];
        allValue = new int[28];
    }

    /// <summary>
    /// Copies the relic's static row data into fields. Numeric columns come back as doubles, and
    /// the int casts truncate toward zero, so 2.9 becomes 2.
    /// </summary>
    void initItems()
    {
        itemNames = data.getLanguageGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.NAME_E, seq);
        itemIcons = data.getGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ICON, seq);
        // The list rate is stored as a truncated int, while both costs keep their double
        // precision.
        itemRates = (int)data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.LIST_RATE, seq);
        prefixs = data.getGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.PREFIX_E, seq);
        itemCostUnlock = data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.COST_UNLOCK, seq);
        itemCostLv = data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.COST_LV, seq);
        maxLv = (int)data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.MAX_LV, seq);

        setId = data.getGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.SET_ID, seq);
        setScore = (int)data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.SET_SCORE, seq);

        //item_1 opt
        item_1_opt_ids = data.getGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ROPTION_ID_1, seq);
        item_1_opt_values = (int)data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ROPTION_VALUE_1, seq);
        item_1_opt_lv = (int)data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ROPTION_LV_1, seq);
        // Option rows are looked up by the id string from the relic row, and the first matching
        // row is used for type, state and text.
        var item_1_list = data.getGameDataQuery(DATA_TABLE.RELICS_OPTION, (int)RELICS_OPTION_COLUMN.ID, item_1_opt_ids);
        item_1_opt_types = (int)data.getRowDataDouble(item_1_list, DATA_TABLE.RELICS_OPTION, (int)RELICS_OPTION_COLUMN.TYPE_NO, 1);
        item_1_opt_states = (int)data.getRowDataDouble(item_1_list, DATA_TABLE.RELICS_OPTION, (int)RELICS_OPTION_COLUMN.STATE_NO, 1);
        item_1_opt_strings = data.getLanguageRowData(item_1_list, DATA_TABLE.RELICS_OPTION, (int)RELICS_OPTION_COLUMN.DESC_E, 1);


        //item_2 opt
        item_2_opt_ids = data.getGameData(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ROPTION_ID_2, seq);
        item_2_opt_values = (int)data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ROPTION_VALUE_2, seq);
        item_2_opt_lv = (int)data.getGameDataDouble(DATA_TABLE.RELICS, (int)RELICS_COLUMN.ROPTION_LV_2, seq);
        // Uses the same first-match lookup as option 1, keyed by the relic row's second option id.
        var item_2_list = data.getGameDataQuery(DATA_TABLE.RELICS_OPTION, (int)RELICS_OPTION_COLUMN.ID, item_2_opt_ids);
        item_2_opt_types = (int)data.getRowDataDouble(item_2_list, DATA_TABLE.RELICS_OPTION, (int)RELICS_OPTION_COLUMN.TYPE_NO, 1);
        item_2_opt_states = (int)data.getRowDataDouble(item_2_list, DATA_TABLE.RELICS_OPTION, (int)RELICS_OPTION_COLUMN.STATE_NO, 1);
        item_2_opt_strings = data.getLanguageRowData(item_2_list, DATA_TABLE.RELICS_OPTION, (int)RELICS_OPTION_COLUMN.DESC_E, 1);
    }

    /// <summary>
    /// Rebuilds this relic's bonuses from the saved level. A level of zero or less leaves all
    /// totals at zero and sends nothing to relicOption.
    /// </summary>
    public void getBuffs(bool init)
    {
        // Resetting first means the arrays reflect only the current level. data.relicOption is not
        // reset here, so totals already there stay.
        initBuffValues();

        // Both options are applied under this one check, because they share the same saved level.
        if (data.getUserDataDouble(USER_ROW.RELICS, USER_COLUMN.VALUE, seq) > 0)
        {
            // The saved value is the relic level and is truncated to int.
            item_1_opt_realLv = (int)(data.getUserDataDouble(USER_ROW.RELICS, USER_COLUMN.VALUE, seq));
            // Linear scaling: the base value at level 1, plus one step per extra level. Base 5
            // with a step of 2 at level 4 gives 5 + 3*2 = 11.
            item_1_opt_realValues = item_1_opt_values + (((item_1_opt_realLv - 1) * item_1_opt_lv));
            // Types 1-5 index the arrays by state minus one, so a state outside 1..28 throws
            // IndexOutOfRangeException.
            if (item_1_opt_types == (int)RELIC_BUFF_TYPE.TAP)
            {
                // TAP adds into tapValue at state minus one and reports group 0 to RelicOption.
                tapValue[item_1_opt_states - 1] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_types == (int)RELIC_BUFF_TYPE.HEROES)
            {
                // HEROES adds the same amount to all four hero arrays and reports group 1.
                humanValue[item_1_opt_states - 1] += item_1_opt_realValues;
                noachiaValue[item_1_opt_states - 1] += item_1_opt_realValues;
                amaneValue[item_1_opt_states - 1] += item_1_opt_realValues;
                allValue[item_1_opt_states - 1] += item_1_opt_realValues;
                data.relicOption.SetState(1, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_types == (int)RELIC_BUFF_TYPE.HUMAN)
            {
                // HUMAN, NOACHIA and AMANE each add to one array and report groups 2, 3 and 4 in
                // that order.
                humanValue[item_1_opt_states - 1] += item_1_opt_realValues;
                data.relicOption.SetState(2, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_types == (int)RELIC_BUFF_TYPE.NOACHIA)
            {
                noachiaValue[item_1_opt_states - 1] += item_1_opt_realValues;
                data.relicOption.SetState(3, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_types == (int)RELIC_BUFF_TYPE.AMANE)
            {
                amaneValue[item_1_opt_states - 1] += item_1_opt_realValues;
                data.relicOption.SetState(4, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_types == (int)RELIC_BUFF_TYPE.ENYEMY_GOLD)
            {
                // The tapValue slot is fixed by BUFF_STATE whatever the state is. SetState still
                // receives state minus one, so the RelicOption stat follows the state column.
                tapValue[(int)BUFF_STATE.ENEMY_GOLD] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_types == (int)RELIC_BUFF_TYPE.TREASURE_BOX)
            {
                // Same fixed-slot pattern as ENYEMY_GOLD, using the TREASUER_BOX slot.
                tapValue[(int)BUFF_STATE.TREASUER_BOX] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 21)
            {
                // This branch is reached only when the type matched none of the seven type checks
                // above. From here on the state number picks a fixed BUFF_STATE slot, so state 21
                // with an unlisted type adds to BOSS_HP instead of slot 20.
                tapValue[(int)BUFF_STATE.BOSS_HP] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 22)
            {
                tapValue[(int)BUFF_STATE.NORMAL_HP] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 23)
            {
                tapValue[(int)BUFF_STATE.ALL_ENEMY_HP] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 24)
            {
                tapValue[(int)BUFF_STATE.GOLD_ENEMY_HP] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 18)
            {
                // States 18 to 20 are tested after 21 to 24. The checks are exact equalities, so
                // the order does not change which branch runs.
                tapValue[(int)BUFF_STATE.GOLD_ENEMY_APPEAR] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 19)
            {
                tapValue[(int)BUFF_STATE.GOLD_ENEMY_RETENTION] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 20)
            {
                tapValue[(int)BUFF_STATE.GOLD_ENEMY_REWARD] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 25)
            {
                tapValue[(int)BUFF_STATE.REBIRTH_STAGE] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }
            else if (item_1_opt_states == 26)
            {
                // If the type is unlisted and the state is not one of 18 to 26, no array and no
                // SetState call receives the value. realValues and realLv still keep the computed
                // numbers.
                tapValue[(int)BUFF_STATE.REBIRTH_USER] += item_1_opt_realValues;
                data.relicOption.SetState(0, item_1_opt_states - 1, item_1_opt_realLv, item_1_opt_values, item_1_opt_lv, init);
            }


            // The same level is read again, here as a string, and int.Parse throws if the stored
            // text is not an integer.
            item_2_opt_realLv = int.Parse(data.getUserData(USER_ROW.RELICS, USER_COLUMN.VALUE, seq));
            // Same formula as option 1. At level 1 it yields just the base, because (1 - 1) * step
            // is zero.
            item_2_opt_realValues = item_2_opt_values + (((item_2_opt_realLv - 1) * item_2_opt_lv));
            // Same mapping as option 1. Both options add into the same arrays, so two options on
            // one state are summed.
            if (item_2_opt_types == (int)RELIC_BUFF_TYPE.TAP)
            {
                // Option 2 reports to the same SetState groups as option 1, so both options can
                // add into one RelicOption cell.
                tapValue[item_2_opt_states - 1] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_types == (int)RELIC_BUFF_TYPE.HEROES)
            {
                // HEROES again updates all four hero arrays, on top of anything option 1 already
                // added to those slots.
                humanValue[item_2_opt_states - 1] += item_2_opt_realValues;
                noachiaValue[item_2_opt_states - 1] += item_2_opt_realValues;
                amaneValue[item_2_opt_states - 1] += item_2_opt_realValues;
                allValue[item_2_opt_states - 1] += item_2_opt_realValues;
                data.relicOption.SetState(1, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_types == (int)RELIC_BUFF_TYPE.HUMAN)
            {
                humanValue[item_2_opt_states - 1] += item_2_opt_realValues;
                data.relicOption.SetState(2, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_types == (int)RELIC_BUFF_TYPE.NOACHIA)
            {
                noachiaValue[item_2_opt_states - 1] += item_2_opt_realValues;
                data.relicOption.SetState(3, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_types == (int)RELIC_BUFF_TYPE.AMANE)
            {
                amaneValue[item_2_opt_states - 1] += item_2_opt_realValues;
                data.relicOption.SetState(4, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_types == (int)RELIC_BUFF_TYPE.ENYEMY_GOLD)
            {
                // Fixed slot independent of the state, as in the option 1 branch. The state minus
                // one still picks the RelicOption stat.
                tapValue[(int)BUFF_STATE.ENEMY_GOLD] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_types == (int)RELIC_BUFF_TYPE.TREASURE_BOX)
            {
                tapValue[(int)BUFF_STATE.TREASUER_BOX] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 21)
            {
                // State fallback, used only when the option 2 type matched none of the type checks
                // above.
                tapValue[(int)BUFF_STATE.BOSS_HP] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 22)
            {
                tapValue[(int)BUFF_STATE.NORMAL_HP] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 23)
            {
                tapValue[(int)BUFF_STATE.ALL_ENEMY_HP] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 24)
            {
                tapValue[(int)BUFF_STATE.GOLD_ENEMY_HP] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 18)
            {
                tapValue[(int)BUFF_STATE.GOLD_ENEMY_APPEAR] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 19)
            {
                tapValue[(int)BUFF_STATE.GOLD_ENEMY_RETENTION] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 20)
            {
                tapValue[(int)BUFF_STATE.GOLD_ENEMY_REWARD] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 25)
            {
                tapValue[(int)BUFF_STATE.REBIRTH_STAGE] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
            else if (item_2_opt_states == 26)
            {
                // Last state case. As with option 1, an option 2 that matches nothing leaves every
                // array and RelicOption unchanged.
                tapValue[(int)BUFF_STATE.REBIRTH_USER] += item_2_opt_realValues;
                data.relicOption.SetState(0, item_2_opt_states - 1, item_2_opt_realLv, item_2_opt_values, item_2_opt_lv, init);
            }
        }
    }
}

/// <summary>
/// Per-stat relic bonus totals. Each array holds 5 slots, one per group index passed to SetState (0
/// through 4).
/// </summary>
public class RelicOption
{
    /// <summary>
    /// Index is the group passed by getBuffs: 0 for TAP and for the fixed-slot and state-number
    /// branches, 1 HEROES, 2 HUMAN, 3 NOACHIA, 4 AMANE.
    /// </summary>
    public double[] _Hp = new double[5];
    public double[] _Attack = new double[5];
    public double[] _Cri = new double[5];
    public double[] _Crirate = new double[5];
    public double[] _Revival = new double[5];
    public double[] _AttackDelay = new double[5];
    public double[] _UnlockGold = new double[5];
    public double[] _LvGold = new double[5];
    public double[] _EnemyGold = new double[5];
    public double[] _TreasuerBox = new double[5];
    public double[] _RebirthCoin = new double[5];
    public double[] _RebirthPlayer = new double[5];
    public double[] _MaxLv = new double[5];
    public double[] _GoldEnemyAppearRate = new double[5];
    public double[] _GoldEnemyRetention = new double[5];
    public double[] _GoldEnemyReward = new double[5];

    /// <summary>
    /// The enemy HP totals are filled by getBuffs's state-number branches, which always report
    /// group 0.
    /// </summary>
    public double[] _BossEnemyHp = new double[5];
    public double[] _NormalEnemyHp = new double[5];
    public double[] _AllEnemyHp = new double[5];
    public double[] _GoldEnemyHp = new double[5];

    /// <summary>
    /// SetState has cases for RebirthHero and RebirthAll, but no getBuffs branch routes to them by
    /// state number. They can still be filled through the TAP or group types.
    /// </summary>
    public double[] _RebirthStage = new double[5];
    public double[] _RebirthUser = new double[5];
    public double[] _RebirthHero = new double[5];
    public double[] _RebirthAll = new double[5];

    public double[] _AttackItem = new double[5];
    public double[] _AllEnemyHpItem = new double[5];
    public double[] _EnemyGoldItem = new double[5];

    /// <summary>
    /// Zeroing here repeats the default values of new double arrays. _Attack, _AllEnemyHp and
    /// _EnemyGold are covered, but not every array is listed.
    /// </summary>
    public RelicOption()
    {
        // The loop bound of 5 matches the array length, so i covers every group slot.
        for (int i = 0; i < 5; i++)
        {
            _Hp[i] = 0;
            _Cri[i] = 0;
            _Crirate[i] = 0;
            _Revival[i] = 0;
            _AttackDelay[i] = 0;
            _UnlockGold[i] = 0;
            _LvGold[i] = 0;
            _TreasuerBox[i] = 0;
            _RebirthCoin[i] = 0;
            _RebirthPlayer[i] = 0;
            _MaxLv[i] = 0;
            _GoldEnemyAppearRate[i] = 0;
            _GoldEnemyRetention[i] = 0;
            _GoldEnemyReward[i] = 0;

            _BossEnemyHp[i] = 0;
            _NormalEnemyHp[i] = 0;
            _GoldEnemyHp[i] = 0;

            _RebirthStage[i] = 0;
            _RebirthUser[i] = 0;
            _RebirthHero[i] = 0;
            _RebirthAll[i] = 0;

            _Attack[i] = 0;
            _AllEnemyHp[i] = 0;
            _EnemyGold[i] = 0;

            _AttackItem[i] = 0;
            _AllEnemyHpItem[i] = 0;
            _EnemyGoldItem[i] = 0;
        }
    }

    /// <summary>
    /// init true adds the full level-scaled value, as for a fresh rebuild. init false adds only the
    /// increment for one level-up: the base at level 1, else one step.
    /// </summary>
    public void SetState(int type, int stateType, int lv, double optionValue, double lvValue, bool init)
    {
        // Holds the single amount that the switch below adds to exactly one array cell.
        double realValue = 0;

        // With base 5, step 2 and lv 3, init adds 9, while a single level-up adds 2. Calling with
        // init true twice for the same relic counts it twice.
        if (init)
        {
            // lv arrives as an int and is widened to double, so the amount is the full
            // level-scaled total with no truncation.
            realValue += optionValue + (lvValue * (lv - 1));
        }
        else
        {
            // getBuffs only calls with lv above zero. A caller passing lv 0 or less with init
            // false would fall to the else branch and add one step.
            if (lv == 1)
            {
                realValue += optionValue;
            }
            else
            {
                realValue += lvValue;
            }
        }

        // A stateType with no matching case is ignored silently, so the item arrays never get a
        // value here.
        switch (stateType)
        {
            // A type outside 0 to 4 throws IndexOutOfRangeException on the matched case, and
            // nothing is added.
            case RELIC_OPT_TYPE.Hp: _Hp[type] += realValue; break;
            case RELIC_OPT_TYPE.Attack: _Attack[type] += realValue; break;
            case RELIC_OPT_TYPE.Cri: _Cri[type] += realValue; break;
            case RELIC_OPT_TYPE.Crirate: _Crirate[type] += realValue; break;
            case RELIC_OPT_TYPE.Revival: _Revival[type] += realValue; break;
            case RELIC_OPT_TYPE.AttackDelay: _AttackDelay[type] += realValue; break;
            case RELIC_OPT_TYPE.UnlockGold: _UnlockGold[type] += realValue; break;
            case RELIC_OPT_TYPE.LvGold: _LvGold[type] += realValue; break;
            case RELIC_OPT_TYPE.EnemyGold: _EnemyGold[type] += realValue; break;
            case RELIC_OPT_TYPE.TreasuerBox: _TreasuerBox[type] += realValue; break;
            case RELIC_OPT_TYPE.RebirthCoin: _RebirthCoin[type] += realValue; break;
            case RELIC_OPT_TYPE.RebirthPlayer: _RebirthPlayer[type] += realValue; break;
            case RELIC_OPT_TYPE.MaxLv: _MaxLv[type] += realValue; break;
            case RELIC_OPT_TYPE.GoldEnemyAppearRate: _GoldEnemyAppearRate[type] += realValue; break;
            case RELIC_OPT_TYPE.GoldEnemyRetention: _GoldEnemyRetention[type] += realValue; break;
            case RELIC_OPT_TYPE.GoldEnemyReward: _GoldEnemyReward[type] += realValue; break;
            case RELIC_OPT_TYPE.BossEnemyHp: _BossEnemyHp[type] += realValue; break;
            case RELIC_OPT_TYPE.NormalEnemyHp: _NormalEnemyHp[type] += realValue; break;
            case RELIC_OPT_TYPE.AllEnemyHp: _AllEnemyHp[type] += realValue; break;
            case RELIC_OPT_TYPE.GoldEnemyHp: _GoldEnemyHp[type] += realValue; break;
            case RELIC_OPT_TYPE.RebirthStage: _RebirthStage[type] += realValue; break;
            case RELIC_OPT_TYPE.RebirthUser: _RebirthUser[type] += realValue; break;
            case RELIC_OPT_TYPE.RebirthHero: _RebirthHero[type] += realValue; break;
            case RELIC_OPT_TYPE.RebirthAll: _RebirthAll[type] += realValue; break;
        }
    }
}
