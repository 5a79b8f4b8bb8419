/*
 * Runs a timed boss-reward countdown on the UI. Each setTimeText call shows m_count, decrements
 * it, sets the reward label and replays tweens. Once the count drops below 1, it schedules IDLE
 * and shows result label 0. setState runs startState after a delay, and startState sets the reward
 * sprite, the Animator's state flag and the state, count and value fields. IDLE also sets success,
 * which stops further countdown, and one second later restores the alpha of the network-error
 * label that setBossTitle hid.
 */
using UnityEngine;
using System.Collections;

public class stageManager : MonoBehaviour {
	
	private Color netColor;
	public GameObject networkError;
	public GameObject bossTitle;
	public spriteAni itemImg;
	public UILabel chanceLabel;
	public UILabel timeLabel;
	public UILabel xLabel;
	public int m_count;
	public int m_value;
	public STAGE_STATE m_state;
	public UILabel[] resultLabel;
	public bool success = false;
	public bool isGoldMonster = false;

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	public void resultText(){
		resultLabel[0].gameObject.SetActive(false);
		resultLabel[1].gameObject.SetActive(false);
	}
	
	public void showResult(int what){
		StartCoroutine(showResultText(what));
	}
	
	public IEnumerator showResultText(int what){
		yield return new WaitForSeconds(0.3f);
		
		// what indexes resultLabel, which needs entries 0 and 1, as resultText shows.
		resultLabel[what].gameObject.SetActive(true);
		resultLabel[what].GetComponent<TweenAlpha>().ResetToBeginning();
		resultLabel[what].GetComponent<TweenAlpha>().enabled = true;
		resultLabel[what].GetComponent<TweenScale>().ResetToBeginning();
		resultLabel[what].GetComponent<TweenScale>().enabled = true;
		
	}
	
	public void setTimeText(){
		
		
		if(success){
			return;
		}
		
		// Below 1, IDLE is scheduled with no delay and result label 0 appears 0.3 seconds later.
		if(m_count < 1){
			setState(STAGE_STATE.IDLE,0,0,0f);
			
			StartCoroutine(showResultText(0));
		}else{
			// The count is shown before it is decremented. Starting from 3, one call displays 3
			// and leaves 2, so 3, 2 and 1 appear before the next call ends the countdown.
			timeLabel.text = (m_count--).ToString();
			if(m_state == STAGE_STATE.BOSS_COIN){
				xLabel.text = new System.Text.StringBuilder("x ").Append(m_value.ToString()).ToString();
				xLabel.transform.localPosition = new Vector3(-54f,-19f,0);
			}else if(m_state == STAGE_STATE.BOSS_GARNET){
				xLabel.text = new System.Text.StringBuilder("+").Append(m_value.ToString()).ToString();
				xLabel.transform.localPosition = new Vector3(-60f,-19f,0);
			}else if(m_state == STAGE_STATE.BOSS_TOPAZ){
				xLabel.text = new System.Text.StringBuilder("+").Append(m_value.ToString()).ToString();
				xLabel.transform.localPosition = new Vector3(-60f,-19f,0);
			}
			
			timeLabel.GetComponent<TweenScale>().ResetToBeginning();
			timeLabel.GetComponent<TweenScale>().enabled = true;
			
			timeLabel.GetComponent<TweenAlpha>().ResetToBeginning();
			timeLabel.GetComponent<TweenAlpha>().enabled = true;
		}
	}
	
	public void setState(STAGE_STATE state,int count = 0,int value = 0,float sec = 0f){
		
		StartCoroutine(startState(state,count,value,sec));
		
	}
	
	/// <summary>
	/// m_state, m_count and m_value change only after the delay, so setTimeText calls made during
	/// sec still see the old values.
	/// </summary>
	private IEnumerator startState(STAGE_STATE state,int count,int value,float sec){
		yield return new WaitForSeconds(sec);
		switch(state){
			case STAGE_STATE.IDLE:
				success=true;
				GetComponent<Animator>().SetBool("state",false);
			break;
			case STAGE_STATE.BOSS_COIN:
				itemImg.setState("coin",4);
				GetComponent<Animator>().SetBool("state",true);
			break;
			case STAGE_STATE.BOSS_GARNET:
				itemImg.setState("garnet",1);
				GetComponent<Animator>().SetBool("state",true);
			break;
			case STAGE_STATE.BOSS_TOPAZ:
				itemImg.setState("topaz",1);
				GetComponent<Animator>().SetBool("state",true);
			break;
		}
		
		m_state = state;
		m_count = count;
		m_value = value;
		
		if(state == STAGE_STATE.IDLE){
			yield return new WaitForSeconds(1f);
			networkError.GetComponent<UILabel>().color = new Color(netColor.r,netColor.g,netColor.b,1f);
		}
		
	}
	
	public void setBossTitle(){
		bossTitle.GetComponent<Animator>().SetBool("bossBattleStart",true);
		chanceLabel.color = Color.white;
		success=false;
		setTimeText();
		
		// The label's colour is saved here so that IDLE can restore its RGB with full alpha, and
		// the label is hidden by setting its alpha to zero.
		netColor = networkError.GetComponent<UILabel>().color;
		networkError.GetComponent<UILabel>().color = new Color(netColor.r,netColor.g,netColor.b,0f);
	}
}
