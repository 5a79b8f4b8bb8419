/*
 * Shows one passive skill of one hero on a slide notice. InitSlideData first calls SetHeroInfo,
 * which fills the reused heroInfo field with the hero's face sprite, name and all eight passive
 * slots; the switch then copies only the slot chosen by skillNum onto the icon and labels. Hero
 * data rows are read with the hero id as given, while the per-hero buff lists are read with the id
 * minus one. Each displayed skill value is divided by 100, and a per-hero user value picks between
 * the trans and the normal value.
 */
using UnityEngine;

/// <summary>
/// One pooled notice that shows a hero's face and one of the hero's eight passive skills.
/// </summary>
public class HBSlidePopUpItem : MonoBehaviour
{
    public UISprite heroIcon; // 영웅 얼굴
    public UISprite skillIcon; // 스킬 아이콘
    public UILabel infoLabel; // [레벨][스킬명]
    public UILabel effectLabel; // [수치] [스킬 이펙트 정보]
    /// <summary>
    /// This one instance is reused by every call. SetHeroInfo overwrites its id, face, name and all
    /// eight slots each time, so nothing from the previous hero is left in those fields.
    /// </summary>
    private StrHeroPopUpChilds heroInfo = new StrHeroPopUpChilds(); // 영웅의 정보
    /// <summary>
    /// skillNum runs from 1 to 8 and picks the matching passive slot. Any other value leaves the
    /// icon and labels as they were, apart from the hero face.
    /// </summary>
    public void InitSlideData(int heroId, int skillNum)
    {
        // This must run before the switch, which only reads heroInfo. Without it the labels would
        // show the previously loaded hero. All eight slots are rebuilt even though only one of
        // them is displayed.
        SetHeroInfo(heroId);
        // The face is set before the switch, so it updates even when skillNum matches no case.
        heroIcon.spriteName = heroInfo._spriteHeroFace;
        switch (skillNum)
        {
            // Slot n reads heroInfo._passiveSkill_n, which SetHeroInfo filled from index n - 1 of
            // the hero's buff arrays. Slot 1 therefore shows buff index 0.
            case 1:
                skillIcon.spriteName = heroInfo._passiveSkill_1._spriteItemIcon;
                // The unlock level is fixed text for each slot (10, 25, 50, 100, 200, 400, 800,
                // 1000), wrapped in NGUI colour tags so only the number is tinted.
                infoLabel.text = "Lv.[6EEEC3FF]10[FFFFFFFF] " + heroInfo._passiveSkill_1._labelItemName;
                // The number and the effect text are joined with no separator.
                effectLabel.text = heroInfo._passiveSkill_1._labelItemNumerical + heroInfo._passiveSkill_1._labelPassiveInfo;
                break;
            // Slot 2 shows buff index 1 and the fixed unlock level 25. Slots 3 to 8 follow the
            // same pattern, and only the level text and slot field change.
            case 2:
                skillIcon.spriteName = heroInfo._passiveSkill_2._spriteItemIcon;
                infoLabel.text = "Lv.[6EEEC3FF]25[FFFFFFFF] " + heroInfo._passiveSkill_2._labelItemName;
                effectLabel.text = heroInfo._passiveSkill_2._labelItemNumerical + heroInfo._passiveSkill_2._labelPassiveInfo;
                break;
            case 3:
                skillIcon.spriteName = heroInfo._passiveSkill_3._spriteItemIcon;
                infoLabel.text = "Lv.[6EEEC3FF]50[FFFFFFFF] " + heroInfo._passiveSkill_3._labelItemName;
                effectLabel.text = heroInfo._passiveSkill_3._labelItemNumerical + heroInfo._passiveSkill_3._labelPassiveInfo;
                break;
            case 4:
                skillIcon.spriteName = heroInfo._passiveSkill_4._spriteItemIcon;
                infoLabel.text = "Lv.[6EEEC3FF]100[FFFFFFFF] " + heroInfo._passiveSkill_4._labelItemName;
                effectLabel.text = heroInfo._passiveSkill_4._labelItemNumerical + heroInfo._passiveSkill_4._labelPassiveInfo;
                break;
            case 5:
                skillIcon.spriteName = heroInfo._passiveSkill_5._spriteItemIcon;
                infoLabel.text = "Lv.[6EEEC3FF]200[FFFFFFFF] " + heroInfo._passiveSkill_5._labelItemName;
                effectLabel.text = heroInfo._passiveSkill_5._labelItemNumerical + heroInfo._passiveSkill_5._labelPassiveInfo;
                break;
            case 6:
                skillIcon.spriteName = heroInfo._passiveSkill_6._spriteItemIcon;
                infoLabel.text = "Lv.[6EEEC3FF]400[FFFFFFFF] " + heroInfo._passiveSkill_6._labelItemName;
                effectLabel.text = heroInfo._passiveSkill_6._labelItemNumerical + heroInfo._passiveSkill_6._labelPassiveInfo;
                break;
            case 7:
                skillIcon.spriteName = heroInfo._passiveSkill_7._spriteItemIcon;
                infoLabel.text = "Lv.[6EEEC3FF]800[FFFFFFFF] " + heroInfo._passiveSkill_7._labelItemName;
                effectLabel.text = heroInfo._passiveSkill_7._labelItemNumerical + heroInfo._passiveSkill_7._labelPassiveInfo;
                break;
            // Slot 8 is the highest case and reads buff index 7, the last index SetHeroInfo fills.
            case 8:
                skillIcon.spriteName = heroInfo._passiveSkill_8._spriteItemIcon;
                infoLabel.text = "Lv.[6EEEC3FF]1000[FFFFFFFF] " + heroInfo._passiveSkill_8._labelItemName;
                effectLabel.text = heroInfo._passiveSkill_8._labelItemNumerical + heroInfo._passiveSkill_8._labelPassiveInfo;
                break;
        }
    }
    // 추가 시킬 영웅의 정보를 설정한다.
    private void SetHeroInfo(int currentIdx)
    {
        // The id is stored one-based, exactly as InitSlideData received it.
        heroInfo._idseq = currentIdx;
        // The hero table is indexed with currentIdx itself, but GetHeroBuff below is passed
        // currentIdx - 1. For example, hero 3 reads row 3 here and buff entry 2 below.
        heroInfo._spriteHeroFace = dataScr.Instance.getGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.ICON, currentIdx);
        // The name comes from the language table. It is stored in heroInfo, but InitSlideData
        // never shows it.
        heroInfo._labelHeroName = dataScr.Instance.getLanguageGameData(DATA_TABLE.HEROES, (int)HEROES_COLUMN.NAME_E, currentIdx);

