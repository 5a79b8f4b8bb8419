/*
 * Stores the index passed to SetButton in buttonNum for this mail box button.
 */
using UnityEngine;
using Constant;

public class UIMailBoxButton : MonoBehaviour
{
	protected int buttonNum;

	void OnClick()
	{
		
	}

	public void SetButton(int num)
	{
		buttonNum = num;
	}
	
	void Awake ()
	{
	}
		
	void Start()
	{
		
	}
}
