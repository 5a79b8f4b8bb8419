/*
 * Loads per-quest save data and table values for twelve quests, then precomputes reward and
 * level-up cost tables for levels 0 to 999. Getters take 1-based quest ids and map them onto the
 * 0-based arrays.
 */
using UnityEngine;
using System;

public class HBQuestManager : MonoSingleton<HBQuestManager>
{
    private int[] currentQuestLV = new int[12];
    private int[] EnabledAutoQuest = new int[12];
    private double[] progressTime = new double[12];
    private string[] rewardType = new string[12];
    private double[] increaseValue = new double[12];
    private double[] questLvUpCost = new double[12];
    private double[] autoQuestCostType = new double[12];
    private double[] autoQuestCost = new double[12];
    private double[] maxLV = new double[12];
    /// <summary>
    /// Both tables are indexed [quest index 0–11, level 0–999]. A level of 1000 or more passed to a
    /// getter throws IndexOutOfRangeException.
    /// </summary>
    private double[,] questRewardValueArray = new double[12, 1000];
    private double[,] questIncreaseValueArray = new double[12, 1000];
    private double questLvUpValue;
    // Use this for initialization
    void Start()
    {
        ImportQuestData();
    }

    // Update is called once per frame
    void Update()
    {

    }
    #region 퀘스트 갯수
    public int GetCurrentQuestLV(int questId)
    {
        return currentQuestLV[questId - 1];
    }
    #endregion
    public double GetQuestRewardValue(int questID, int lv)
    {
        return questRewardValueArray[questID - 1, lv];
    }

    /// <summary>
    /// Returns the precomputed level-up cost from QuestLvUpCostCalculator, not the per-level
    /// increaseValue.
    /// </summary>
    public double GetQuestIncreaseValue(int questID, int lv)
    {
        return questIncreaseValueArray[questID - 1, lv];

    }

    private void ImportQuestData()
    {
        for (int i = 0; i < 12; i++)
        {
            // Save keys use the 0-based index, so quest 1 is stored as "QuestLV_0". A missing key
            // is written as 0, and the array keeps its default 0.
            if (PlayerPrefs.HasKey("QuestLV_" + i))
            {
                currentQuestLV[i] = PlayerPrefs.GetInt("QuestLV_" + i);
            }
            else
            {
                PlayerPrefs.SetInt("QuestLV_" + i, 0);
            }
            if (PlayerPrefs.HasKey("EnabledAutoQuest_" + i))
            {
                EnabledAutoQuest[i] = PlayerPrefs.GetInt("EnabledAutoQuest_" + i);
            }
            else
            {
                PlayerPrefs.SetInt("EnabledAutoQuest_" + i, 0);
            }

            // Table rows are 1-based, matching quest ids.
            progressTime[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.PROGRESS_TIME, i + 1);
            increaseValue[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.INCREASE_VALUE, i + 1);
            questLvUpCost[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.LVUP_COST, i + 1);
            autoQuestCostType[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.ENABLE_AUTO_QUEST_COST_TYPE, i + 1);
            autoQuestCost[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.ENABLE_AUTO_QUEST_COST_VALUE, i + 1);
            maxLV[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.MAX_LV, i + 1);
            string rewardCode = dataScr.Instance.getGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.REWARD_TYPE, i + 1);
            // Reward codes become the same sprite-name strings that QuestInfo's switch tests; any
            // other code leaves the entry null.
            switch (rewardCode)
            {
                case "1":
                    rewardType[i] = "icon_coin_s";
                    break;
                case "2":
                    rewardType[i] = "Money_Rebirth_Catalog";
                    break;
                case "3":
                    rewardType[i] = "Money_Topaz_01";
                    break;
            }

        }
        questLvUpValue = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.QUEST_LV_UP_VALUE);

        for (int i = 0; i < 12; i++)
        {
            for (int j = 0; j < 1000; j++)
            {
                // Example: increaseValue 5 at level 3 gives reward 15, and level 0 always gives 0.
                questRewardValueArray[i, j] = QuestRewardCalculator(i, j);
                questIncreaseValueArray[i, j] = QuestLvUpCostCalculator(i, j);
            }
        }
        Debug.LogError("finished Import Quest Data");
    }


    private double QuestRewardCalculator(int questId, int questLv)
    {
        double questReward;
        questReward = questLv * increaseValue[questId];
        return questReward;
    }

    private double QuestLvUpCostCalculator(int questId, int questLv)
    {
        double levelUpCost;
        // The cost grows geometrically: base cost 100 with questLvUpValue 1.1 at level 2 gives 100
        // * 1.21 = 121.
        levelUpCost = questLvUpCost[questId] * Math.Pow(questLvUpValue, questLv);
        return levelUpCost;
    }

}
