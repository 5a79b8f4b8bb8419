/*
 * Builds game-balance lookup tables and runs the timed quest loop for a Unity singleton component.
 * On Start it reads formula constants and per-hero and per-quest columns from dataScr, then fills
 * arrays of up to 10000 entries: player tap damage and level-up cost, enemy HP and reward per
 * stage and wave, hero attack and cost, and quest reward and level-up cost. The getters index
 * these arrays. Quest state is kept in PlayerPrefs and in in-memory arrays. QuestInit restores it,
 * LateUpdate counts the timers down and pays rewards through UserDataManager, and OnDisable writes
 * it back; relic cost, golden-enemy and number-conversion helpers round out the class.
 */
using UnityEngine;
using System;

/// <summary>
/// 기본적으로 다양한 계산을 연산하며 게임에서 사용할 중요 계수들을 가지고있다.
/// </summary>
public class BasicCalculator : MonoSingleton<BasicCalculator>
{
    // 상수값 : 플레이어 계산에 필요한 값
    double tapDamageValue1;
    double tapDamageValue2;
    double playerLvUpCostValue1;
    double playerLvUpCostValue2;

    /// <summary>
    /// Filled once by ImportPlayerData and indexed by level minus one, so levels 1 through 10000
    /// are valid; playerCostArray follows the same layout.
    /// </summary>
    double[] playerAPArray = new double[10000];
    double[] playerCostArray = new double[10000];

    // 상수값 : 에너미 계산에 필요한 값
    double enemyHpValue1;
    double enemyHpValue2;
    double enemyHpValue3;
    double bossHPIncreaseValue;
    double bossHPWeight;

    double enemyRewardValue1;
    double enemyRewardValue2;
    double enemyRewardValue3;

    double enemyAPBasic;
    double bossAPBasic;
    double enemyAPIncrease;
    double enemyAPIncreasePerStage;
    double enemyAPIncreaseMax;

    /// <summary>
    /// Indexed [stage - 1, wave - 1] for stages 1 to 10000 and waves 1 to 10. Wave index 9 holds
    /// boss values instead of regular ones, and enemyRewardArray uses the same layout.
    /// </summary>
    double[,] enemyHpArray = new double[10000, 10];
    double[,] enemyRewardArray = new double[10000, 10];

    // 상수값 : 영웅 계산에 필요한 값
    double heroAPValue1;
    double heroAPValue2;
    double heroAPValue3;
    double heroLvUpCostValue1;

    double[] heroesATK = new double[12];
    double[] heroesATKWeight = new double[12];
    double[] heroesUnlockCost = new double[12];
    double[] heroesLvUpCost = new double[12];

    double[] heroesATKTrans = new double[12];
    double[] heroesTransCost = new double[12];
    double[] heroesLvUpCostTrans = new double[12];

    double[] heroesATKTrans2nd = new double[12];
    double[] heroesTransCost2nd = new double[12];
    double[] heroesLvUpCostTrans2nd = new double[12];

    double[] heroesATKTrans3rd = new double[12];
    double[] heroesTransCost3rd = new double[12];
    double[] heroesLvUpCostTrans3rd = new double[12];

    double[] heroesATKTrans4th = new double[12];
    double[] heroesTransCost4th = new double[12];
    double[] heroesLvUpCostTrans4th = new double[12];

    /// <summary>
    /// Indexed [heroID - 1, level], where level itself is the index (0 to 9999) with no minus-one
    /// offset, unlike the player arrays. heroesCostArray matches this layout.
    /// </summary>
    double[,] heroesAPArray = new double[12, 10000];
    double[,] heroesCostArray = new double[12, 10000];

    // 상수값 : 퀘스트
    string[] questIconName = new string[12];
    string[] questName = new string[12];

    double[] progressTime = new double[12];
    string[] rewardType = new string[12];
    double[] increaseValue = new double[12];
    double[] questLvUpCost = new double[12];
    string[] autoQuestCostType = new string[12];
    double[] autoQuestCost = new double[12];
    double[] maxLV = new double[12];

    /// <summary>
    /// Per quest and per level (0 to 9999), the reward paid when that quest completes; built from
    /// QuestRewardCalculator after the hero tables exist.
    /// </summary>
    double[,] questRewardValueArray = new double[12, 10000];
    /// <summary>
    /// Despite the name, each entry is the cost of one quest level-up at that level
    /// (QuestLvUpCostCalculator), and GetQuestLvUpCostCalculatorMulti sums these entries.
    /// </summary>
    double[,] questIncreaseValueArray = new double[12, 10000];

    // 로드 데이터 : Quest
    int[] currentQuestLV = new int[12];
    /// <summary>
    /// One flag per quest, 1 when it restarts by itself after completing and 0 otherwise, mirrored
    /// in the EnabledAutoQuest_ PlayerPrefs keys.
    /// </summary>
    int[] EnabledAutoQuest = new int[12];
    /// <summary>
    /// Column 0 is a running flag, set to 1 or 0 only through QuestStartAndStop. Column 1 is the
    /// remaining time in seconds, which LateUpdate lowers while the flag is 1.
    /// </summary>
    double[,] currentProgressTime = new double[12, 2];
    double progressTimeReduction;
    double questLvUpValue;

    // Delay Update
    float delayUpdateTime = 0.1f;
    /// <summary>
    /// Holds the time passed since the last quest tick; LateUpdate runs the quest step once this
    /// exceeds delayUpdateTime, then sets it back to zero.
    /// </summary>
    float currentDelayTime;

    // Rebirth
    double relicCostWeight;
    double relicCostWeight2;
    double relicCostWeight3;

    // GoldenMonster
    double goldEnemyBasicAppearRate;
    double goldEnemyBasicRetentionTime;
    double goldEnemyHPIncrease;
    double goldEnemyHPWeight;
    double goldEnemyRewardWeight;

    /// <summary>
    /// 계산 스크립트가 실행될  때, 필요한 모든 게임 내 데이터 적용
    /// </summary>
    void Start()
    {
        // 필요 데이터 Import
        ImportPlayerData();
        // The imports run in a fixed order. ImportQuestData reads hero costs through GetHeroCost,
        // so ImportHeroesData has to fill heroesCostArray before it; moving the quest import
        // earlier would build the quest tables from zeros.
        ImportEnemyData();
        ImportHeroesData();
        ImportQuestData();
        ImportRelicData();
        ImportGoldEnemyData();
    }

    /// <summary>
    /// Logs the quest 1 reward for levels 0 through 199 via GetQuestRewardValue, one warning per
    /// level.
    /// </summary>
    void TestDebug()
    {
        for(int i=0; i<200; i++)
        {
            Debug.LogWarning("쿤 레벨 "+i+" 리워드는 "+GetQuestRewardValue(1, i));
        }
    }

