/*
 * Drives the bottom menu's five-slot tab bar, where child 0 of each tab shows it off and child 1
 * shows it on. Start gathers the tabs and the parent UIBottomMenu. Each Click method passes its
 * index to SetClick, which plays the click sound, tells the parent which panel to show and flips
 * the tab images.
 */
using UnityEngine;
using Constant;

public class UIPanelBottomButton : MonoSingleton<UIPanelBottomButton>
{	
	private UIBottomMenu _thisParent;

	public GameObject[] _childToggle = new GameObject[5];
	
	void Start()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			_childToggle[i] = transform.GetChild(i).gameObject;
		}

		_thisParent = transform.parent.GetComponent<UIBottomMenu>();
	}

	void SetClick(int buttonNum)
	{
		SoundManager.Instance.PlaySystemSound(SoundManager.Instance._soundList._bottomClickButton);

		_thisParent.SetVisiblePanel(buttonNum, false);

		// Clicking the tab that is already lit turns it off. Any other click lights that tab and
		// turns every other tab off, so at most one is lit.
		if (_childToggle[buttonNum].transform.GetChild(1).gameObject.activeSelf)
		{
			_childToggle[buttonNum].transform.GetChild(0).gameObject.SetActive(true);
			_childToggle[buttonNum].transform.GetChild(1).gameObject.SetActive(false);
		}
		else
		{
			for (int i = 0; i < _childToggle.Length; i++)
			{
				if (i == buttonNum)
				{
					_childToggle[i].transform.GetChild(0).gameObject.SetActive(false);
					_childToggle[i].transform.GetChild(1).gameObject.SetActive(true);
				}
				else
				{
					_childToggle[i].transform.GetChild(0).gameObject.SetActive(true);
					_childToggle[i].transform.GetChild(1).gameObject.SetActive(false);
				}
			}
		}
	}

	public void ClickPlayer()
	{
		SetClick(0);
	}
	public void ClickHero()
	{
		SetClick(1);
	}
	public void ClickRelic()
	{
		SetClick(2);
	}
	public void ClickTrophy()
	{
		SetClick(3);
	}
	public void ClickItem()
	{
		SetClick(4);
	}
	public void ClickCategoryItem()
	{
		SoundManager.Instance.PlaySystemSound(SoundManager.Instance._soundList._bottomClickButton);
        // Category buttons call the parent with the true flag (item 4, jewel 5) and leave the tab
        // images as they are.
        _thisParent.SetVisiblePanel(4, true);
	}
	public void ClickCategoryJewel()
	{
		SoundManager.Instance.PlaySystemSound(SoundManager.Instance._soundList._bottomClickButton);
        _thisParent.SetVisiblePanel(5, true);
	}

	public void AllClose()
	{
		for (int i = 0; i < _childToggle.Length; i++)
		{
			_childToggle[i].transform.GetChild(0).gameObject.SetActive(true);
			_childToggle[i].transform.GetChild(1).gameObject.SetActive(false);
		}
	}
}
