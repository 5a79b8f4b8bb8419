/*
 * Pools pop-up labels so they are reused instead of created per hit. init loads the prefabs and
 * creates 30 damage labels and 10 level-up labels. Each is parented to this panel, deactivated and
 * queued by its PopUpLabel component. PopLabel and LevelPopLabel take one from a queue, set it up
 * and activate it; returnLabel and returnLevelLabel deactivate it and queue it again. Coin labels
 * draw from the damage queue, and init must run before any pop call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILabelBundlePanel : MonoSingleton<UILabelBundlePanel>{
	
	
	// UIPrefabs
	protected GameObject _damageLabel;
	protected GameObject _coinLabel;
	protected GameObject _levelLabel;
	// Queue
	private Queue<PopUpLabel> _damageQueue = new Queue<PopUpLabel>();
	private Queue<PopUpLabel> _levelQueue = new Queue<PopUpLabel>();
	void Awake () {
		
	}
	public void init()
	{
		// 프리팹 로드 세개 
		_damageLabel = mainManager.Instance.Load("Prefabs/UI/DamageLabel");
		_coinLabel = mainManager.Instance.Load("Prefabs/UI/CoinLabel");
		_levelLabel = mainManager.Instance.Load("Prefabs/UI/LevelUpLabel");
		//// 배틀 데미지
		for (int i =0;i<30;i++)
		{
			GameObject temp = Instantiate(_damageLabel);
			temp.transform.SetParent(this.transform);
            temp.transform.localScale = Vector3.one;
			_damageQueue.Enqueue(temp.GetComponent<PopUpLabel>());
			temp.SetActive(false);
		}
		for (int i = 0; i < 10; i++)
		{
			GameObject temp = Instantiate(_levelLabel);
			temp.transform.SetParent(this.transform);
            temp.transform.localScale = Vector3.one;
			_levelQueue.Enqueue(temp.GetComponent<PopUpLabel>());
			temp.SetActive(false);
		}
	}

	public void PopLabel(bool isDamageLabel, double damage, GameObject target, float time, bool isCritical, DAMAGE_ENUM who, bool oneShot = false)
	{
		// When all 30 pooled damage labels are out, the request is dropped rather than growing the
		// pool.
		if (_damageQueue.Count < 1)
		{
			return;
		}
		PopUpLabel temp = _damageQueue.Dequeue();
		// With isDamageLabel false, the same pooled object is formatted by SetCoinLabel instead.
		if (isDamageLabel)
		{
			temp.SetLabel(damage, target, time,isCritical, who, oneShot);
			temp.gameObject.SetActive(true);
		}
		else
		{
			temp.SetCoinLabel(damage, target, time);
			temp.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Damage and coin labels must come back here, not through returnLevelLabel, or the pools drift
	/// apart.
	/// </summary>
	public void returnLabel(PopUpLabel label)
	{
		label.gameObject.SetActive(false);
		_damageQueue.Enqueue(label);
	}
	public void LevelPopLabel(double damage, Vector3 pos, float time)
	{
		if (_levelQueue.Count < 1)
		{
			return;
		}
		PopUpLabel temp = _levelQueue.Dequeue();
		temp.SetLevelUpLabel(damage, pos, time);
		temp.gameObject.SetActive(true);
	}
	public void returnLevelLabel(PopUpLabel label)
	{
		label.gameObject.SetActive(false);
		_levelQueue.Enqueue(label);
	}
}