    /// <summary>
    /// 퀘스트 업데이트
    /// </summary>
    void LateUpdate()
    {
        // Nothing happens, including timer accumulation, until UserDataManager returns a hero buff
        // for index 1, so quests stay paused while that data is missing.
        if (MonoSingleton<UserDataManager>.Instance.GetHeroBuff(1) != null)
        {
            // D E L A Y
            currentDelayTime += Time.deltaTime;
            // Quests are stepped by the whole accumulated time, not by the frame delta. With 60
            // fps frames of about 0.0167 s, the step fires on the seventh frame and takes roughly
            // 0.117 s off every running timer at once.
            if (currentDelayTime > delayUpdateTime)
            {
                // 퀘스트 업데이트
                for (int i = 0; i < 12; i++)
                {
                    if (GetIsStartQuest(i + 1))
                    {
                        // Only quests whose running flag is 1 are decremented. A stopped quest
                        // keeps its remaining time until it is started again.
                        currentProgressTime[i, 1] -= Convert.ToDouble(currentDelayTime);
                        if (currentProgressTime[i, 1] <= 0)
                        {
                            // Completion order is: stop the quest, reset its timer, pay the reward
                            // at the current level, then restart it only if auto-quest is on.
                            // Without the reset, a restarted quest would complete again on the
                            // next tick.
                            QuestStartAndStop(i + 1, false);

                            // 토파즈 퀘스트의 경우 준비 시간이 퀘스트 레벨 당 progressTimeReduction만큼 감소함
                            if (GetRewardType(i + 1) == "Money_Topaz_01")
                            {
                                currentProgressTime[i, 1] = progressTime[i] - (currentQuestLV[i] * progressTimeReduction);
                            }
                            else
                            {
                                // 토파즈 퀘스트가 아닌 것은 진행시간을 초기화
                                currentProgressTime[i, 1] = progressTime[i];
                            }

                            QuestRewardManager(i + 1);
                            if (EnabledAutoQuest[i] == 1)
                            {
                                QuestStartAndStop(i + 1, true);
                            }
                        }
                    }
                }

                currentDelayTime = 0;
            }
        }
    }

