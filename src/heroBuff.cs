using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one hero's passive skills and equipment and the bonuses they give. Each bonus array has
/// 28 slots indexed by BUFF_STATE. The ...Skill arrays hold the passive skill part, the ...Item
/// arrays the equipment part, and the arrays without a suffix their sum.
/// </summary>
public class heroBuff
{
    /// <summary>
    /// Resolved once per instance through the singleton, so dataScr must already exist when a hero
    /// buff is constructed.
    /// </summary>
    dataScr data = MonoSingleton<dataScr>.Instance;

    const int BUFF_COUNT = (int)BUFF_STATE.REBIRTH_ALL + 1;
    const int SKILL_COUNT = 8;     // 패시브 스킬 수
    const int ITEM_COUNT = 3;      // 장비 수 (공격, 방어, 보조)

    public int seq;
    public int race;

    // 탭 공격 (플레이어)
    public double[] tapValue;
    public double[] tapValueItem;
    public double[] tapValueSkill;

    // 이 영웅
    public double[] buffValues;
    public double[] buffValuesItem;
    public double[] buffValuesSkill;

    // 종족별 영웅 전체
    public double[] humanValue;
    public double[] humanValueItem;
    public double[] humanValueSkill;
    public double[] noachiaValue;
    public double[] noachiaValueItem;
    public double[] noachiaValueSkill;
    public double[] amaneValue;
    public double[] amaneValueItem;
    public double[] amaneValueSkill;

    // 패시브 스킬
    public string[] skillIcons;
    public string[] skillName_E;
    public string[] skillStrings;
    public double[] skillValueNormal;
    public double[] skillValueTrans;
    int[] skillUnlockLv;
    int[] skillTypes;
    int[] skillStates;

    // 장비
    public string[] itemIcons;
    public string[] itemNames;

    double[] item_1_opt_values;
    double[] item_1_opt_lv;
    int[] item_1_opt_types;
    public int[] item_1_opt_states;
    public string[] item_1_opt_strings;
    public double[] item_1_opt_realValues;
    public int[] item_1_opt_realLv;

    double[] item_2_opt_values;
    double[] item_2_opt_lv;
    int[] item_2_opt_types;
    public int[] item_2_opt_states;
    public string[] item_2_opt_strings;
    public double[] item_2_opt_realValues;

    /// <summary>
    /// heroSeq is the 1-based HEROES row. The table data is read here and the bonus arrays are
    /// allocated, so getBuffs can be called at once.
    /// </summary>
    public heroBuff(int heroSeq)
    {
        seq = heroSeq;
        race = (int)data.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.RACE_NO, seq);

