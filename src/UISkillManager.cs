/*
 * Runs the timing of the five player skills: an action phase counting _actionTime down, then a
 * cooldown phase counting _coolTime down, each as a coroutine ticking every 0.1 s. Each tick
 * writes the remaining time into dataScr user data and pushes fill and label updates to
 * UISkillAndState. Phase ends call back into UnitManager, which must be set through SetUnitManager
 * before any skill runs. On pause or quit the timers and a timestamp are saved, and on resume
 * ReStartSkillTime subtracts the time away and restarts whichever phase is still running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class UISkillManager : MonoSingleton<UISkillManager>
{
    protected UnitManager _unitMG;

    /// <summary>
    /// Remaining seconds of each skill's action phase, indexed by skill number 0 to 4.
    /// </summary>
    private float[] _actionTime = new float[5];//소환 시간
    /// <summary>
    /// Remaining cooldown seconds per skill. A value of -1 is a marker, written by
    /// ReStartSkillTime(false), that makes ExecuteSkill keep it instead of loading the table
    /// cooldown.
    /// </summary>
    private float[] _coolTime = new float[5];//쿨타임 시간
    /// <summary>
    /// Running coroutine per skill and phase, kept so that starting one first stops any earlier one
    /// of the same kind for that skill.
    /// </summary>
    private Coroutine[] activeCoroutine = new Coroutine[5];
    private Coroutine[] cooltimeCoroutine = new Coroutine[5];
    /// <summary>
    /// Tick length in seconds for both countdown loops.
    /// </summary>
    private float sec = 0.1f;

    /// <summary>
    /// Year, month, day, hour, minute and second of the last save, filled by GetTransTimeSplit.
    /// </summary>
    private int[] arrayTime;

    private void OnApplicationPause(bool pauseStatus) //안드로이드 홈버튼, 포커스전환
    {
        // Nothing is saved or restored until awsScr reports onload.
        if (!MonoSingleton<awsScr>.Instance.onload)
            return;
        if (pauseStatus)
        {
            SaveData();
            return;
        }
        else
        {
            ReStartSkillTime(true);
            return;
        }
    }
    private void OnApplicationQuit() //프로그램 종료 (안드로이드 뒤로가기)
    {
        if (!MonoSingleton<awsScr>.Instance.onload)
            return;
        SaveData();
    }
    

    public void stopAllSkill()
    {

        // Writes the -1 cooldown marker into user data, then zeroes both in-memory arrays.
        ReStartSkillTime(false);
        for (int i = 0; i < 5; i++)
        {
            _actionTime[i] = 0;
            _coolTime[i] = 0;
        }
       
    }

    public void ClickUserTap()
    {
        if (_unitMG != null)
        {
            // The tap is forwarded only when a UnitManager is set, while touchAuto on externalScr
            // is flipped on every call either way.
            _unitMG.ClickUserTap();
            MonoSingleton<awsScr>.Instance.sendMessageSocket("touch");
        }
        if (MonoSingleton<UserDataManager>.Instance.GetComponent< externalScr>().touchAuto)
        {
            MonoSingleton<UserDataManager>.Instance.GetComponent<externalScr>().touchAuto = false;
        }
        else
        {
            MonoSingleton<UserDataManager>.Instance.GetComponent<externalScr>().touchAuto = true;
        }
    }
    
    public void DisableSkillButton()
    {
        MonoSingleton<UISkillAndState>.Instance.NotBattle();
    }
    public void EnableSkillButton()
    {
        MonoSingleton<UISkillAndState>.Instance.StartBattle();
    }
    
    public void SaveData()
    {
        // Rows COOLTIME_SKILL1 + i hold the cooldown in VALUE and the action time in VALUE2,
        // rounded to whole seconds by "#0" (12.6 becomes "13"). The loop bound comes from
        // dataScr._skillCoolTime and must not exceed the five slots here.
        for (int i = 0; i < MonoSingleton<dataScr>.Instance._skillCoolTime.Length; i++)
        {
            MonoSingleton<dataScr>.Instance.setUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE, _coolTime[i].ToString("#0"));
            MonoSingleton<dataScr>.Instance.setUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE2, _actionTime[i].ToString("#0"));
        }
        DateTime now = DateTime.Now;
        // Fields are joined by dashes without zero padding, giving six integers that
        // GetTransTimeSplit splits apart again. Local time is used, matching DateTime.Now in
        // ReStartSkillTime.
        string getTime = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + "-" + now.Hour.ToString() + "-" + now.Minute.ToString() + "-" + now.Second.ToString();
        MonoSingleton<dataScr>.Instance.setUserData(USER_ROW.TIME_QUIT, USER_COLUMN.VALUE, getTime);
    }
    public void SetUnitManager(UnitManager unitMG)
    {
        _unitMG = unitMG;

    }
    public void ExecuteSkill(int skillNum, bool sleep = false)
    {
        // With sleep false, the full hold time is read from row skillNum + 1 of the PLAYER_SKILL
        // table. TryParse writes 0 for non-numeric text, which ends the action loop at once.
        if (!sleep)
        {
            float.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.HOLD_TIME, skillNum + 1), out _actionTime[skillNum]);
            
        }
        // A -1 cooldown is left in place; any other value is replaced by the table cooldown, so a
        // cooldown restored before this call is overwritten.
        if (_coolTime[skillNum] != -1)
            float.TryParse(MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.COOL_TIME, skillNum + 1), out _coolTime[skillNum]);

        MonoSingleton<dataScr>.Instance.setUserData((USER_ROW.COOLTIME_SKILL1 + skillNum), USER_COLUMN.VALUE, _actionTime[skillNum].ToString("#0"));
        if (activeCoroutine[skillNum] != null)
            StopCoroutine(activeCoroutine[skillNum]);
        activeCoroutine[skillNum] = StartCoroutine(activeSkill(skillNum));

        // The sound key is _startSkill with the one-based skill number appended.
        MonoSingleton<SoundManager>.Instance.PlayEffectSound(MonoSingleton<SoundManager>.Instance._soundList._startSkill + (skillNum + 1).ToString());
    }

    public float GetRemainSkillTime(int skillnum)
    {
        return _actionTime[skillnum];
    }

    public void GetTransTimeSplit(string time)
    {
        // A fresh six-slot array on each call. More than six dash-separated parts overrun it, and
        // a non-numeric part makes int.Parse throw.
        arrayTime = new int[6];

        string[] tempSplit = time.Split('-');
        for (int i = 0; i < tempSplit.Length; i++)
        {
            arrayTime[i] = int.Parse(tempSplit[i]);
        }
    }
    public void ReStartSkillTime(bool isSleep = false)
    {
        if (isSleep)
        {
            // A stored "0" means no quit time was ever saved, so SaveData writes one now and the
            // elapsed time comes out near zero.
            if(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.TIME_QUIT, USER_COLUMN.VALUE) == "0")
            {
                 SaveData();
            }
            GetTransTimeSplit(MonoSingleton<dataScr>.Instance.getUserData(USER_ROW.TIME_QUIT, USER_COLUMN.VALUE));

            DateTime nowTime = DateTime.Now;
            DateTime lastTime = new DateTime(arrayTime[0], arrayTime[1], arrayTime[2], arrayTime[3], arrayTime[4], arrayTime[5]);
            TimeSpan time = nowTime - lastTime;
            // A clock set back since the save would give a negative span, so it is clamped to
            // zero.
            if (time.TotalSeconds < 0)
            {
                time = new TimeSpan(0);
            }

            MonoSingleton<UserDataManager>.Instance.SetSleepGold(time);
            MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().getResource("effectParent").GetComponent<effectBottom>().setEffTime(time);

            // Skills whose SKILL row is "0" are skipped. With saved action A (VALUE2), saved
            // cooldown C (VALUE) and elapsed E: if A > E the action resumes with A minus E left.
            // Otherwise, a "-1" C keeps the marker with no timer. If A plus C > E, only the
            // cooldown resumes, with A plus C minus E left, and otherwise both are cleared. For
            // example, A 0, C 40 and E 15 resume a 25-second cooldown.
            for (int i = 0; i < MonoSingleton<dataScr>.Instance._skillCoolTime.Length; i++)
            {
                if (MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.SKILL1 + i), USER_COLUMN.VALUE) == "0")
                    continue;

                if (float.Parse(MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE2)) > time.TotalSeconds)
                {
                    _actionTime[i] = float.Parse(MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE2)) - (float)time.TotalSeconds;
                    // The saved cooldown is assigned first so that a -1 marker reaches
                    // ExecuteSkill. SetTimer with sleep set to true then resumes the action with
                    // the reduced time.
                    _coolTime[i] = float.Parse(MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE));

                    MonoSingleton<UISkillAndState>.Instance.SetTimer(i, true);
                }
                else if (MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE) == "-1")
                {
                    _coolTime[i] = float.Parse(MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE));
                }
                else if (float.Parse(MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE2)) + float.Parse(MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE)) > time.TotalSeconds)
                {
                    _coolTime[i] = float.Parse(MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE2)) + float.Parse(MonoSingleton<dataScr>.Instance.getUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE)) - (float)time.TotalSeconds;

                    MonoSingleton<UISkillAndState>.Instance.CoolTimer(i);

                    if (cooltimeCoroutine[i] != null)
                        StopCoroutine(cooltimeCoroutine[i]);
                    cooltimeCoroutine[i] = StartCoroutine(coolTimeSkill(i));
                }
                else
                {
                    _actionTime[i] = 0;
                    _coolTime[i] = 0;
                }
            }
        }
        else
        {
            // Without isSleep, every skill gets the -1 cooldown marker in memory and in user data.
            for (int i = 0; i < MonoSingleton<dataScr>.Instance._skillCoolTime.Length; i++)
            {
                _coolTime[i] = -1;
                MonoSingleton<dataScr>.Instance.setUserData((USER_ROW.COOLTIME_SKILL1 + i), USER_COLUMN.VALUE, _coolTime[i].ToString("#0"));
            }
        }
        
    }

    /// <summary>
    /// Turns a remaining time into the fraction of the full phase shown by the fill sprite.
    /// Dividing the table value by 100 and the result by 100 again equals val divided by the table
    /// value. For example, hold time 30 and val 15 give 15 / 0.3 / 100 = 0.5. Type 0 reads
    /// HOLD_TIME and any other type reads COOL_TIME.
    /// </summary>
    private float convert(int type, int num, float val)
    {
        float realMaxVal = 0f;

        if (type == 0)
            realMaxVal = MonoSingleton<dataScr>.Instance.getGameDataFloat(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.HOLD_TIME, num + 1) / 100f;
        else
            realMaxVal = MonoSingleton<dataScr>.Instance.getGameDataFloat(DATA_TABLE.PLAYER_SKILL, (int)PLAYER_SKILL_COLUMN.COOL_TIME, num + 1) / 100f;

        return val / realMaxVal / 100f;
    }

    IEnumerator activeSkill(int num)
    {
        // UnitManager receives the remaining duration, which is shorter than the table value when
        // the phase was resumed after a pause.
        _unitMG.UseUserSkill(num, _actionTime[num]);

        int count = 0;
        MonoSingleton<UISkillAndState>.Instance.SetTimeLabel(_actionTime[num], num, true);
        // Each tick subtracts sec, saves the remainder and updates the fill. The label is
        // refreshed every tenth tick, about once a second, since it shows whole seconds.
        while (_actionTime[num] > 0)
        {
            
            yield return new WaitForSeconds(sec);
            count++;

            _actionTime[num] -= sec;
            MonoSingleton<dataScr>.Instance.setUserData((USER_ROW.COOLTIME_SKILL1 + num), USER_COLUMN.VALUE2, _actionTime[num].ToString("#0"));
            MonoSingleton<UISkillAndState>.Instance.SetFillAmount(num, convert(0, num, _actionTime[num]));

            if (count % 10 == 0)
            {
                MonoSingleton<UISkillAndState>.Instance.SetTimeLabel(_actionTime[num], num, true);
            }
        }
        // The loop can stop slightly below zero, so the time is set to exactly 0 before the final
        // label, whose call also plays the end sound.
        _actionTime[num] = 0;
        MonoSingleton<UISkillAndState>.Instance.SetTimeLabel(_actionTime[num], num, true);
        MonoSingleton<UISkillAndState>.Instance.SetFillAmount(num, 0);

        _unitMG.ResetSkillCoolTime(num);
    
        // The action phase hands over to the cooldown: the button stays locked, and any earlier
        // cooldown coroutine for this skill is stopped first.
        MonoSingleton<UISkillAndState>.Instance.CoolTimer(num);
        if (cooltimeCoroutine[num] != null)
            StopCoroutine(cooltimeCoroutine[num]);
        cooltimeCoroutine[num] = StartCoroutine(coolTimeSkill(num));
    }

    IEnumerator coolTimeSkill(int num)
    {

        //others UI module
        _unitMG.initHeroBuffSkill();
        
        // By here UnitManager.initHeroBuffSkill has run, for fresh and resumed cooldowns alike.
        // The loop mirrors activeSkill, using type 1 for the fill fraction and white labels.
        int count = 0;
        MonoSingleton<UISkillAndState>.Instance.SetTimeLabel(_coolTime[num], num, false);
        while (_coolTime[num] > 0)
        {
            
            yield return new WaitForSeconds(sec);
            count++;

            _coolTime[num] -= sec;
            MonoSingleton<dataScr>.Instance.setUserData((USER_ROW.COOLTIME_SKILL1 + num), USER_COLUMN.VALUE, _coolTime[num].ToString("#0"));
            MonoSingleton<UISkillAndState>.Instance.SetFillAmount(num, convert(1, num, _coolTime[num]));

            if (count % 10 == 0)
            {
                MonoSingleton<UISkillAndState>.Instance.SetTimeLabel(_coolTime[num], num, false);
            }

        }
        // Clamping to 0 before the last SetTimeLabel makes that call re-enable the button and hide
        // its label.
        _coolTime[num] = 0;
        MonoSingleton<UISkillAndState>.Instance.SetTimeLabel(_coolTime[num], num, false);
        MonoSingleton<UISkillAndState>.Instance.SetFillAmount(num, 0);

        // ResetSkillCoolTime runs at the end of the cooldown as well as at the end of the action
        // phase.
        _unitMG.ResetSkillCoolTime(num);
    }

}