        // Each slot copies the same position from the buff's parallel arrays (skillIcons,
        // skillName_E, the two value arrays, skillStrings). ToString turns each element into the
        // text the sprite or label needs.
        heroInfo._passiveSkill_1._spriteItemIcon = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillIcons[0].ToString();
        heroInfo._passiveSkill_1._labelItemName = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillName_E[0].ToString();

        // A positive VALUE2 for the hero selects the trans skill values over the normal ones.
        // Every value is divided by 100 for display.
        if (dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0)
            heroInfo._passiveSkill_1._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueTrans[0] / 100).ToString(); else
            heroInfo._passiveSkill_1._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueNormal[0] / 100).ToString();
        // The effect text is appended directly after the numerical value in InitSlideData.
        heroInfo._passiveSkill_1._labelPassiveInfo = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillStrings[0].ToString();

        // Slot 2 reads array index 1. Every later slot advances the index by one, up to index 7
        // for slot 8.
        heroInfo._passiveSkill_2._spriteItemIcon = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillIcons[1].ToString();
        heroInfo._passiveSkill_2._labelItemName = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillName_E[1].ToString();
        // VALUE2 is read again for each slot from the same hero row, so all eight slots make the
        // same trans-or-normal choice. A stored value of 1500 is displayed as 15.
        if (dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0)
            heroInfo._passiveSkill_2._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueTrans[1] / 100).ToString(); else
            heroInfo._passiveSkill_2._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueNormal[1] / 100).ToString();
        // If the effect text should be separated from the number, the change belongs in
        // InitSlideData, because this field is stored as is.
        heroInfo._passiveSkill_2._labelPassiveInfo = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillStrings[1].ToString();

        heroInfo._passiveSkill_3._spriteItemIcon = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillIcons[2].ToString();
        heroInfo._passiveSkill_3._labelItemName = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillName_E[2].ToString();
        if (dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0)
            heroInfo._passiveSkill_3._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueTrans[2] / 100).ToString(); else
            heroInfo._passiveSkill_3._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueNormal[2] / 100).ToString();
        heroInfo._passiveSkill_3._labelPassiveInfo = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillStrings[2].ToString();

        // Slot 4 reads index 3. In the display it pairs with the fixed level text 100.
        heroInfo._passiveSkill_4._spriteItemIcon = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillIcons[3].ToString();
        heroInfo._passiveSkill_4._labelItemName = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillName_E[3].ToString();
        if (dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0)
            heroInfo._passiveSkill_4._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueTrans[3] / 100).ToString(); else
            heroInfo._passiveSkill_4._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueNormal[3] / 100).ToString();
        heroInfo._passiveSkill_4._labelPassiveInfo = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillStrings[3].ToString();

        // Slot 5 reads index 4 and is shown with level 200.
        heroInfo._passiveSkill_5._spriteItemIcon = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillIcons[4].ToString();
        heroInfo._passiveSkill_5._labelItemName = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillName_E[4].ToString();
        if (dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0)
            heroInfo._passiveSkill_5._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueTrans[4] / 100).ToString(); else
            heroInfo._passiveSkill_5._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueNormal[4] / 100).ToString();
        heroInfo._passiveSkill_5._labelPassiveInfo = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillStrings[4].ToString();

        // Slot 6 reads index 5 and is shown with level 400.
        heroInfo._passiveSkill_6._spriteItemIcon = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillIcons[5].ToString();
        heroInfo._passiveSkill_6._labelItemName = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillName_E[5].ToString();
        if (dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0)
            heroInfo._passiveSkill_6._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueTrans[5] / 100).ToString(); else
            heroInfo._passiveSkill_6._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueNormal[5] / 100).ToString();
        heroInfo._passiveSkill_6._labelPassiveInfo = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillStrings[5].ToString();

        // Slot 7 reads index 6 and is shown with level 800.
        heroInfo._passiveSkill_7._spriteItemIcon = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillIcons[6].ToString();
        heroInfo._passiveSkill_7._labelItemName = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillName_E[6].ToString();
        if (dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0)
            heroInfo._passiveSkill_7._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueTrans[6] / 100).ToString(); else
            heroInfo._passiveSkill_7._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueNormal[6] / 100).ToString();
        heroInfo._passiveSkill_7._labelPassiveInfo = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillStrings[6].ToString();

        // Slot 8 reads index 7 and is shown with level 1000. Each buff array is read up to this
        // position for every hero loaded here, whichever slot is displayed.
        heroInfo._passiveSkill_8._spriteItemIcon = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillIcons[7].ToString();
        heroInfo._passiveSkill_8._labelItemName = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillName_E[7].ToString();
        if (dataScr.Instance.getUserDataDouble(USER_ROW.HERO, USER_COLUMN.VALUE2, currentIdx) > 0)
            heroInfo._passiveSkill_8._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueTrans[7] / 100).ToString(); else
            heroInfo._passiveSkill_8._labelItemNumerical = (UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillValueNormal[7] / 100).ToString();
        // After this line every slot holds the current hero's data, which the switch in
        // InitSlideData relies on.
        heroInfo._passiveSkill_8._labelPassiveInfo = UserDataManager.Instance.GetHeroBuff(currentIdx - 1).skillStrings[7].ToString();
    }

}
