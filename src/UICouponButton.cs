/*
 * Shrinks its object to zero over 0.2 seconds, then iTween calls deactivate by name to hide it.
 */
using UnityEngine;
//UIButton -> 쿠폰지급요청 버튼
public class UICouponButton : MonoBehaviour {
	
	 public void Close() {
			iTween.ScaleTo (gameObject,iTween.Hash("scale",Vector3.zero,"time",0.2f,"oncomplete","deactivate"));
	}
	
	public void deactivate(){
		gameObject.SetActive (false);
	}
}
