/*
 * Groups references to the in-game screen's panels, windows, buttons and boss labels in one plain
 * class, so other code can reach them through a single object.
 */
using UnityEngine;

public class InGameUiPanelBundle
{
	public GameObject _panelBlack;
	public GameObject _panelRightMenu;
	public GameObject _panelLeftBottom;
	public GameObject _panelResource;
	public GameObject _frameLabel;
	public GameObject _trophyButton;
	public GameObject _mailButton;
	public GameObject _panelBattleBar;
	public GameObject _bossButton;
	public GameObject _panelDamageBundle;
	public GameObject _panelPopUp;
	public GameObject _defeatedWindow;
	public GameObject _optionWindow;

	public GameObject _panelStageStart;
	public GameObject _PPIBox;
	public GameObject _PPIBox2;

	public UILabel _labelBoss;

	public UILabel _bossHp;




}
