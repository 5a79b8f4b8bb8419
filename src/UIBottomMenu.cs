/*
 * Opens and closes six bottom-menu panels, so that at most one is shown at a time. Opening a panel
 * hides the skill window's third child, informs UserDataManager of the choice, and repositions the
 * in-game panel's effects with true. Closing restores the child and repositions with false.
 */
using UnityEngine;

public class UIBottomMenu : MonoSingleton<UIBottomMenu>
{
	private GameObject _panelBottomButton;
	private GameObject _panelSkill_State;
	private GameObject _panelPlayerUpGrade;
	private GameObject _panelHeroUpGrade;
	private GameObject _panelRelic;
	private GameObject _panelJewel;
	private GameObject _panelTrophy;
	private GameObject _panelItem;

	private bool _isInit = false;

	/// <summary>
	/// Panel indices used by callers: 0 player upgrade, 1 hero upgrade, 2 relic, 3 trophy, 4 item,
	/// 5 jewel.
	/// </summary>
	private GameObject[] _arrayPanel = new GameObject[6];

	/// <summary>
	/// Holds the index of the panel opened last, or -1 after a toggle-close.
	/// </summary>
	int _clickButton = -1;




	void Awake ()
	{
		_isInit = true;
		_panelBottomButton = transform.FindChild("PanelBottomButton").gameObject;
		_panelSkill_State = transform.FindChild("PanelSkill_State").gameObject;
		_panelPlayerUpGrade = transform.FindChild("PanelPlayerUpGrade").gameObject;
		_panelHeroUpGrade = transform.FindChild("PanelHeroUpGrade").gameObject;
		_panelRelic = transform.FindChild("PanelRelic").gameObject;
		_panelJewel = transform.FindChild("PanelJewel").gameObject;
		_panelTrophy = transform.FindChild("PanelTrophy").gameObject;
		_panelItem = transform.FindChild("PanelItem").gameObject;
		_arrayPanel[0] = _panelPlayerUpGrade;
		_arrayPanel[1] = _panelHeroUpGrade;
		_arrayPanel[2] = _panelRelic;
		_arrayPanel[3] = _panelTrophy;
		_arrayPanel[4] = _panelItem;
		_arrayPanel[5] = _panelJewel;
	}

	/// <summary>
	/// Closes only the first active panel found and returns false. It returns true when no panel
	/// was open.
	/// </summary>
	public bool GetInVisiblePanel()
	{
		bool noPanelOpen = true;
		for (int i = 0; i < _arrayPanel.Length; i++)
		{
			if (_arrayPanel[i].gameObject.activeSelf == true)
			{
				noPanelOpen = false;
				_arrayPanel[i].gameObject.SetActive(false);
				// Setting i to 100 ends the loop after the first closed panel.
				i = 100;
			}
		}
		return noPanelOpen;
	}

	public void SetVisiblePanel(int visibleNum, bool catagory)
	{
		

		if (_arrayPanel[visibleNum].activeSelf == true)
		{
			_clickButton = -1;

			_arrayPanel[visibleNum].SetActive(false);						// 패널 닫아!!!
			_panelSkill_State.transform.GetChild(2).gameObject.SetActive(true);			// 스킬창 보여라!

			MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().rePositionEffect(false);
		}
		else
		{
			// Opening item while jewel is open, with catagory false, closes both instead of
			// switching panels.
			if (visibleNum == 4 && _arrayPanel[5].activeSelf == true && catagory == false)
			{
				_clickButton = -1;
				_arrayPanel[4].SetActive(false);						// 패널 닫아!!!
				_arrayPanel[5].SetActive(false);						// 패널 닫아!!!
				_panelSkill_State.transform.GetChild(2).gameObject.SetActive(true);			// 스킬창 보여라!

				MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().rePositionEffect(false);
			}
			else
			{
				for (int i = 0; i < _arrayPanel.Length; i++)
				{

					if (i == visibleNum)
					{
						_clickButton = i;
						_arrayPanel[i].SetActive(true);
						MonoSingleton<UserDataManager>.Instance.ClickBottomMenu(i);
					}
					else
					{
						_arrayPanel[i].SetActive(false);								// 패널 닫아!!!
						// Jewel is closed on every non-target pass, so it stays open only when it
						// is the requested panel.
						if (_arrayPanel[5].activeSelf == true)
						{
							_arrayPanel[5].SetActive(false);
						}
					}
				}

				_panelSkill_State.transform.GetChild(2).gameObject.SetActive(false);
				MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().rePositionEffect(true);

			}

		}
	}



	public void ClickCloseButton()
	{
		// _clickButton is not reset here, so GetButtonNum keeps returning the last opened index.
		_panelBottomButton.GetComponent<UIPanelBottomButton>().AllClose();
		for (int i = 0; i < _arrayPanel.Length; i++)
		{
			_arrayPanel[i].SetActive(false);								// 패널 닫아!!!
		}
		_panelSkill_State.transform.GetChild(2).gameObject.SetActive(true);			// 스킬창 보여라!
		MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().rePositionEffect(false);
	}

	public GameObject getRelicPanel()
	{
		return _panelRelic;
	}

	public GameObject getQuestPanel()
	{
		return _panelTrophy;
	}
	public GameObject GetJewelPanel()
	{
		return _panelJewel;
	}


	public GameObject GetItemPanel()
	{
		return _panelItem;
	}

	public GameObject GetPlayerPanel()
	{
		return _panelPlayerUpGrade;
	}

	public GameObject GetHeroPanel()
	{
		return _panelHeroUpGrade;
	}

	/// <summary>
	/// Returns the same trophy panel as getQuestPanel.
	/// </summary>
	public GameObject GetAddContentsPanel()
	{
		return _panelTrophy;
	}

	public int GetButtonNum()
	{
		return _clickButton;
	}

	
}
