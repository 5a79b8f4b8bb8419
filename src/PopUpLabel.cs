/*
 * Shows floating number labels that rise and fade: damage and coin labels over a world object, and
 * level-up labels at a given position. When the movement ends, iTween calls a method by name that
 * resets the fade and hands the label back to UILabelBundlePanel. Damage and coin labels go back
 * through returnLabel, and level-up labels through returnLevelLabel.
 */
using UnityEngine;

public class PopUpLabel : MonoBehaviour
{

	public Color normal;
	public Color cri;
	public Color shadow;
	public Color heroCri;
	public Color death;


	/// <summary>
	/// Style is chosen in steps, with later steps overriding earlier ones. First, oneShot beats
	/// critical, which beats normal. Then the shadow style replaces whatever was set. Last, a
	/// non-oneShot hero critical sets depth 35, size 25 and the heroCri colour.
	/// </summary>
	public void SetLabel(double damage, GameObject target, float time, bool isCritical, DAMAGE_ENUM who, bool oneShot = false)
	{

		// Unity names an instantiated copy of a prefab called DamageLabel "DamageLabel(Clone)", so
		// any other object returns here unchanged.
		if (gameObject.name != "DamageLabel(Clone)") return;

		if (oneShot == true)
		{
			GetComponent<UILabel>().depth = 30;
			GetComponent<UILabel>().fontSize = 25;
			GetComponent<UILabel>().color = death;
		}
		else if (isCritical == true)
		{
			GetComponent<UILabel>().depth = 30;
			GetComponent<UILabel>().fontSize = 50;
			GetComponent<UILabel>().color = cri;
		}
		else
		{
			GetComponent<UILabel>().depth = 20;
			GetComponent<UILabel>().fontSize = 35;
			GetComponent<UILabel>().color = normal;
		}

		if(who == DAMAGE_ENUM.SHADOW)
		{
			GetComponent<UILabel>().depth = 25;
			GetComponent<UILabel>().fontSize = 30;
			GetComponent<UILabel>().color = shadow;
		}

		transform.localScale = new Vector3(1, 1, 1);

		if (oneShot == true)
		{
			GetComponent<UILabel>().text = "Death";
		}
		else if (isCritical == true && who == DAMAGE_ENUM.HERO)
		{
			GetComponent<UILabel>().depth = 35;
			GetComponent<UILabel>().fontSize = 25;
			GetComponent<UILabel>().color = heroCri;
			GetComponent<UILabel>().text = Constant.Constant.GetTextUnit(damage);
		}
		else
		{
			GetComponent<UILabel>().text = Constant.Constant.GetTextUnit(damage);
		}
		// The target is projected to screen pixels by the main camera, shifted randomly by up to
		// 10 px sideways and 120 px up, then mapped into the UI camera's world space.
		Camera CamUICamera = NGUITools.FindCameraForLayer(gameObject.layer);
		Vector3 pos = Camera.main.WorldToScreenPoint(target.transform.position);
		transform.position = CamUICamera.ScreenToWorldPoint(new Vector3(pos.x + Random.Range(-10f, 10f), pos.y + 120, 0));
		gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		gameObject.GetComponent<TweenAlpha>().enabled = true;
		// At 0.8 of the move time, the fade finishes before the label stops. For example, with
		// time 1 the fade ends at 0.8 s.
		gameObject.GetComponent<TweenAlpha>().duration = time * 0.8f;
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y + 0.25f,
											  "time", time,
											  "oncomplete", "Destroy",
											  "easetype", iTween.EaseType.easeOutQuad));
	}

	/// <summary>
	/// Called by iTween through the "oncomplete" name. Resetting the alpha tween lets a reused
	/// label start visible again.
	/// </summary>
	private void Destroy()
	{
		gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		MonoSingleton<UILabelBundlePanel>.Instance.returnLabel(this);
	}

	public void SetCoinLabel(double damage, GameObject target, float time)
	{
		// Reparents the label under UIManager. It sits only 10 px above the target and fades over
		// the full move time.
		transform.SetParent(MonoSingleton<UIManager>.Instance.transform);
		transform.localScale = new Vector3(1, 1, 1);

		GetComponent<UILabel>().text = "+" + Constant.Constant.GetTextUnit(damage);
		Camera CamUICamera = NGUITools.FindCameraForLayer(gameObject.layer);
		Vector3 pos = Camera.main.WorldToScreenPoint(target.transform.position);
		transform.position = CamUICamera.ScreenToWorldPoint(new Vector3(pos.x + Random.Range(-10f, 10f), pos.y + 10, 0));
		TweenAlpha.Begin(gameObject, time, 0);
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y + 0.2f,
											  "time", time,
											  "oncomplete", "Destroy",
											  "easetype", iTween.EaseType.linear));
	}

	public void SetLevelUpLabel(double damage, Vector3 pos, float time)
	{
		GetComponent<UILabel>().depth = 200;
		transform.localScale = new Vector3(1, 1, 1);

		GetComponent<UILabel>().text = Constant.Constant.GetTextUnit(damage);

		// The position is used directly as a world position, with no camera conversion.
		transform.position = new Vector3(pos.x, pos.y, 0);
		TweenAlpha.Begin(gameObject, time, 0);
		// Completion goes to LevelLabelDesroy, not Destroy, so the label returns through
		// returnLevelLabel.
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y + 0.1f,
											  "time", time,
											  "oncomplete", "LevelLabelDesroy",
											  "easetype", iTween.EaseType.linear));
	}

	public void LevelLabelDesroy()
	{
		gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		MonoSingleton<UILabelBundlePanel>.Instance.returnLevelLabel(this);
	}
}
