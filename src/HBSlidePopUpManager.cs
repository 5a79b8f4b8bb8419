/*
 * Shows stacked slide-in notices for a hero skill, using a fixed pool of reused objects. Each new
 * notice pushes visible ones down by downfallValue, takes the next pool slot in round-robin order,
 * and slides from departPos to arrivalPos. Each notice is named with a serial number, so its
 * delayed removal can tell whether the slot has since been reused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class HBSlidePopUpManager : MonoBehaviour
{
    public GameObject slideInfoPrefab;
    public int maxSlideNum;
    public Transform departPos;
    public Transform arrivalPos;
    public Vector3 downfallValue;

    private GameObject[] slidePool;
    private int currentSlideNo;
    private int currentSerialNum;

    private int preHeroId;
    private int preSkillNum;
    // Use this for initialization
    void Start()
    {
        // The pool is built once here, and AddSlidePopUp relies on it being filled.
        slidePool = new GameObject[maxSlideNum];
        for (int i = 0; i < maxSlideNum; i++)
        {
            slidePool[i] = Instantiate(slideInfoPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            slidePool[i].transform.parent = this.transform;
            slidePool[i].transform.position = departPos.position;
            slidePool[i].transform.localScale = Vector3.one;
            slidePool[i].name = "slideInfo" + i;
            slidePool[i].SetActive(false);


        }
        currentSlideNo = 0;
        currentSerialNum = 0;
    }

    public void AddSlidePopUp(int heroId, int skillNo)
    {
        // Only a repeat of the immediately previous hero and skill is ignored. Both fields start
        // at 0, so a first call with (0, 0) also returns.
        if (preHeroId == heroId && preSkillNum == skillNo)
        {
            return;
        }
        for (int i = 0; i < maxSlideNum; i++)
        {
            if (slidePool[i].activeInHierarchy)
            {
                StartCoroutine(DownSlide(slidePool[i]));
            }
        }
        GameObject tempObj = ReturnPoolObj();
        tempObj.GetComponent<HBSlidePopUpItem>().InitSlideData(heroId, skillNo);

        StartCoroutine(AppearSlide(tempObj, heroId, skillNo));

        preHeroId = heroId;
        preSkillNum = skillNo;

    }

    /// <summary>
    /// Slots are handed out whether or not they are still visible; with maxSlideNum 3 the order is
    /// 0, 1, 2, 0.
    /// </summary>
    private GameObject ReturnPoolObj()
    {
        GameObject tempObj = slidePool[currentSlideNo];
        currentSlideNo++;

        if (currentSlideNo >= maxSlideNum)
        {
            currentSlideNo = 0;
        }

        return tempObj;

    }

    IEnumerator AppearSlide(GameObject obj, int heroId, int skillNo)
    {
        yield return new WaitForEndOfFrame();
        // Renaming makes any pending RemoveSlide from the slot's earlier use do nothing, because
        // that coroutine compares against the old name.
        obj.name = currentSerialNum.ToString();
        currentSerialNum++;
        obj.SetActive(true);
        TweenPosition tweenPos = TweenPosition.Begin(obj, 0.1f, departPos.localPosition);
        tweenPos.from = departPos.localPosition;
        tweenPos.to = arrivalPos.localPosition;
        TweenAlpha tweenAlpha = TweenAlpha.Begin(obj, 0.1f, 1);
        tweenAlpha.from = 0;
        tweenAlpha.to = 1;
        StartCoroutine(RemoveSlide(obj, obj.name));
        yield return new WaitForEndOfFrame();
    }

    IEnumerator DownSlide(GameObject obj)
    {

        yield return new WaitForEndOfFrame();
        Vector3 fixedPos = obj.transform.localPosition;
        // Snaps x to the arrival column, so a notice still sliding in moves straight down.
        fixedPos.x = arrivalPos.localPosition.x;
        obj.transform.localPosition = fixedPos;
        TweenPosition tweenPos = TweenPosition.Begin(obj, 0.1f, arrivalPos.localPosition);
        tweenPos.from = obj.transform.localPosition;
        tweenPos.to = obj.transform.localPosition - downfallValue;
    }

    IEnumerator RemoveSlide(GameObject obj, string objName)
    {
        // A notice stays visible about 2.8 seconds, then fades for 0.2 seconds before the slot is
        // hidden and returned to departPos.
        yield return new WaitForSeconds(2.8f);

        if (objName == obj.name)
        {
            TweenAlpha tweenAlpha = TweenAlpha.Begin(obj, 0.2f, 1);
            tweenAlpha.from = 1;
            tweenAlpha.to = 0;
        }
        yield return new WaitForSeconds(0.2f);

        if (objName == obj.name)
        {
            obj.transform.position = departPos.position;
            obj.SetActive(false);
        }
    }



}
