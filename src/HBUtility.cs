using UnityEngine;

/// <summary>
/// Helpers kept from the boot scene across scenes: the passive skill unlock notice, the rebirth
/// level check and the tip shown after a rebirth.
/// </summary>
public class HBUtility : MonoSingleton<HBUtility>
{
    public HBSlidePopUpManager slidePopUpManager;  // 스킬 해제 알림
    public HBPopUpManager rebirthTipPopUp;          // 환생 팁 팝업

    /// <summary>
    /// Set when a rebirth reloads the scene; the end of mainManager.sceneInit then shows the tip.
    /// </summary>
    public bool IsRebirthSceneInit { get; set; }

    /// <summary>
    /// skillNo is 1-8, the passive skill the hero heroId has just unlocked. The notice manager is
    /// looked up once when no reference was set.
    /// </summary>
    public void ShowSlidePopUp(int heroId, int skillNo)
    {
        if (slidePopUpManager == null)
        {
            slidePopUpManager = FindObjectOfType<HBSlidePopUpManager>();
        }

        slidePopUpManager.AddSlidePopUp(heroId, skillNo);
    }

    /// <summary>
    /// Rebirth is allowed from the player level in FORMULA REBIRTH_MIN_LEVEL on.
    /// </summary>
    public bool CheckForRebirthLv()
    {
        return MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.LV, USER_COLUMN.VALUE, 1)
            >= MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.REBIRTH_MIN_LEVEL);
    }

    /// <summary>
    /// Fills the tip popup from the STATUS texts and shows it; its close button hides it again.
    /// The flag is cleared so that later scene loads (map changes) do not show it again.
    /// </summary>
    public void PopUpRebirthTip()
    {
        IsRebirthSceneInit = false;

        rebirthTipPopUp.title.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_REBIRTH_TIP_TITLE);
        rebirthTipPopUp.content.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_REBIRTH_TIP_TEXT);
        rebirthTipPopUp.buttonLabel.text = MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.STATUS, (int)STATUS_COLUMN.NAME_E, (int)STATUS_ROW.POP_UP_REBIRTH_TIP_BUTTON);

        rebirthTipPopUp.gameObject.SetActive(true);
        Constant.Constant.ChangeFont(rebirthTipPopUp.gameObject);
    }
}
