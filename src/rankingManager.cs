/*
 * Drives the ranking popup. init wires the three tab buttons, hides all tab contents, opens tab 1
 * and fills the title and time text. Each tab handler marks its own tab, shows its content parent,
 * hides the other two and calls its setTab method, which fills text from dataScr's STATUS table in
 * the NAME_E column. ClosePop shrinks the popup to zero scale with iTween and names deactivate as
 * the completion callback.
 */
using UnityEngine;

public class rankingManager : MonoSingleton<rankingManager>
{

    /// <summary>
    /// pop is the popup root; init and the tab handlers find its children by name.
    /// </summary>
    public GameObject pop, netWorkError;

    /// <summary>
    /// Scales pop to zero over 0.2 seconds. deactivate is passed as iTween's oncomplete, so hiding
    /// is tied to the end of the shrink.
    /// </summary>
    public void ClosePop()
    {
        iTween.ScaleTo(this.pop, iTween.Hash(new object[]
		{
			"scale", 
			Vector3.zero, 
			"time", 
			0.2f, 
			"oncomplete", 
			"deactivate"
		}));
    }

    public void deactivate()
    {
        this.pop.SetActive(false);
    }

    /// <summary>
    /// Each click list is cleared before a handler is added, so calling init again does not stack
    /// handlers.
    /// </summary>
    public void init()
    {
        GameObject pop = this.pop;
        pop.transform.FindChild("tab1").GetComponent<UIButton>().onClick.Clear();
        // Tab 1 handler. Child 1 of each tab button is its selected marker, shown only on tab 1.
        // An argument of "0" toggles the tabParentPlayer objects; any other value toggles the
        // tabNParent objects.
        pop.transform.FindChild("tab1").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate(string obj)
        {
            pop.transform.FindChild("tab1").GetChild(1).gameObject.SetActive(true);
            pop.transform.FindChild("tab2").GetChild(1).gameObject.SetActive(false);
            pop.transform.FindChild("tab3").GetChild(1).gameObject.SetActive(false);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer1" : "tab1Parent").gameObject.SetActive(true);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer2" : "tab2Parent").gameObject.SetActive(false);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer3" : "tab3Parent").gameObject.SetActive(false);
            this.setTab1();
        }, string.Empty));
        pop.transform.FindChild("tab2").GetComponent<UIButton>().onClick.Clear();
        // Same pattern as tab 1, with tab 2 selected and setTab2 filling its text.
        pop.transform.FindChild("tab2").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate(string obj)
        {
            pop.transform.FindChild("tab2").GetChild(1).gameObject.SetActive(true);
            pop.transform.FindChild("tab1").GetChild(1).gameObject.SetActive(false);
            pop.transform.FindChild("tab3").GetChild(1).gameObject.SetActive(false);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer2" : "tab2Parent").gameObject.SetActive(true);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer1" : "tab1Parent").gameObject.SetActive(false);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer3" : "tab3Parent").gameObject.SetActive(false);
            this.setTab2();
        }, string.Empty));
        pop.transform.FindChild("tab3").GetComponent<UIButton>().onClick.Clear();
        // Same pattern again for tab 3, ending with setTab3.
        pop.transform.FindChild("tab3").GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate(string obj)
        {
            pop.transform.FindChild("tab3").GetChild(1).gameObject.SetActive(true);
            pop.transform.FindChild("tab1").GetChild(1).gameObject.SetActive(false);
            pop.transform.FindChild("tab2").GetChild(1).gameObject.SetActive(false);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer3" : "tab3Parent").gameObject.SetActive(true);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer1" : "tab1Parent").gameObject.SetActive(false);
            pop.transform.FindChild((obj == "0") ? "tabParentPlayer2" : "tab2Parent").gameObject.SetActive(false);
            this.setTab3();
        }, string.Empty));
        // All content parents start hidden. Executing tab 1's first click delegate then selects
        // tab 1 as the default tab.
        pop.transform.FindChild("tab1Parent").gameObject.SetActive(false);
        pop.transform.FindChild("tab2Parent").gameObject.SetActive(false);
        pop.transform.FindChild("tab3Parent").gameObject.SetActive(false);
        pop.transform.FindChild("tab1").GetComponent<UIButton>().onClick[0].Execute();
        // Title text comes from the POP_UP_RANKING_TITLE row of the STATUS table.
        pop.transform.FindChild("back").FindChild("title").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TITLE);
        this.setRankingTime("0");
    }

    public void setTab1()
    {
        // Reads the popup through the in-game panel's getPopup rather than through pop. It fills
        // the shared not-in-progress text, then tab 1's rules text and reward title.
        GameObject popup = UserDataManager.Instance.GetUIIngamePanel().getPopup(0, "PanelRanking");
        popup.transform.FindChild("rebirthText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TEXT_NOT_PROGRESS_2);
        GameObject tabParent = popup.transform.FindChild("tab1Parent").gameObject;
        tabParent.transform.FindChild("info").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_RULES);
        tabParent.transform.FindChild("ranking1").FindChild("rewardText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_RULES_REWARD_TITLE);
    }

    public void setTab2()
    {
        // Fills tab 2's info text and gives all six ranking slots the same reward text.
        GameObject popup = UserDataManager.Instance.GetUIIngamePanel().getPopup(0, "PanelRanking");
        popup.transform.FindChild("rebirthText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TEXT_NOT_PROGRESS_2);
        GameObject tabParent = popup.transform.FindChild("tab2Parent").gameObject;
        tabParent.transform.FindChild("info").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_REWARD_TEXT1);
        tabParent.transform.FindChild("ranking1").FindChild("rewardText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_REWARD_TEXT2);
        tabParent.transform.FindChild("ranking2").FindChild("rewardText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_REWARD_TEXT2);
        tabParent.transform.FindChild("ranking3").FindChild("rewardText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_REWARD_TEXT2);
        tabParent.transform.FindChild("ranking4").FindChild("rewardText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_REWARD_TEXT2);
        tabParent.transform.FindChild("ranking5").FindChild("rewardText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_REWARD_TEXT2);
        tabParent.transform.FindChild("ranking6").FindChild("rewardText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TAB_REWARD_TEXT2);
    }

    public void setTab3()
    {
    }

    public void setLeft()
    {
    }

    public void setRight()
    {
    }

    public void setRankingTime(string time)
    {
        // Sets the time-limit label to a fixed localized text from the STATUS table.
        this.pop.transform.FindChild("back").FindChild("timeLimitText").GetComponent<UILabel>().text = dataScr.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_RANKING_TEXT_IN_PROGRESS_AND_NOT_ATTEND_1);
    }
}
