/*
 * Toggles between fighting the boss and skipping it. When _isBattle is true the exit sprite is
 * shown, and a click switches to the "battle on" sprite and tells UnitManager to skip the boss.
 * The next click reverses both.
 */
using UnityEngine;

public class UIBossButton : MonoBehaviour
{

	GameObject _bossBattleOn;
	GameObject _bossBattleExit;
	UnitManager _unitManager;

	bool _isBattle = true;

	Animator _bossBattleAni;

	void Awake ()
	{
		_bossBattleOn = transform.FindChild("SpriteBattleOn").gameObject;
		_bossBattleExit = transform.FindChild("SpriteBattleExit").gameObject;
		// The warning Animator is a child of the exit sprite, so FirstBossBattle can trigger it
		// while that sprite is active.
		_bossBattleAni = transform.FindChild("SpriteBattleExit").transform.FindChild("BossWarning").GetComponent<Animator>();
		FirstBossBattle();
		// The button starts hidden after its initial state is set.
		gameObject.SetActive(false);
	}

	void Update ()
	{
	}


	private void OnClick()
	{
		if (_isBattle == true)
		{
			_isBattle = false;
			_bossBattleOn.SetActive(true);
			_bossBattleExit.SetActive(false);
			StopCoroutine("StartLimiteBattle");

				if (_unitManager == null)
				{
					// UnitManager is looked up once by the instantiated object's name and cached
					// for later clicks.
					_unitManager = GameObject.Find("GameCommonObject(Clone)").GetComponent<UnitManager>();
					_unitManager.SetSkipBossBattle();
				}
				else
				{
					_unitManager.SetSkipBossBattle();
				}
		}
		else
		{
			_isBattle = true;
			_bossBattleOn.SetActive(false);
			_bossBattleExit.SetActive(true);
			StopCoroutine("StartLimiteBattle");
				if (_unitManager == null)
				{
					_unitManager = GameObject.Find("GameCommonObject(Clone)").GetComponent<UnitManager>();
					_unitManager.SetBossBattle();
				}
				else
					_unitManager.SetBossBattle();
		}
	}

	public void OnEnable()
	{

	}

	public void FirstBossBattle()
	{
		_isBattle = true;
		_bossBattleOn.SetActive(false);
		_bossBattleExit.SetActive(true);
		_bossBattleAni.SetTrigger("bossBattleStart");
	}

	public void NotBossBattle()
	{
		_isBattle = false;
		_bossBattleOn.SetActive(true);
		_bossBattleExit.SetActive(false);
	}

	public void StartBattleTime()
	{
		// Only the flag changes; the sprites keep their current state.
		_isBattle = true;

	}


}