    /// <summary>
    /// Saves every quest's remaining time, level and auto flag to PlayerPrefs so that QuestInit can
    /// restore them on the next run. Remaining time is stored as a string via ToString.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < 12; i++)
        {
            PlayerPrefs.SetString("ProgressTimeQuest_" + i, currentProgressTime[i, 1].ToString());
            PlayerPrefs.SetInt("QuestLV_" + i, currentQuestLV[i]);
            PlayerPrefs.SetInt("EnabledAutoQuest_" + i, EnabledAutoQuest[i]);
        }
    }

    #region 계산식
    /// <summary>
    /// Rounds the stage and maps it down to the first stage of the previous ten-stage block;
    /// anything below 11 gives 1. For example, stage 25: (25 - 1) / 10 = 2, then (2 - 1) * 10 + 1 =
    /// 11. Stage 15 gives 1, and stage 31 gives 21.
    /// </summary>
    public double annihilationPenaltyStageNo(double currentStageNo)
    {
        int currentValue = DoubleToInt(currentStageNo);

        if (currentStageNo < 11)
        {
            currentValue = 1;
        }
        else
        {
            // 1~10 : 11~20 : 21~30 이런식으로 떨어지게 함수 작성
            currentValue = (currentValue - 1) / 10;
            currentValue = ((currentValue - 1) * 10) + 1;
        }

        return IntToDouble(currentValue);
    }
    #endregion

    #region 플레이어
    /// <summary>
    /// Plain table lookup; lv must be between 1 and 10000 because the array is indexed at lv - 1.
    /// </summary>
    public double GetPlayerAP(int lv)
    {
        return playerAPArray[lv - 1];
    }

    public double GetPlayerCost(int lv)
    {
        return playerCostArray[lv - 1];
    }

    /// <summary>
    /// Returns the same relic-level sum that heroes use for their extra max level.
    /// </summary>
    public double GetPlayerAddMaxLvValue()
    {
        return GetHeroAddMaxLvValue();
    }

    /// <summary>
    /// Reads the four tap-damage and level-up-cost constants first, since both calculators called
    /// in the loop depend on them. It then precomputes values for levels 1 through 10000.
    /// </summary>
    void ImportPlayerData()
    {
        tapDamageValue1 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.TAP_DAMAGE_VAL1);
        tapDamageValue2 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.TAP_DAMAGE_VAL2);
        playerLvUpCostValue1 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.PLAYER_LVUP_COST_VAL1);
        playerLvUpCostValue2 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.PLAYER_LVUP_COST_VAL2);

        for (int i = 0; i < playerAPArray.Length; i++)
        {
            playerAPArray[i] = PlayerAPCalculator(i + 1);
            playerCostArray[i] = PlayerLvUpCostCalculator(i + 1);
        }
    }

    /// <summary>
    /// 플레이어의 current Message Per Second와 Level 값에 따른 Message per tap 연산
    /// </summary>
    /// <param name="playerLv"></param>
    /// <returns></returns>
    public double PlayerAPCalculator(int playerLv)
    {
        // Computes tapDamageValue1 * level * tapDamageValue2^level. For level 3 this is
        // tapDamageValue1 * 3 * tapDamageValue2^3, so growth is exponential once tapDamageValue2
        // is above 1.
        double result = (tapDamageValue1 * playerLv * (Math.Pow(tapDamageValue2, playerLv)));
        return result;
    }

    /// <summary>
    /// 플레이어 Level Up Fee 계산 식
    /// </summary>
    /// <param name="playerLv"></param>
    /// <returns></returns>
    public double PlayerLvUpCostCalculator(int playerLv)
    {
        // Same shape as the tap damage formula, using the two level-up cost constants: value1 *
        // level * value2^level.
        double result = (playerLvUpCostValue1 * playerLv * (Math.Pow(playerLvUpCostValue2, playerLv)));
        return result;
    }
    #endregion

    #region 몬스터
    /// <summary>
    /// Convert.ToInt32 rounds to the nearest integer (ties go to even) rather than truncating.
    /// Stage and wave are 1-based, and wave 10 returns the boss HP; there is no clamp for values
    /// below 1 here.
    /// </summary>
    public double GetEnemyHP(double stageNo, double waveNo)
    {
        int stage;
        int wave;

        stage = System.Convert.ToInt32(stageNo);
        wave = System.Convert.ToInt32(waveNo);

        return enemyHpArray[stage - 1, wave - 1];
    }

    /// <summary>
    /// Unlike GetEnemyHP, it raises a stage or wave at or below zero to 1 before indexing, so stage
    /// 0 reads the stage 1 entry.
    /// </summary>
    public double GetEnemyReward(double stageNo, double waveNo)
    {
        int stage = System.Convert.ToInt32(stageNo);
        int wave = System.Convert.ToInt32(waveNo);

        if(stage <= 0) { stage = 1; }
        if(wave <= 0) { wave = 1; }

        return enemyRewardArray[stage - 1, wave - 1];
    }

    /// <summary>
    /// The AP constants read here are used only by EnemyAPIncreaseCalculator at call time. The HP
    /// and reward constants feed the 10000 × 10 table built below.
    /// </summary>
    void ImportEnemyData()
    {
        // Enemy HP Value
        enemyHpValue1 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.ENEMY_HP_VAL1);
        enemyHpValue2 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.ENEMY_HP_VAL2);
        enemyHpValue3 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.ENEMY_HP_VAL3);
        bossHPIncreaseValue = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.BOSS_HP_INC);
        bossHPWeight = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.BOSS_HP_WEIGHT);

        // Enemy Reward Value
        enemyRewardValue1 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.ENEMY_REWARD_VAL1);
        enemyRewardValue2 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.ENEMY_REWARD_VAL2);
        enemyRewardValue3 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.ENEMY_REWARD_VAL3);

        ////enemyAP Value
        enemyAPIncrease = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.EnemyAP_Increase);
        enemyAPIncreasePerStage = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.EnemyAP_IncreasePerStage);
        enemyAPIncreaseMax = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.EnemyAP_IncreaseMax);
        enemyAPBasic = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.Enemy_BasicAP);
        bossAPBasic = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.Boss_BasicAP);

        for (int i = 0; i < 10000; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                // Waves 1 to 9 (j 0 to 8) use the regular formulas. The tenth column (j = 9) is
                // filled by the boss calculators.
                if (j < 9)
                {
                    enemyHpArray[i, j] = EnemyHPCalculator(i + 1, j + 1);
                    enemyRewardArray[i, j] = EnemyRewardCalculator(i + 1, j + 1);
                }                    
                // WaveNo = 10, Boss HP & Reward...
                else
                {
                    enemyHpArray[i, j] = BossHPCalculator(i + 1);
                    enemyRewardArray[i, j] = BossRewardCalculator(i + 1);
                }
            }
        }
    }

    /// <summary>
    /// 몬스터 HP 수치 계산
    /// </summary>
    /// <param name="stageNo"></param>
    /// <param name="waveNo"></param>
    /// <returns></returns>
    public double EnemyHPCalculator(int stageNo, int waveNo)
    {
        // Uses n = (stage - 1) * enemyHpValue2 + wave as a running wave count, and returns
        // enemyHpValue1 * n * enemyHpValue3^n. If enemyHpValue2 is 10, stage 2 wave 3 gives n =
        // 13.
        double result = (enemyHpValue1 * (((stageNo - 1) * enemyHpValue2) + waveNo) * (Math.Pow(enemyHpValue3, ((stageNo - 1) * enemyHpValue2) + waveNo)));
        return result;
    }

    /// <summary>
    /// 몬스터 보상 수치 계산
    /// </summary>
    /// <param name="stageNo"></param>
    /// <param name="waveNo"></param>
    /// <returns></returns>
    public double EnemyRewardCalculator(int stageNo, int waveNo)
    {
        double result = ((enemyRewardValue1 * (((stageNo - 1) * enemyRewardValue2)) + waveNo) * (Math.Pow(enemyRewardValue3, ((stageNo - 1) * enemyRewardValue2) + waveNo)));
        return result;
    }

    /// <summary>
    /// 보스 HP 수치 계산
    /// </summary>
    /// <param name="stageNo"></param>
    /// <returns></returns>
    public double BossHPCalculator(int stageNo)
    {
        // Starts from the regular wave-10 HP of the stage, then multiplies it by
        // bossHPIncreaseValue * (1 + bossHPWeight * (stage - 1)). At stage 1 the multiplier is
        // just bossHPIncreaseValue, and it grows linearly from there.
        double result = EnemyHPCalculator(stageNo, 10);
        result *= bossHPIncreaseValue * (1 + (bossHPWeight * (stageNo - 1)));
        return result;
    }

    /// <summary>
    /// 보스 Reward 수치 계산
    /// </summary>
    /// <param name="stageNo"></param>
    /// <returns></returns>
    public double BossRewardCalculator(int stageNo)
    {
        // Scales the wave-10 reward by the same bossHPIncreaseValue and bossHPWeight factor that
        // BossHPCalculator applies to HP.
        double result = EnemyRewardCalculator(stageNo, 10);
        result *= bossHPIncreaseValue * (1 + (bossHPWeight * (stageNo - 1)));
        return result;
    }

    /// <summary>
    /// Adds a stage bonus only once stage * enemyAPIncreasePerStage reaches 1. The bonus is
    /// (int)(stage * perStage * increase), capped at enemyAPIncreaseMax. For example, perStage 0.1,
    /// increase 2 and stage 25 give 2.5 ≥ 1 and a bonus of 5. The boss or normal base AP is then
    /// added, both truncated to int.
    /// </summary>
    public int EnemyAPIncreaseCalculator(int stageNo, bool isBoss)
    {
        int result = 0;
        if(stageNo * enemyAPIncreasePerStage >= 1)
        {
            result = (int)(stageNo * enemyAPIncreasePerStage * enemyAPIncrease);
            if(result > enemyAPIncreaseMax)
            {
                result = (int)enemyAPIncreaseMax;
            }
        }

        if (isBoss)
        {
            result += (int)bossAPBasic;
        }
        else
        {
            result += (int)enemyAPBasic;
        }
        return result;
    }
    #endregion

    #region 영웅
    /// <summary>
    /// The level is used directly as the index, so levels 0 to 9999 are valid; heroID is 1-based.
    /// </summary>
    public double GetHeroAP(int heroID, int lv)
    {
        return heroesAPArray[heroID - 1, lv];
    }

    /// <summary>
    /// Level 0 holds the unlock cost and levels 1000 to 4000 in steps of 1000 hold transcendence
    /// costs, as built by HeroLvUpCostCalculator.
    /// </summary>
    public double GetHeroCost(int heroID, int lv)
    {
        return heroesCostArray[heroID - 1, lv];
    }

    /// <summary>
    /// Returns the raw VALUE2 string stored for the hero in user data, unparsed;
    /// GetHeroCurrentMaxLv parses the same field as an int.
    /// </summary>
    public string GetHeroTransLv(int heroID)
    {
        string transLv = dataScr.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, heroID);
        return transLv;
    }

    /// <summary>
    /// 영웅 스킬 연산 시 활용하기 위한 캡핑이 걸린 레벨 데이터
    /// </summary>
    /// <param name="heroID"></param>
    /// <returns></returns>
    public int GetHeroCurrentMaxLv(int heroID)
    {
        // 특성 해금 횟수
        int transNum = StringToInt(dataScr.Instance.getUserData(USER_ROW.HERO, USER_COLUMN.VALUE2, heroID));
        // 10차 특성 해금 시 Level은 10000까지 도달 가능하며 4차 특성 해금 시 Level 5000, 1차 특성 해금 시 Level 2000
        transNum = (transNum + 1) * 1000;
        // 실제 레벨
        int lv = DoubleToInt(MonoSingleton<heroInfo>.Instance.getHeroLevel(heroID, ADD_KIND.ALL));

        // 특성 해금 캡핑 적용
        int max = 1000;
        // Returns the smaller of the hero's rounded level and the transcendence cap, (count + 1) *
        // 1000. With one transcendence and level 2500, the cap is 2000 and 2000 is returned. The
        // initial 1000 is always replaced by one branch or the other.
        if (lv >= transNum)
        {
            max = transNum;
        }
        else
        {
            max = lv;
        }

        return max;
    }

    /// <summary>
    /// Sums the user's VALUE for every relic, one row per row of the RELICS game table (rows 1 to
    /// Count). An empty relic table gives 0.
    /// </summary>
    public double GetHeroAddMaxLvValue()
    {
        double result = 0;
        for (int i = 0; i < dataScr.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; i++)
        {
            result += dataScr.Instance.getUserDataDouble(USER_ROW.RELICS, USER_COLUMN.VALUE, i + 1);
        }

        return result;
    }

    /// <summary>
    /// 장비 1,2,3번은 해당 캐릭터에 대한 장비
    /// </summary>
    /// <param name="heroID">0, 1, 2, ... , 10, 11</param>
    /// <returns></returns>
    public double GetHeroAddBasicLvValue(int heroID)
    {
        // heroID is 0-based here. It covers equipment rows heroID * 3 + 1 to heroID * 3 + 3, so
        // heroID 2 reads rows 7, 8 and 9. A row's VALUE is added only when its ACTIVE string is
        // exactly "2".
        double result = 0;
        for (int i = 0 + (heroID * 3); i < 3 + (heroID * 3); i++)
        {
            if (i == heroID * 3)
            {
                if (dataScr.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, i + 1) == "2")
                {
                    result += StringToDouble(dataScr.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, i + 1));
                }
            }
            else if (i == heroID * 3 + 1)
            {
                if (dataScr.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, i + 1) == "2")
                {
                    result += StringToDouble(dataScr.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, i + 1));
                }
            }
            else
            {
                if (dataScr.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.ACTIVE, i + 1) == "2")
                {
                    result += StringToDouble(dataScr.Instance.getUserData(USER_ROW.HERO_EQUIP, USER_COLUMN.VALUE, i + 1));
                }                
            }
        }

        return result;
    }

    /// <summary>
    /// Returns one fixed color, RGB (1, 0.8, 0.5) with alpha 1, for every hero.
    /// </summary>
    public Color GetHeroRimColor(int heroID)
    {
        Color newColor = new Color(1, 0.8f, 0.5f);
        return newColor;
    }

    /// <summary>
    /// Loads the per-hero columns for game-table rows 1 to 12 into arrays indexed by row - 1. The
    /// later loop then precomputes attack and cost for levels 0 to 9999 per hero.
    /// </summary>
    void ImportHeroesData()
    {
        // Value : HERO AP
        heroAPValue1 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.HERO_AP_VAL1);
        heroAPValue2 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.HERO_AP_VAL2);
        heroAPValue3 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.HERO_AP_VAL3);
        heroLvUpCostValue1 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.HERO_LVUP_COST_VAL1);

        // Array - ATK / ATKWeight
        for (int i = 0; i < 12; i++)
        {
            heroesATK[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ATK, i + 1);
            heroesATKWeight[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ATK_WEIGHT, i + 1);
            heroesUnlockCost[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.GOLD_UNLOCK, i + 1);
            heroesLvUpCost[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.GOLD_LV, i + 1);
            heroesATKTrans[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_ATK, i + 1);
            heroesTransCost[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_COST, i + 1);
            heroesLvUpCostTrans[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_GOLD_LV, i + 1);

            // 2차, 3차, 4차 Trans
            heroesATKTrans2nd[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_ATK_2ND, i + 1);
            heroesTransCost2nd[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_COST_2ND, i + 1);
            heroesLvUpCostTrans2nd[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_GOLD_2ND, i + 1);
            heroesATKTrans3rd[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_ATK_3RD, i + 1);
            heroesTransCost3rd[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_COST_3RD, i + 1);
            heroesLvUpCostTrans3rd[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_GOLD_3RD, i + 1);
            heroesATKTrans4th[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_ATK_4TH, i + 1);
            heroesTransCost4th[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_COST_4TH, i + 1);
            heroesLvUpCostTrans4th[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_GOLD_4TH, i + 1);
        }

        // Hero AP & Cost, 10000 master data
        for (int i = 0; i < 12; i++)
        {
            // The inner index j is the hero level itself, starting at 0, which matches the
            // un-offset lookups in GetHeroAP and GetHeroCost.
            for (int j = 0; j < 10000; j++)
            {
                heroesAPArray[i, j] = HeroAPCalculator(i + 1, j);
                heroesCostArray[i, j] = HeroLvUpCostCalculator(i + 1, j);
            }
        }
    }

    /// <summary>
    /// Picks the attack base by level band: up to 1000 uses the base ATK, 1001 to 2000 the first
    /// transcendence ATK, and so on, with the fourth transcendence ATK above 4000. The result is
    /// atk * lv * heroAPValue1 * heroAPValue2^lv * weight * heroAPValue3, so level 0 gives 0.
    /// </summary>
    public double HeroAPCalculator(int heroID, int heroLV)
    {
        double result;

        if (heroLV <= 1000)
        {
            result = ((heroesATK[heroID - 1] * heroLV * heroAPValue1) * (Math.Pow(heroAPValue2, heroLV) * (heroesATKWeight[heroID - 1] * heroAPValue3)));
        }
        else if(heroLV <= 2000)
        {
            result = ((heroesATKTrans[heroID - 1] * heroLV * heroAPValue1) * (Math.Pow(heroAPValue2, heroLV) * (heroesATKWeight[heroID - 1] * heroAPValue3)));
        }
        else if (heroLV <= 3000)
        {
            result = ((heroesATKTrans2nd[heroID - 1] * heroLV * heroAPValue1) * (Math.Pow(heroAPValue2, heroLV) * (heroesATKWeight[heroID - 1] * heroAPValue3)));
        }
        else if (heroLV <= 4000)
        {
            result = ((heroesATKTrans3rd[heroID - 1] * heroLV * heroAPValue1) * (Math.Pow(heroAPValue2, heroLV) * (heroesATKWeight[heroID - 1] * heroAPValue3)));
        }
        else
        {
            result = ((heroesATKTrans4th[heroID - 1] * heroLV * heroAPValue1) * (Math.Pow(heroAPValue2, heroLV) * (heroesATKWeight[heroID - 1] * heroAPValue3)));
        }

        return result;
    }

    public double HeroLvUpCostCalculator(int heroID, int heroLV)
    {
        double result;

        // Exact multiples of 1000 (0, 1000, 2000, 3000, 4000) return a flat unlock or
        // transcendence cost. Other levels use bandCost * lv * heroLvUpCostValue1^lv, with the
        // band set by the last boundary passed. For example, level 1500 uses heroesLvUpCostTrans.
        if (heroLV == 0)
        {
            result = heroesUnlockCost[heroID - 1];
        }
        else if (heroLV < 1000)
        {
            result = heroesLvUpCost[heroID - 1] * heroLV * (Math.Pow(heroLvUpCostValue1, heroLV));
        }
        else if (heroLV == 1000)
        {
            result = heroesTransCost[heroID - 1];
        }
        else if (heroLV < 2000)
        {
            result = heroesLvUpCostTrans[heroID - 1] * heroLV * (Math.Pow(heroLvUpCostValue1, heroLV));
        }
        else if (heroLV == 2000)
        {
            result = heroesTransCost2nd[heroID - 1];
        }
        else if (heroLV < 3000)
        {
            result = heroesLvUpCostTrans2nd[heroID - 1] * heroLV * (Math.Pow(heroLvUpCostValue1, heroLV));
        }
        else if (heroLV == 3000)
        {
            result = heroesTransCost3rd[heroID - 1];
        }
        else if (heroLV < 4000)
        {
            result = heroesLvUpCostTrans3rd[heroID - 1] * heroLV * (Math.Pow(heroLvUpCostValue1, heroLV));
        }
        else if (heroLV == 4000)
        {
            result = heroesTransCost4th[heroID - 1];
        }
        else
        {
            result = heroesLvUpCostTrans4th[heroID - 1] * heroLV * (Math.Pow(heroLvUpCostValue1, heroLV));
        }
        return result;
    }
    #endregion

    #region 퀘스트
    /// <summary>
    /// Quest getters take a 1-based questID from 1 to 12 and index the 12-entry arrays at questID -
    /// 1.
    /// </summary>
    public string GetQuestIcon(int questID)
    {
        return questIconName[questID - 1];
    }

    public string GetQuestName(int questID)
    {
        return questName[questID - 1];
    }

    public double GetProgressTime(int questID)
    {
        return progressTime[questID - 1];
    }

    public string GetRewardType(int questID)
    {
        return rewardType[questID - 1];
    }

    public double GetIncreaseValuePerLv(int questID)
    {
        return increaseValue[questID - 1];
    }

    public string GetAutoQuestCostType(int questID)
    {
        return autoQuestCostType[questID - 1];
    }

    public double GetAutoQuestCost(int questID)
    {
        return autoQuestCost[questID - 1];
    }

    public double GetQuestMaxLv(int questID)
    {
        return maxLV[questID - 1];
    }

    public int GetCurrentQuestLV(int questID)
    {
        return currentQuestLV[questID - 1];
    }

    public int GetEnabledAutoQuest(int questID)
    {
        return EnabledAutoQuest[questID - 1];
    }

    /// <summary>
    /// Returns the remaining seconds (column 1), not the running flag.
    /// </summary>
    public double GetCurrentProgressTime(int questID)
    {
        return currentProgressTime[questID - 1, 1];
    }

    /// <summary>
    /// A quest counts as running only when its column-0 flag is exactly 1.
    /// </summary>
    public bool GetIsStartQuest(int questID)
    {
        if(currentProgressTime[questID - 1, 0] == 1)
        {
            return true;
        }
        else
        {
            return false;
        }        
    }

    /// <summary>
    /// At multiples of 1000, including 0, the entry for that level is returned; otherwise the next
    /// level's entry is used. Levels 999 and 1000 both read index 1000, and 1001 reads 1002.
    /// </summary>
    public double GetQuestRewardValue(int questID, int lv)
    {
        // 1000, 2000 .... 1차, 2차 트랜스시 멈추고 해당 스피드를 유지
        if (lv % 1000 == 0)
        {
            return questRewardValueArray[questID - 1, lv];
        }
        else
        {
            return questRewardValueArray[questID - 1, lv + 1];
        }        
    }

    public double GetQuestIncreaseValue(int questID, int lv)
    {
        return questIncreaseValueArray[questID - 1, lv];
    }

    /// <summary>
    /// Computes the same reduced duration that LateUpdate and QuestInit assign to topaz quests. For
    /// example, a 600 s base with level 10 and a reduction of 5 gives 550 s.
    /// </summary>
    public double GetTopazQuestProgressTime(int questID)
    {
        double result = progressTime[questID - 1] - (currentQuestLV[questID - 1] * progressTimeReduction);

        return result;
    }

    /// <summary>
    /// A read-only property, despite its method-like name.
    /// </summary>
    public double GetProgressTimeReduction
    {
        get
        {
            return progressTimeReduction;
        }
    }

    /// <summary>
    /// The gain in reward from levelling up by lvUpValue is read through GetQuestRewardValue, so it
    /// shares that method's level offset.
    /// </summary>
    public double GetQuestLvUpRewardValue(int questID, int lvUpValue)
    {
        int currentLv = GetCurrentQuestLV(questID);

        // Lv에 따른 기대 보상 Double
        double result = GetQuestRewardValue(questID, currentLv + lvUpValue) - GetQuestRewardValue(questID, currentLv);

        // Gains below 1, including negative ones, are reported as 0.
        if(result < 1)
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Everything the reward and cost tables need is loaded in the first loop, before the tables
    /// are built. rewardType drives QuestRewardCalculator, and questLvUpCost feeds
    /// QuestLvUpCostCalculator.
    /// </summary>
    void ImportQuestData()
    {
        // Import Contents
        for (int i = 0; i < 12; i++)
        {
            questIconName[i] = dataScr.Instance.getGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.ICON, i + 1);
            questName[i] = dataScr.Instance.getLanguageGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.QUEST_NAME_E, i + 1);
            progressTime[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.PROGRESS_TIME, i + 1);
            // Reads the same formula cell on every iteration, so the topaz time reduction is one
            // shared value, not a per-quest value; questLvUpValue below is handled the same way.
            progressTimeReduction = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.QUEST_REWARD_TOPAZ_TIME);
            rewardType[i] = SelectTypeOfGoods(dataScr.Instance.getGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.REWARD_TYPE, i + 1));
            increaseValue[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.INCREASE_VALUE, i + 1);
            questLvUpCost[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.LVUP_COST, i + 1);
            questLvUpValue = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.QUEST_LV_UP_VALUE);
            autoQuestCostType[i] = SelectTypeOfGoods(dataScr.Instance.getGameData(DATA_TABLE.QUEST, (int)QUEST_COLUMN.ENABLE_AUTO_QUEST_COST_TYPE, i + 1));
            autoQuestCost[i] = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.ENABLE_AUTO_QUEST_COST_VALUE, i + 1);
            // The table's cost value is treated as a quest level. It is replaced by the level-up
            // cost at that level, which needs questLvUpCost[i] from this iteration and the hero
            // cost table.
            autoQuestCost[i] = QuestLvUpCostCalculator(i + 1, DoubleToInt(autoQuestCost[i]));
            // Max level depends on relic and equipment user data, so it is taken from those values
            // at import time and not recomputed later by this loop.
            InitQuestMaxLv(i + 1);
        }

        // Import Value 
        for (int i = 0; i < 12; i++)
        {
            for (int j = 0; j < 10000; j++)
            {
                // Quest i + 1 reads hero i + 1's cost table, so quest and hero rows are paired by
                // index.
                questRewardValueArray[i, j] = QuestRewardCalculator(i + 1, j);
                questIncreaseValueArray[i, j] = QuestLvUpCostCalculator(i + 1, j);
            }
        }

        // Restoring saved progress comes last because it reads rewardType and progressTime, both
        // filled above.
        QuestInit();
    }

    /// <summary>
    /// Creates any missing PlayerPrefs keys with defaults (full duration, level 0, auto off) first,
    /// so the reads that follow never fall back to the built-in PlayerPrefs defaults.
    /// </summary>
    void QuestInit()
    {
        for (int i = 0; i < 12; i++)
        {
            if (!PlayerPrefs.HasKey("ProgressTimeQuest_" + i))
            {
                PlayerPrefs.SetString("ProgressTimeQuest_" + i, progressTime[i].ToString());
            }

            if (!PlayerPrefs.HasKey("QuestLV_" + i))
            {
                PlayerPrefs.SetInt("QuestLV_" + i, 0);
            }

            if (!PlayerPrefs.HasKey("EnabledAutoQuest_" + i))
            {
                PlayerPrefs.SetInt("EnabledAutoQuest_" + i, 0);
            }

            currentQuestLV[i] = PlayerPrefs.GetInt("QuestLV_" + i);

            // Topaz quests always get a fresh timer computed from their level, and the saved
            // remaining time is overwritten. The other quest types resume from the saved remaining
            // time.
            if(GetRewardType(i+1) == "Money_Topaz_01")
            {
                currentProgressTime[i, 1] = progressTime[i] - (currentQuestLV[i] * progressTimeReduction);
                PlayerPrefs.SetString("ProgressTimeQuest_" + i, currentProgressTime[i, 1].ToString());
            }
            else
            {
                currentProgressTime[i, 1] = StringToDouble(PlayerPrefs.GetString("ProgressTimeQuest_" + i));
            }

            // Every quest is first marked stopped; it is restarted below only if it had progress
            // or auto is on.
            QuestStartAndStop(i + 1, false);
            currentProgressTime[i, 0] = 0;
            EnabledAutoQuest[i] = PlayerPrefs.GetInt("EnabledAutoQuest_" + i);

            // Lv이 0일 때, 오토퀘스트, 시간초기화 (에러 방지)
            if (currentQuestLV[i] == 0)
            {
                // A level-0 quest gets auto turned off and its timer reset to the full duration.
                // Because of this, the start check below leaves it stopped.
                DisableAutoQuest(i + 1);
                PlayerPrefs.SetString("ProgressTimeQuest_" + i, progressTime[i].ToString());
                currentProgressTime[i, 1] = Convert.ToDouble(PlayerPrefs.GetString("ProgressTimeQuest_" + i));
            }

            // 식 규모 관련(식 오른쪽에 따라서 왼쪽 값의 타입이 결정)
            if (currentProgressTime[i, 1] < progressTime[i] || EnabledAutoQuest[i] == 1)
            {
                // A quest restarts when its timer was partly used (remaining time below full) or
                // its auto flag is set. A quest saved at exactly full time with auto off stays
                // idle.
                QuestStartAndStop(i + 1, true);
            }
        }

        // Init Quest가 완료 됐을 때에만 Enabled AutoQuest가 Loading되도록 처리
        // LoadingScene으로 넘어갔을 때 생성되는 것이 HBAutoQuestManager
        if (HBAutoQuestManager.Instance != null)
        {
            // The auto-quest manager is initialized only if it already exists, and only after
            // every quest's state above is restored.
            HBAutoQuestManager.Instance.InitializeAutoQuest();
        }
    }

    /// <summary>
    /// Clears level, auto flag and timer both in PlayerPrefs and in memory, then reruns QuestInit.
    /// With level 0 and a full timer, every quest ends up stopped.
    /// </summary>
    public void ResetQuestData()
    {
        Debug.LogWarning("Rebirth~ QuestData Reset");
        for (int i = 0; i < 12; i++)
        {
            PlayerPrefs.SetInt("QuestLV_" + i, 0);
            PlayerPrefs.SetInt("EnabledAutoQuest_" + i, 0);
            PlayerPrefs.SetString("ProgressTimeQuest_" + i, progressTime[i].ToString());

            currentQuestLV[i] = 0;
            EnabledAutoQuest[i] = 0;
            currentProgressTime[i, 1] = progressTime[i];
        }

        QuestInit();
    }

    public void InitQuestMaxLv(int questID)
    {
        double overrideValue = dataScr.Instance.getGameDataDouble(DATA_TABLE.QUEST, (int)QUEST_COLUMN.MAX_LV, questID);
        double heroBasicMaxLvValue = dataScr.Instance.getGameDataDouble(DATA_TABLE.HEROES, (int)HEROES_COLUMN.TRANS_MAX_LV, questID);

        // A MAX_LV value of 9999 means the max level is derived from other data. It is then the
        // hero row's TRANS_MAX_LV plus the relic sum plus the equipment bonus for that hero. Any
        // other value is used as is.
        if (overrideValue == 9999)
        {
            maxLV[questID - 1] = heroBasicMaxLvValue + GetHeroAddMaxLvValue() + GetHeroAddBasicLvValue(questID - 1);
        }
        else
        {
            maxLV[questID - 1] = overrideValue;
        }
    }

    /// <summary>
    /// Level-ups are written to PlayerPrefs right away, while the remaining time is saved only by
    /// OnDisable or QuestInit.
    /// </summary>
    public void QuestLvUp(int questID, int lvUpNum)
    {
        // 현재 Lv
        int currentLv = currentQuestLV[questID - 1];

        // 퀘스트 레벨업 시, MaxLv을 넘지 않도록 보험 처리
        int maxLv = System.Convert.ToInt32(maxLV[questID - 1]);

        // 계산된 결과 Lv
        int resultValue = currentLv + lvUpNum;

        // The level is clamped to maxLV, and the topaz timer below is reduced by the levels
        // actually gained.
        if (resultValue > maxLv)
        {
            resultValue = maxLv;
        }

        currentQuestLV[questID - 1] = resultValue;
        PlayerPrefs.SetInt("QuestLV_" + (questID - 1), currentQuestLV[questID - 1]);

        // 토파즈 퀘스트의 경우에 레벨업 시 진행 시간을 progressTimeReduction만큼 줄인다.(레벨업 시 불연속 재생 조작)
        if (GetRewardType(questID) == "Money_Topaz_01")
        {
            // For example, at level 8 with lvUpNum 5 and a max of 10, the level becomes 10 and the
            // timer drops by 2 * progressTimeReduction, not 5. This can push the timer to zero or
            // below, and LateUpdate then completes the quest on its next tick.
            currentProgressTime[questID - 1, 1] -= (resultValue - currentLv) * progressTimeReduction;
        }
    }

    /// <summary>
    /// 퀘스트 보상 수치 계산
    /// </summary>
    /// <param name="questId"></param>
    /// <param name="questLv"></param>
    /// <returns></returns>
    double QuestRewardCalculator(int questId, int questLv)
    {
        double result;
        // Gold quests pay increaseValue times the paired hero's cost at level - 1, with a minimum
        // of 1; level 0 pays 0.
        if (GetRewardType(questId) == "icon_coin_s")
        {
            if (questLv == 0)
            {
                result = 0;
            }
            else
            {
                result = (GetIncreaseValuePerLv(questId) * (GetHeroCost(questId, questLv - 1)));
                if(result < 1)
                {
                    result = 1;
                }
            }
        }
        else if(GetRewardType(questId) == "Money_Topaz_01")
        {
            // 주어지는 토파즈 개수
            result = GetIncreaseValuePerLv(questId);

            // Lv 0의 경우, JS에서 에러처리하여 오류발생해도 해당 퀘스트는 0만큼만 토파즈를 얻음
            // 따라서 Lv0의 경우, 특별하게 보상을 0로 받도록 처리함
            if(questLv == 0)
            {
                result = 0;
            }
        }
        else
        {
            // Any other reward type, including an unmapped empty one, pays level * increaseValue,
            // for example level 4 with increase 2.5 gives 10.
            result = ((questLv) * GetIncreaseValuePerLv(questId));
        }
        return result;
    }

    /// <summary>
    /// Cost of the next level-up at questLv: the quest's cost factor times the paired hero's cost
    /// at that same level.
    /// </summary>
    double QuestLvUpCostCalculator(int questId, int questLv)
    {
        double result = (questLvUpCost[questId - 1] * GetHeroCost(questId, questLv));
        return result;
    }

    /// <summary>
    /// The default true starts the quest. Starting only sets the flag; the remaining time is left
    /// as it is.
    /// </summary>
    public void QuestStartAndStop(int questID, bool isStart = true)
    {
        if (isStart)
        {
            currentProgressTime[questID - 1, 0] = 1;
        }
        else
        {
            currentProgressTime[questID - 1, 0] = 0;
        }
    }

    /// <summary>
    /// The payout reads questRewardValueArray at the current level directly, without the level
    /// offset used by GetQuestRewardValue. A reward type with no matching case pays nothing.
    /// </summary>
    void QuestRewardManager(int questID)
    {
        string rewardType = this.rewardType[questID - 1];
        switch (rewardType)
        {
            case "icon_coin_s":
                UserDataManager.Instance.addGold(questRewardValueArray[questID - 1, currentQuestLV[questID - 1]], true, 0);
                break;

            case "Money_Rebirth_Catalog":
                UserDataManager.Instance.addGarnet(questRewardValueArray[questID - 1, currentQuestLV[questID - 1]]);
                break;

            case "Money_Topaz_01":
                UserDataManager.Instance.addJewel(questRewardValueArray[questID - 1, currentQuestLV[questID - 1]], (jewel) =>
                {
                    Debug.Log("토파즈 들어왔음");
                });
                break;
        }
    }

    /// <summary>
    /// The value is written to PlayerPrefs first and then read back, which keeps memory and storage
    /// in step; DisableAutoQuest does the same with 0.
    /// </summary>
    public void EnableAutoQuest(int questID)
    {
        PlayerPrefs.SetInt("EnabledAutoQuest_" + (questID - 1), 1);
        EnabledAutoQuest[questID - 1] = PlayerPrefs.GetInt("EnabledAutoQuest_" + (questID - 1));
    }

    public void DisableAutoQuest(int questID)
    {
        PlayerPrefs.SetInt("EnabledAutoQuest_" + (questID - 1), 0);
        EnabledAutoQuest[questID - 1] = PlayerPrefs.GetInt("EnabledAutoQuest_" + (questID - 1));
    }

    /// <summary>
    /// Adds up the per-level costs from the current level upward for multiNum levels, so the result
    /// is the price of a multi-level purchase.
    /// </summary>
    public double GetQuestLvUpCostCalculatorMulti(int questID, int multiNum)
    {
        double result = 0;

        int currentLv = currentQuestLV[questID - 1];

        // 퀘스트 레벨업 시, MaxLv을 넘지 않도록 보험 처리
        int maxLv = System.Convert.ToInt32(maxLV[questID - 1]);

        // 계산된 결과 Lv
        int resultValue = currentLv + multiNum;

        if (resultValue > maxLv)
        {
            // The purchase is clamped at max level. For example, at current 5 with multiNum 10 and
            // max 8, only indices 5, 6 and 7 are summed. If the quest is already at or above max,
            // the loop does not run and the total is 0.
            multiNum = maxLv - currentLv;
        }

        for (int i = 0; i < multiNum; i++)
        {
            result += questIncreaseValueArray[questID - 1, (currentLv + i)];
        }

        return result;
    }

    /// <summary>
    /// Maps the quest table's numeric reward code to the type names compared elsewhere in this
    /// class: "1" to gold, "2" to the rebirth currency and "3" to topaz.
    /// </summary>
    string SelectTypeOfGoods(string checkTypeValue)
    {
        string result = string.Empty;
        switch (checkTypeValue)
        {
            case "1":
                result = "icon_coin_s";
                break;

            case "2":
                result = "Money_Rebirth_Catalog";
                break;

            case "3":
                result = "Money_Topaz_01";
                break;

            // Unknown codes leave the empty string, which matches no case in QuestRewardManager.
            default:
                break;
        }

        return result;
    }
    #endregion

    #region 이미 제작된 계산 함수
    /// <summary>
    /// 계산식 : 시간을 시:분:초 양식으로 표기해주는 함수
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public string TimeDisplay(double time)
    {
        // Rounds to whole seconds, then splits them into hours, minutes and seconds. For example,
        // 3725 s gives 1 h 2 min 5 s, shown as "01:02:05".
        int timeValue = System.Convert.ToInt32(time);

        int hour;
        int min;
        int sec;

        sec = timeValue;
        min = sec / 60;
        hour = min / 60;
        sec %= 60;
        min %= 60;

        string cHour;
        string cMin;
        string cSec;

        // Each field below 10 gets a leading "0". Hours are not capped, so 100 or more hours print
        // three or more digits.
        if (hour < 10)
        {
            cHour = "0";
        }
        else
        {
            cHour = string.Empty;
        }
        if (min < 10)
        {
            cMin = "0";
        }
        else
        {
            cMin = string.Empty;
        }
        if (sec < 10)
        {
            cSec = "0";
        }
        else
        {
            cSec = string.Empty;
        }

        return (cHour + hour +":" + cMin + min + ":" + cSec + sec.ToString());
    }
    #endregion

    #region 연산식
    /// <summary>
    /// int 자료형 숫자를 string 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="intValue"></param>
    /// <returns></returns>
    public string IntToString(int intValue)
    {
        return intValue.ToString();
    }

    /// <summary>
    /// float 자료형 숫자를 string 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="floatValue"></param>
    /// <returns></returns>
    public string FloatToString(float floatValue)
    {
        return floatValue.ToString();
    }

    /// <summary>
    /// int 자료형 숫자를 float 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="intValue"></param>
    /// <returns></returns>
    public float IntToFloat(int intValue)
    {
        return intValue;
    }

    /// <summary>
    /// float 자료형 숫자를 int 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="floatValue"></param>
    /// <returns></returns>
    public int FloatToInt(int floatValue)
    {
        return floatValue;
    }

    /// <summary>
    /// string 자료형 숫자를 int 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="stringValue"></param>
    /// <returns></returns>
    public int StringToInt(string stringValue)
    {
        // int.Parse throws on text that is not a whole number, including the user data read by
        // GetHeroCurrentMaxLv.
        return int.Parse(stringValue);
    }

    /// <summary>
    /// string 자료형 숫자를 float 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="stringValue"></param>
    /// <returns></returns>
    public float StringToFloat(string stringValue)
    {
        return float.Parse(stringValue);
    }

    /// <summary>
    /// double 자료형 숫자를 int로 반환
    /// </summary>
    /// <param name="doubleValue"></param>
    /// <returns></returns>
    public int DoubleToInt(double doubleValue)
    {
        // Convert.ToInt32 rounds to nearest with ties to even, so 2.5 becomes 2 and 3.5 becomes 4.
        // Values outside the int range throw OverflowException.
        return System.Convert.ToInt32(doubleValue);
    }

    /// <summary>
    /// double 자료형 숫자를 float로 반환
    /// </summary>
    /// <param name="doubleValue"></param>
    /// <returns></returns>
    public float DoubleToFloat(double doubleValue)
    {
        return System.Convert.ToSingle(doubleValue);
    }

    /// <summary>
    /// int 자료형 숫자를 double 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="intValue"></param>
    /// <returns></returns>
    public double IntToDouble(int intValue)
    {
        return System.Convert.ToDouble(intValue);
    }

    /// <summary>
    /// float 자료형 숫자를 double 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="floatValue"></param>
    /// <returns></returns>
    public double FloatToDouble(float floatValue)
    {
        return System.Convert.ToDouble(floatValue);
    }

    /// <summary>
    /// string 자료형 숫자를 double 형변환하여 출력하는 함수
    /// </summary>
    /// <param name="stringValue"></param>
    /// <returns></returns>
    public double StringToDouble(string stringValue)
    {
        return System.Convert.ToDouble(stringValue);
    }
    #endregion

    #region Rebirth
    /// <summary>
    /// 유물 레벨업 가격 계산에 필요한 데이터 Import
    /// </summary>
    public void ImportRelicData()
    {
        // Loads the three weights that GetRelicCost combines with each relic's unlock cost.
        relicCostWeight = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_COST_WEIGHT);
        relicCostWeight2 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_COST_WEIGHT2);
        relicCostWeight3 = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.RELIC_COST_WEIGHT3);
    }

    /// <summary>
    /// relicNum is 1-based, but the relic buff list is read at relicNum - 1.
    /// </summary>
    public double GetRelicCost(int relicNum, double relicLv)
    {
        double unlockGarnet = UserDataManager.Instance.GetRelicBuff(relicNum-1).itemCostUnlock; // relicNum과 배열인덱스 값이 1씩 차이.
        double mulWeight = (1 + (relicCostWeight * relicLv));
        double plusWeight = (relicCostWeight2 + ((relicLv - 1) * relicCostWeight3));

        double result;

        // Level 0 costs just the unlock price. Higher levels cost unlock * (1 + w1 * lv) * (w2 +
        // (lv - 1) * w3); at level 1 this is unlock * (1 + w1) * w2.
        if(relicLv == 0)
        {
            result = unlockGarnet;
        }
        else
        {
            result = (unlockGarnet * mulWeight * plusWeight);
        }
        return result;
    }
    #endregion

    #region GoldenMonster
    /// <summary>
    /// 골드 몬스터 데이터 Import
    /// </summary>
    void ImportGoldEnemyData()
    {
        goldEnemyBasicAppearRate = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.GOLD_ENEMY_APPEAR);
        goldEnemyBasicRetentionTime = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.GOLD_ENEMY_RETENTION);
        goldEnemyHPIncrease = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.GOLD_ENEMY_HP_INCREASE);
        goldEnemyHPWeight = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.GOLD_ENEMY_HP_WEIGHT);
        goldEnemyRewardWeight = dataScr.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.GOLD_ENEMY_REWARD);
    }

    /// <summary>
    /// The relic option's first entry is added to the base rate, and a zero entry forces the whole
    /// rate to 0 whatever the base is.
    /// </summary>
    public double GetGoldEnemyAppearRate()
    {
        double result = goldEnemyBasicAppearRate + dataScr.Instance.relicOption._GoldEnemyAppearRate[0];

        // 스텝별 보스패스를 통한 등장 제한이 발생했을 때, 리턴 값이 0
        if (dataScr.Instance.relicOption._GoldEnemyAppearRate[0] == 0)
        {
            result = 0;
        }
            
        return result;
    }

    public double GetGoldEnemyRetentionTime()
    {
        double result = goldEnemyBasicRetentionTime;
        return result;
    }

    /// <summary>
    /// Scales the regular enemy HP for the same stage and wave by goldEnemyHPIncrease * (1 +
    /// goldEnemyHPWeight * (stage - 1)). At stage 1 the factor is just goldEnemyHPIncrease.
    /// </summary>
    public double GetGoldEnemyHP(double stageNo, double waveNo)
    {
        double result = goldEnemyHPIncrease * (1 + (goldEnemyHPWeight * (stageNo - 1)));
        return (GetEnemyHP(stageNo, waveNo) * result);
    }

    public double GetGoldEnemyReward(double stageNo, double waveNo)
    {
        // The reward comes from UserDataManager's getRewardGold(0, 0, false) times
        // goldEnemyRewardWeight, so it follows whatever gold reward that method currently reports.
        double result = UserDataManager.Instance.getRewardGold(0, 0, false) * goldEnemyRewardWeight;
        double enemyRewardIncreaseValue = 0; // EnemyReward는 증가량이 없으므로 따라서 0으로 처리한다.

        return (result * (1 + enemyRewardIncreaseValue));
    }
    #endregion
}
