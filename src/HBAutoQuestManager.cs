/*
 * Drives a panel that offers auto-quest unlocks one quest at a time. Once nothing is left to
 * offer, it shows running totals instead. QuestInfo sums level, unlocked count and per-time reward
 * rates over twelve quests. HBAutoQuestManager scans quests 1 to 12 in order, fills the offer for
 * the first eligible quest, and sets the buttons by comparing its cost with current gold. A
 * successful purchase spends gold, enables the quest and rescans, so the offer moves on to the
 * next quest.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class QuestInfo
{
    public UILabel totalLv;
    public UILabel unlockQuestNum;
    public UILabel totalGold;
    public UILabel totalGarnet;
    public UILabel totalJewel;

    /// <summary>
    /// These accumulators are rebuilt from zero on each ResetQuestInfoData call.
    /// </summary>
    private double totalGoldValue;
    private double totalGarnetValue;
    private double totalJewelValue;
    private int totalLvValue;
    private int unlockQuestNumValue;

    public void ResetQuestInfoData()
    {

        totalLvValue = 0;
        totalGoldValue = 0;
        totalGarnetValue = 0;
        totalJewelValue = 0;
        unlockQuestNumValue = 0;

        // BasicCalculator calls take 1-based quest ids, hence i + 1; a quest counts as unlocked
        // when its level is nonzero.
        for (int i = 0; i < 12; i++)
        {
            int currentLv = BasicCalculator.Instance.GetCurrentQuestLV(i + 1);
            if (currentLv != 0)
            {
                unlockQuestNumValue++;
            }
            totalLvValue += currentLv;

            double rewardValue = BasicCalculator.Instance.GetQuestRewardValue(i + 1, currentLv);
            double progressTime = BasicCalculator.Instance.GetProgressTime(i + 1);
            string rewardType = BasicCalculator.Instance.GetRewardType(i + 1);

            // Each reward type becomes a rate in its own unit, and a type matching no case adds
            // nothing. Example: gold reward 50 over progress time 10 adds 5 per second. Garnet
            // reward 2 over progress time 30 adds 2/30*60 = 4 per minute.
            switch (rewardType)
            {
                case "icon_coin_s":
                    totalGoldValue += rewardValue / progressTime;
                    break;
                case "Money_Rebirth_Catalog":
                    totalGarnetValue += (rewardValue / progressTime) * 60;
                    break;
                case "Money_Topaz_01":
                    // The jewel rate divides by the separate topaz progress time and scales by
                    // 3600 for the per-hour label.
                    totalJewelValue += (rewardValue / BasicCalculator.Instance.GetTopazQuestProgressTime(i + 1)) * 3600;
                    break;

            }


        }
        totalLv.text = "Lv." + totalLvValue + " Total";
        if (unlockQuestNumValue < 12)
        {
            unlockQuestNum.text = unlockQuestNumValue + " Quest Unlocked";
        }
        else
        {
            unlockQuestNum.text = "All Quest Unlocked";
        }


        totalGold.text = Constant.Constant.GetTextUnit(totalGoldValue, false) + "/Sec";
        totalGarnet.text = Constant.Constant.GetTextUnit(totalGarnetValue, false) + "/Min";
        // The jewel total is rounded to two decimals rather than passed through GetTextUnit.
        totalJewel.text = System.Math.Round(totalJewelValue, 2) + "/Hour";

    }



}


public class HBAutoQuestManager : MonoSingleton<HBAutoQuestManager>
{
    public UISprite questIcon;
    public UISprite rewardIcon;
    public UILabel labelTitle;
    public UILabel labelQuestName;
    public UILabel labelRewardValue;
    public GameObject[] button;
    public GameObject[] enableObj;
    public GameObject diableObj;
    public QuestInfo questInfo;
    private int autoQuestID;
    private double autoQuestUnlockCost;
    private int questLv;
    // Use this for initialization
    void Start()
    {
        InitializeAutoQuest();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Passing true hides every enableObj entry and shows diableObj; passing false does the
    /// reverse. Totals are recomputed on every call.
    /// </summary>
    private void EnableQuestInfo(bool isEnable)
    {
        foreach (GameObject obj in enableObj)
        {
            obj.SetActive(!isEnable);
        }
        diableObj.SetActive(isEnable);
        questInfo.ResetQuestInfoData();
    }

    public void InitializeAutoQuest()
    {
        EnableQuestInfo(false);
        int  isEnabledAutoQuest = 0;
        for (int i = 0; i < 12; i++)
        {

            autoQuestID = i + 1;
            isEnabledAutoQuest = BasicCalculator.Instance.GetEnabledAutoQuest(i + 1);
            questLv = BasicCalculator.Instance.GetCurrentQuestLV(i + 1);
            // This branch handles the first quest that is neither auto-enabled nor levelled, so
            // there is nothing to offer yet. A quest that is enabled but is not the twelfth is
            // skipped, and the scan continues.
            if (isEnabledAutoQuest == 0 && questLv == 0)
            {
                // all
                EnableQuestInfo(true);
                break;
            }
            else if (isEnabledAutoQuest == 0 && questLv != 0)
            {

                // Title
                EnableQuestInfo(false);
                // This is the first levelled quest without auto quest. autoQuestID and
                // autoQuestUnlockCost keep this quest's values for PurchaseAutoQuest and the cost
                // check.
                questIcon.spriteName = BasicCalculator.Instance.GetQuestIcon(autoQuestID);
                labelTitle.text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.QUEST_ENABLE_AUTO_QUEST);   //AUTO Quest Unlock
                labelQuestName.text = BasicCalculator.Instance.GetQuestName(autoQuestID);
                rewardIcon.spriteName = BasicCalculator.Instance.GetAutoQuestCostType(autoQuestID);
                autoQuestUnlockCost = BasicCalculator.Instance.GetAutoQuestCost(autoQuestID);
                labelRewardValue.text = Constant.Constant.GetTextUnit(autoQuestUnlockCost, false);
                break;
            }
            else if (isEnabledAutoQuest == 1 && autoQuestID == 12)
            {
                // Every quest up to the twelfth is enabled, so only the totals view remains.
                EnableQuestInfo(true);
                break;
            }
        }
        CheckForLackOFCost();

    }
    /// <summary>
    /// If the cost is strictly above gold, clicks on button[0] are disabled and button[2] is shown.
    /// Equal gold counts as affordable, and button[1] is shown either way.
    /// </summary>
    public void CheckForLackOFCost()
    {
        double gold = UserDataManager.Instance.GetGold();

        if (autoQuestUnlockCost > gold)
        {
            button[0].GetComponent<BoxCollider>().enabled = false;
            button[1].SetActive(true);
            button[2].SetActive(true);
        }
        else
        {
            button[0].GetComponent<BoxCollider>().enabled = true;
            button[1].SetActive(true);
            button[2].SetActive(false);
        }
    }


    /// <summary>
    /// Gold is rechecked at click time. When gold is short, only the buttons are refreshed.
    /// Otherwise gold is spent and the quest enabled, and the rescan advances the offer and
    /// re-evaluates the buttons.
    /// </summary>
    public void PurchaseAutoQuest()
    {
        double gold = UserDataManager.Instance.GetGold();
        if (autoQuestUnlockCost > gold)
        {
            CheckForLackOFCost();
        }
        else
        {

            UserDataManager.Instance.useGold(autoQuestUnlockCost);
            BasicCalculator.Instance.EnableAutoQuest(autoQuestID);
            InitializeAutoQuest();
        }
    }




    IEnumerator LackOfCost()
    {
        button[0].GetComponent<BoxCollider>().enabled = false;
        button[1].SetActive(false);
        button[2].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        button[0].GetComponent<BoxCollider>().enabled = true;
        button[1].SetActive(true);
        button[2].SetActive(false);
    }



}
