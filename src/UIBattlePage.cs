using UnityEngine;

public class UIBattlePage : MonoSingleton<UIBattlePage>
{

	protected double _maxHp = 0;
	protected double _hp = 0;

	protected UISprite _hpSlider;


	private double[] hpSteps = new double[100];



	private void Awake ()
	{

		_hpSlider = transform.FindChild("SpriteHp").GetComponent<UISprite>();
	}

	private void OnDisable ()
	{
		SetSliderHp(1);
	}

	public void Clear()
	{
		_maxHp = 0;

		_hp = 0;
	}

	public void SetSliderHp(float perHp)
	{
		_hpSlider.fillAmount = perHp;
	}

	/// <summary>
	/// Each call adds to the current maximum and refills hp to it. hpSteps[i] holds the maximum times
	/// i, for comparison with hp scaled by 100.
	/// </summary>
	public void UiSetMaxHp(double maxHp)
	{
		_maxHp = _maxHp + maxHp;

		_hp = _maxHp;

		for (int i = 0; i < 100; i++)
		{
			hpSteps[i] = _maxHp * i;

		}
	}

	private void SetTextDamage(double damage)
	{



		// Hp is scaled by 100 here and divided back in SetSlider, so SetSlider must run on every
		// path.
		_hp = _hp - damage;
		_hp = _hp * 100;
		if (hpSteps[99] > _hp && hpSteps[79] < _hp)
		{

			// Each band picks the highest step at or below the scaled hp; with max 1000 and hp
			// 850, 85000 is reached at hpSteps[85], so fill is 0.85.
			SetSlider(99, 79);
		}
		else if (hpSteps[79] > _hp && hpSteps[59] < _hp)
		{
			SetSlider(79, 59);
		}
		else if (hpSteps[59] > _hp && hpSteps[39] < _hp)
		{
			SetSlider(59, 39);
		}
		else if (hpSteps[39] > _hp && hpSteps[19] < _hp)
		{
			SetSlider(39, 19);
		}
		else if (hpSteps[19] > _hp && hpSteps[0] <= _hp)
			SetSlider(19, 0);
		else
		{
			SetSlider(99, 0);
		}




	}

	private void SetSlider(int max, int min)
	{
		// Walks down from max to min inclusive, stopping at the first step not above hp.
		for (int i = max; i > min - 1; i--)
		{
			if (hpSteps[i] <= _hp)
			{
				_hpSlider.fillAmount = i / 100.0f;
				break;
			}
		}
		_hp = _hp / 100;
	}


	public void SetUIDamage(double damage)
	{
		SetTextDamage(damage);
		// Zero or negative hp empties the bar and resets the maximum, so the next UiSetMaxHp
		// starts again from zero.
		if (_hp <= 0)
		{
			_hpSlider.fillAmount = 0;
			_maxHp = 0;
		}
	}

	public void AllDeathEnemy()
	{
		_maxHp = 0;
		_hp = 0;
	}
}
