/*
 * Animates a UISprite by cycling sprite names built from a base name plus a frame number from 1 to
 * maxAniCount, stepping once every 1/frame seconds.
 */
using UnityEngine;

public class spriteAni : MonoBehaviour {
	public int maxAniCount;
	public string imgName = string.Empty;
	public float frame=30;
	public int currentCount=1;
	private float time=0;
	
	private UISprite spr;
	
	void Awake(){
		spr = GetComponent<UISprite>();
	}
	
	public void setState(string name,int AniCount){
		if(spr==null){
			spr = GetComponent<UISprite>();
		}
		
		imgName=name;
		maxAniCount=AniCount;
		currentCount=1;
		
		if(spr!=null){
			spr.spriteName=new System.Text.StringBuilder(imgName).Append(currentCount).ToString();
		}
	}

	// Update is called once per frame
	void Update () {
		if(spr!=null){
			if(maxAniCount>1){
				time+=Time.deltaTime;
				// With frame 30, a step fires once 0.033 seconds have accumulated, and resetting
				// time to zero discards any overshoot.
				if(time>=1/frame){	
					spr.spriteName=new System.Text.StringBuilder(imgName).Append(currentCount).ToString();
					currentCount++;
					if(currentCount>maxAniCount){
						currentCount=1;
					}
					time=0;
				}
			}
		}
	}
}