        initSkills();
        initItems();
        initBuffValues();
    }

    /// <summary>
    /// Zeroes every computed total and allocates fresh arrays, so repeated getBuffs calls never
    /// add onto stale sums.
    /// </summary>
    public void initBuffValues()
    {
        tapValue = new double[BUFF_COUNT];
        tapValueItem = new double[BUFF_COUNT];
        tapValueSkill = new double[BUFF_COUNT];

        buffValues = new double[BUFF_COUNT];
        buffValuesItem = new double[BUFF_COUNT];
        buffValuesSkill = new double[BUFF_COUNT];

        humanValue = new double[BUFF_COUNT];
        humanValueItem = new double[BUFF_COUNT];
        humanValueSkill = new double[BUFF_COUNT];
        noachiaValue = new double[BUFF_COUNT];
        noachiaValueItem = new double[BUFF_COUNT];
        noachiaValueSkill = new double[BUFF_COUNT];
        amaneValue = new double[BUFF_COUNT];
        amaneValueItem = new double[BUFF_COUNT];
        amaneValueSkill = new double[BUFF_COUNT];

        item_1_opt_realValues = new double[ITEM_COUNT];
        item_1_opt_realLv = new int[ITEM_COUNT];
        item_2_opt_realValues = new double[ITEM_COUNT];
    }

    /// <summary>
    /// The HEROES row's SKILL_GROUPID names the hero's rows in the skill info table, in table
    /// order; each row's ID names its row in the skill table (type, state, icon, name, text).
    /// </summary>
    void initSkills()
    {
        skillIcons = new string[SKILL_COUNT];
        skillName_E = new string[SKILL_COUNT];
        skillStrings = new string[SKILL_COUNT];
        skillValueNormal = new double[SKILL_COUNT];
        skillValueTrans = new double[SKILL_COUNT];
        skillUnlockLv = new int[SKILL_COUNT];
        skillTypes = new int[SKILL_COUNT];
        skillStates = new int[SKILL_COUNT];

        string groupId = data.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.SKILL_GROUPID, seq);
        List<DataRow> infoRows = findRows(DATA_TABLE.HEROES_SKILL_INFO, (int)HEROES_SKILL_INFO_COLUMN.GROUP_ID, groupId);

        for (int i = 0; i < SKILL_COUNT; i++)
        {
            // A missing row reads as empty text and zero, like getRowData past the end.
            string skillId = data.getRowData(infoRows, DATA_TABLE.HEROES_SKILL_INFO, (int)HEROES_SKILL_INFO_COLUMN.ID, i + 1);
            skillUnlockLv[i] = (int)data.getRowDataDouble(infoRows, DATA_TABLE.HEROES_SKILL_INFO, (int)HEROES_SKILL_INFO_COLUMN.UNLOCK_LV, i + 1);
            skillValueNormal[i] = data.getRowDataDouble(infoRows, DATA_TABLE.HEROES_SKILL_INFO, (int)HEROES_SKILL_INFO_COLUMN.VALUE_NORMAL, i + 1);
            skillValueTrans[i] = data.getRowDataDouble(infoRows, DATA_TABLE.HEROES_SKILL_INFO, (int)HEROES_SKILL_INFO_COLUMN.VALUE_TRANS, i + 1);

            List<DataRow> skillRows = findRows(DATA_TABLE.HEROES_SKILL, (int)HEROES_SKILL_COLUMN.ID, skillId);
            skillTypes[i] = (int)data.getRowDataDouble(skillRows, DATA_TABLE.HEROES_SKILL, (int)HEROES_SKILL_COLUMN.TYPE_NO, 1);
            skillStates[i] = (int)data.getRowDataDouble(skillRows, DATA_TABLE.HEROES_SKILL, (int)HEROES_SKILL_COLUMN.STATE_NO, 1);
            skillIcons[i] = data.getRowData(skillRows, DATA_TABLE.HEROES_SKILL, (int)HEROES_SKILL_COLUMN.ICON, 1);
            skillName_E[i] = data.getLanguageRowData(skillRows, DATA_TABLE.HEROES_SKILL, (int)HEROES_SKILL_COLUMN.NAME_E, 1);
            skillStrings[i] = data.getLanguageRowData(skillRows, DATA_TABLE.HEROES_SKILL, (int)HEROES_SKILL_COLUMN.INFO_E, 1);
        }
    }

    /// <summary>
    /// Each hero has three equipment rows, so hero seq uses rows 3(seq-1)+1 to 3(seq-1)+3; the
    /// HERO_EQUIP user rows are numbered the same way.
    /// </summary>
    void initItems()
    {
        itemIcons = new string[ITEM_COUNT];
        itemNames = new string[ITEM_COUNT];

        item_1_opt_values = new double[ITEM_COUNT];
        item_1_opt_lv = new double[ITEM_COUNT];
        item_1_opt_types = new int[ITEM_COUNT];
        item_1_opt_states = new int[ITEM_COUNT];
        item_1_opt_strings = new string[ITEM_COUNT];

        item_2_opt_values = new double[ITEM_COUNT];
        item_2_opt_lv = new double[ITEM_COUNT];
        item_2_opt_types = new int[ITEM_COUNT];
        item_2_opt_states = new int[ITEM_COUNT];
        item_2_opt_strings = new string[ITEM_COUNT];

        for (int i = 0; i < ITEM_COUNT; i++)
        {
            int row = itemRow(i);

            itemIcons[i] = data.getGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.ICON, row);
            itemNames[i] = data.getLanguageGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.NAME_E, row);

            //item_1 opt
            item_1_opt_values[i] = data.getGameDataDouble(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.EOPTION_VALUE_1, row);
            item_1_opt_lv[i] = data.getGameDataDouble(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.EOPTION_LV_1, row);
            List<DataRow> item_1_list = findRows(DATA_TABLE.EQUIPMENT_OPTION, (int)EQUIPMENT_OPTION_COLUMN.ID, data.getGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.EOPTION_ID_1, row));
            item_1_opt_types[i] = (int)data.getRowDataDouble(item_1_list, DATA_TABLE.EQUIPMENT_OPTION, (int)EQUIPMENT_OPTION_COLUMN.TYPE_NO, 1);
            item_1_opt_states[i] = (int)data.getRowDataDouble(item_1_list, DATA_TABLE.EQUIPMENT_OPTION, (int)EQUIPMENT_OPTION_COLUMN.STATE_NO, 1);
            item_1_opt_strings[i] = data.getLanguageRowData(item_1_list, DATA_TABLE.EQUIPMENT_OPTION, (int)EQUIPMENT_OPTION_COLUMN.DESC_E, 1);

            //item_2 opt
            item_2_opt_values[i] = data.getGameDataDouble(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.EOPTION_VALUE_2, row);
            item_2_opt_lv[i] = data.getGameDataDouble(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.EOPTION_LV_2, row);
            List<DataRow> item_2_list = findRows(DATA_TABLE.EQUIPMENT_OPTION, (int)EQUIPMENT_OPTION_COLUMN.ID, data.getGameData(DATA_TABLE.EQUIPMENT, (int)EQUIPMENT_COLUMN.EOPTION_ID_2, row));
            item_2_opt_types[i] = (int)data.getRowDataDouble(item_2_list, DATA_TABLE.EQUIPMENT_OPTION, (int)EQUIPMENT_OPTION_COLUMN.TYPE_NO, 1);
            item_2_opt_states[i] = (int)data.getRowDataDouble(item_2_list, DATA_TABLE.EQUIPMENT_OPTION, (int)EQUIPMENT_OPTION_COLUMN.STATE_NO, 1);
            item_2_opt_strings[i] = data.getLanguageRowData(item_2_list, DATA_TABLE.EQUIPMENT_OPTION, (int)EQUIPMENT_OPTION_COLUMN.DESC_E, 1);
        }
    }

    /// <summary>
    /// Rebuilds every total from the saved hero level, transcend step and equipment. A hero's
    /// totals live only in this object, so a full rebuild (init true) and the call after a level-up
    /// (init false) both recount from the saved values; a bulk level-up past two unlock levels is
    /// counted right either way. def builds the view GetHeroBuffDef returns for the hero popup:
    /// equipment not owned yet shows its level-1 option values there, while its realLv stays 0 and
    /// the totals count owned equipment only, as without def.
    /// </summary>
    public void getBuffs(bool init, bool def)
    {
        initBuffValues();

        // 패시브 스킬: the hero level (VALUE) must reach UNLOCK_LV; a transcended hero (VALUE2 > 0)
        // uses VALUE_TRANS instead of VALUE_NORMAL.
        double heroLv = data.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE, seq);
        bool trans = data.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, seq) > 0;

        for (int i = 0; i < SKILL_COUNT; i++)
        {
            if (heroLv >= skillUnlockLv[i])
            {
                addValue(skillTypes[i], skillStates[i], trans ? skillValueTrans[i] : skillValueNormal[i],
                    tapValueSkill, buffValuesSkill, humanValueSkill, noachiaValueSkill, amaneValueSkill);
            }
        }

        // 장비: ACTIVE "2" means owned and VALUE is its level. Values scale as in relicBuff: the
        // base at level 1 plus one step per extra level.
        for (int i = 0; i < ITEM_COUNT; i++)
        {
            int row = itemRow(i);
            bool owned = data.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, row) == "2";
            int lv = owned ? (int)data.getUserDataDouble(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, row) : 0;

            item_1_opt_realLv[i] = lv;

            // The shown value uses level 1 for an item not owned in the def view.
            int valueLv = (lv == 0 && def) ? 1 : lv;
            if (valueLv > 0)
            {
                item_1_opt_realValues[i] = item_1_opt_values[i] + ((valueLv - 1) * item_1_opt_lv[i]);
                item_2_opt_realValues[i] = item_2_opt_values[i] + ((valueLv - 1) * item_2_opt_lv[i]);
            }

            if (lv > 0)
            {
                addValue(item_1_opt_types[i], item_1_opt_states[i], item_1_opt_realValues[i],
                    tapValueItem, buffValuesItem, humanValueItem, noachiaValueItem, amaneValueItem);
                addValue(item_2_opt_types[i], item_2_opt_states[i], item_2_opt_realValues[i],
                    tapValueItem, buffValuesItem, humanValueItem, noachiaValueItem, amaneValueItem);
            }
        }

        for (int i = 0; i < BUFF_COUNT; i++)
        {
            tapValue[i] = tapValueSkill[i] + tapValueItem[i];
            buffValues[i] = buffValuesSkill[i] + buffValuesItem[i];
            humanValue[i] = humanValueSkill[i] + humanValueItem[i];
            noachiaValue[i] = noachiaValueSkill[i] + noachiaValueItem[i];
            amaneValue[i] = amaneValueSkill[i] + amaneValueItem[i];
        }
    }

    /// <summary>
    /// Adds one skill or equipment option. type is a HERO_SKILL_BUFF_TYPE; state is the table's
    /// STATE_NO, which indexes the arrays as state minus one (as relic options do), so a state
    /// outside 1..28 throws IndexOutOfRangeException. The enemy gold, treasure box and rebirth coin
    /// types go to their own tap slots. Any other type adds nothing.
    /// </summary>
    void addValue(int type, int state, double value, double[] tap, double[] the, double[] human, double[] noachia, double[] amane)
    {
        switch ((HERO_SKILL_BUFF_TYPE)type)
        {
            case HERO_SKILL_BUFF_TYPE.TAP:
                tap[state - 1] += value;
                break;
            case HERO_SKILL_BUFF_TYPE.THE:
                the[state - 1] += value;
                break;
            case HERO_SKILL_BUFF_TYPE.HEROES:
                human[state - 1] += value;
                noachia[state - 1] += value;
                amane[state - 1] += value;
                break;
            case HERO_SKILL_BUFF_TYPE.HUMAN:
                human[state - 1] += value;
                break;
            case HERO_SKILL_BUFF_TYPE.NOACHIA:
                noachia[state - 1] += value;
                break;
            case HERO_SKILL_BUFF_TYPE.AMANE:
                amane[state - 1] += value;
                break;
            case HERO_SKILL_BUFF_TYPE.ENYEMY_GOLD:
                tap[(int)BUFF_STATE.ENEMY_GOLD] += value;
                break;
            case HERO_SKILL_BUFF_TYPE.TREASURE_BOX:
                tap[(int)BUFF_STATE.TREASUER_BOX] += value;
                break;
            case HERO_SKILL_BUFF_TYPE.REBIRTH_COIN:
                tap[(int)BUFF_STATE.REBIRTH_COIN] += value;
                break;
        }
    }

    /// <summary>
    /// 1-based EQUIPMENT row (and HERO_EQUIP option) of this hero's item i (0 attack, 1 defence,
    /// 2 accessory).
    /// </summary>
    int itemRow(int i)
    {
        return (seq - 1) * ITEM_COUNT + i + 1;
    }

    /// <summary>
    /// The rows of a game table whose column holds value, found by scanning the loaded table in
    /// table order rather than by a query.
    /// </summary>
    List<DataRow> findRows(DATA_TABLE table, int column, string value)
    {
        DataTable dataTable = data.getGameDataTable(table);
        List<DataRow> rows = new List<DataRow>();

        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            object e = null;
            if (dataTable.Rows[i].TryGetValue(dataTable.Columns[column], out e) && e != null && e.ToString().Trim() == value)
            {
                rows.Add(dataTable.Rows[i]);
            }
        }

        return rows;
    }
}
