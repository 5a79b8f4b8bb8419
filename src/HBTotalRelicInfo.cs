using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Sits on the relic panel (PanelRelic) and fills its summary object, the panel's child 5 that
/// UserDataManager.SetRelicUI turns on: the bonuses of all owned relics added up per option text.
/// </summary>
public class HBTotalRelicInfo : MonoSingleton<HBTotalRelicInfo>
{
    private GameObject totalInfoObj;
    private UILabel totalInfoLabel;

    protected override void Awake()
    {
        base.Awake();
        SetChild();
    }

    /// <summary>
    /// One line per option text, written as the relic rows write one option: the value in
    /// hundredths (empty when 0) and then the text. For example two owned relics with 250 and 100 on
    /// the same option give "3.5" + that option's text.
    /// </summary>
    public void SetTotalRelicInfo()
    {
        if (totalInfoLabel == null)
        {
            SetChild();
        }

        List<string> optionNames = new List<string>();
        Dictionary<string, int> optionValues = new Dictionary<string, int>();

        for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; i++)
        {
            if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, i + 1) == "2")
            {
                relicBuff relic = MonoSingleton<UserDataManager>.Instance.GetRelicBuff(i);
                AddOption(optionNames, optionValues, relic.item_1_opt_strings, relic.item_1_opt_realValues);
                AddOption(optionNames, optionValues, relic.item_2_opt_strings, relic.item_2_opt_realValues);
            }
        }

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < optionNames.Count; i++)
        {
            if (i > 0)
            {
                sb.Append("\n");
            }
            sb.Append(optionValues[optionNames[i]] / 100.0f == 0 ? string.Empty : (optionValues[optionNames[i]] / 100.0f).ToString()).Append(optionNames[i]);
        }
        totalInfoLabel.text = sb.ToString();
    }

    /// <summary>
    /// The summary is shown while at least one relic is owned and hidden otherwise, so it can be
    /// called after either branch of SetRelicUI.
    /// </summary>
    public void TotalRelicInfoObjSwitch()
    {
        if (totalInfoObj == null)
        {
            SetChild();
        }

        bool owned = false;
        for (int i = 0; i < MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.RELICS).Rows.Count; i++)
        {
            if (MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.RELICS, USER_COLUMN.ACTIVE, i + 1) == "2")
            {
                owned = true;
                break;
            }
        }
        totalInfoObj.SetActive(owned);
    }

    /// <summary>
    /// A relic without a second option has an empty option text; it adds no line.
    /// </summary>
    private void AddOption(List<string> optionNames, Dictionary<string, int> optionValues, string optionName, int value)
    {
        if (optionName == string.Empty)
        {
            return;
        }
        if (!optionValues.ContainsKey(optionName))
        {
            optionNames.Add(optionName);
            optionValues[optionName] = 0;
        }
        optionValues[optionName] += value;
    }

    /// <summary>
    /// Child 5 of the relic panel, with the label "LabelTotalInfo" under it.
    /// </summary>
    private void SetChild()
    {
        totalInfoObj = transform.GetChild(5).gameObject;
        totalInfoLabel = totalInfoObj.transform.FindChild("LabelTotalInfo").GetComponent<UILabel>();
    }
}
