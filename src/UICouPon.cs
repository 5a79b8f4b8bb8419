/*
 UIInput에 대한 정의
*/
using System;

using UnityEngine;

public class UICouPon : MonoBehaviour {
	protected UIInput _inputCouPon;
	protected UILabel _title;
	
	private bool isInitialized = false;
    private void Start( )
    {
    }
	
	/// <summary>
	/// Finds the title label at child index 2 and the coupon input at child index 4, so the
	/// hierarchy order must match; returns true so InitLabel stops calling it.
	/// </summary>
	private bool init()
	{
		_title = this.transform.GetChild(2).GetComponent<UILabel>();
		_inputCouPon = this.transform.GetChild(4).GetComponent<UIInput>();
		if(PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0) {
			_title.text = Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.SETTING_COUPON));
		}
		
		else {
			_title.text = Constant.Constant.GetSpace(MonoSingleton<dataScr>.Instance.getLanguageGameData(DATA_TABLE.SYSTEM, (int)SYSTEM_COLUMN.DESC_E, (int)SYSTEM_ROW.SETTING_COUPON));
		}
		return true;
	}
	
	public void InitLabel() {

		// Runs init only once; ClickButton reads _inputCouPon, so InitLabel must be called before
		// it.
		if( !isInitialized )
		{
			isInitialized = init( );
		}
		_inputCouPon.label.text = String.Empty;
	}
	
	public void ClickButton()
	{
		MonoSingleton< awsScr>.Instance.setCoupon( _inputCouPon.label.text);
		Close();
	}
	
	 public void Close( ) {
		// Scales to zero over 0.2 seconds, then iTween calls deactivate by name.
		iTween.ScaleTo (gameObject,iTween.Hash("scale",Vector3.zero,"time",0.2f,"oncomplete","deactivate"));
	}
	
	public void deactivate(){
		gameObject.SetActive (false);
	}	
}
