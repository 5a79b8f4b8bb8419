/*
 * Holds one slot per PANEL_LIST value, and Awake fills only the ingame slot. Start destroys this
 * object and loads scene 0 when no object named manager exists. OpenPanel opens the chosen panel,
 * records it as active and closes every other slot.
 */
using UnityEngine;

public class UIManager : MonoSingleton<UIManager>
{
	private UIParentPanel[] _panelsList;

	public UIParentPanel _activePanel = null;
	
	void Awake()
	{
		_panelsList = new UIParentPanel[(int)PANEL_LIST.PANEL_LIST_CNT];
		_panelsList [(int)PANEL_LIST.INGAME_PANEL] = transform.FindChild("IngamePanel").GetComponent<UIIngamePanel>();
	}

	void Start()
	{
		if (GameObject.Find("manager") == null)
		{
			Destroy(gameObject);
			Application.LoadLevel(0);
		}
	}

	public void OpenPanel(PANEL_LIST panel)
	{
		for (int i = 0; i < _panelsList.Length; i++)
		{
			if (i == (int)panel)
			{
				_panelsList[i].Open();
				_activePanel = _panelsList[i];
			}
			else
			{
				_panelsList[i].Close();
			}
		}
	}

	public void ClosePanel()
	{
		for (int i = 0; i < _panelsList.Length; i++)
		{
			_panelsList[i].Close();
		}
	}

	public UIParentPanel GetPanel(PANEL_LIST panel)
	{
		return _panelsList[(int)panel];
	}
}
