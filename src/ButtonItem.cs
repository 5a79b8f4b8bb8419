/*
 * Holds the stage number passed to Init for this button.
 */
using UnityEngine;

public class ButtonItem : MonoBehaviour {
	
	private int _stageNo;
	
	public void Init(int stageNo)
	{
		_stageNo = stageNo;
	}
	
	void OnClick()
	{
	}
}
