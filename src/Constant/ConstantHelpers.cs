using System;
using System.Globalization;
using UnityEngine;

namespace Constant
{
	/// <summary>
	/// Shared keys and helpers: number text for labels, table text, the language font, the stage
	/// map row and the animator hashes.
	/// </summary>
	public static class Constant
	{
		// PlayerPrefs key: 0 = Korean system language, 1 = any other (set by mainManager).
		public const string IS_KOREA = "IS_KOREA";

		// 게임 속도. Time.timeScale is set to it, and skill waits are multiplied by it.
		public static float TIME_SCALE = 1.0f;

		// 폰트 이름 (Resources "Font/GodoB", "Font/NotoSansB")
		public const string KOREAN_FONT = "GodoB";
		public const string ENGLISH_FONT = "NotoSansB";

		// Animator state hashes; the same names are the trigger/bool parameter names.
		public static readonly int idleCode = Animator.StringToHash("Idle");
		public static readonly int moveCode = Animator.StringToHash("Move");
		public static readonly int attack1Code = Animator.StringToHash("Attack1");
		public static readonly int attack2Code = Animator.StringToHash("Attack2");
		public static readonly int skillCode = Animator.StringToHash("Skill");
		public static readonly int deathCode = Animator.StringToHash("Death");
		public static readonly int downCode = Animator.StringToHash("Down");
		public static readonly int idleAction = Animator.StringToHash("IdleAction");
		public static readonly int knockback = Animator.StringToHash("Knockback");
		public static readonly int groggy = Animator.StringToHash("Groggy");
		public static readonly int forciblyMove = Animator.StringToHash("ForciblyMove");

		/// <summary>
		/// Number text for labels. Below 1000 the whole number is shown ("999"). From 1000 on the
		/// value is divided by 1000 per unit and shown with two decimals and the unit letters A, B,
		/// C … Z, AA, AB …: 1234 → "1.23A", 1234567 → "1.23B", 1e9 → "1.00C". round true rounds the
		/// last digit (1239 → "1.24A"); false cuts it off (1239 → "1.23A"), so an amount the player
		/// holds (gold, garnet, boss HP) is never shown larger than it is.
		/// </summary>
		public static string GetTextUnit(double value, bool round = true)
		{
			string sign = value < 0 ? "-" : string.Empty;
			double abs = Math.Abs(value);

			double whole = round ? Math.Round(abs, MidpointRounding.AwayFromZero) : Math.Floor(abs);
			if (whole < 1000)
			{
				return sign + whole.ToString("0", CultureInfo.InvariantCulture);
			}

			// 999.7 rounds up to 1000 and is shown in unit A as well.
			int unit = Math.Max(1, (int)Math.Floor(Math.Log10(abs) / 3));
			double shown = Cut(abs / Math.Pow(1000, unit), round);
			// 999.996 rounds to 1000.00, which is shown as 1.00 of the next unit.
			if (shown >= 1000)
			{
				unit++;
				shown = Cut(abs / Math.Pow(1000, unit), round);
			}

			return sign + shown.ToString("0.00", CultureInfo.InvariantCulture) + UnitName(unit);
		}

		// Two decimals, rounded or cut off. The value is first rounded to 6 places so that 1.23
		// stored as 1.2299999… is not cut to 1.22.
		static double Cut(double value, bool round)
		{
			if (round)
			{
				return Math.Round(value * 100, MidpointRounding.AwayFromZero) / 100;
			}
			return Math.Floor(Math.Round(value * 100, 6)) / 100;
		}

		// 1 → "A" … 26 → "Z", 27 → "AA", 28 → "AB" …
		static string UnitName(int unit)
		{
			string name = string.Empty;
			while (unit > 0)
			{
				unit--;
				name = (char)('A' + unit % 26) + name;
				unit /= 26;
			}
			return name;
		}

		/// <summary>
		/// Table text written on one line carries "\n" (a backslash and n) where the label breaks
		/// the line; it is turned into a real line break.
		/// </summary>
		public static string GetSpace(string text)
		{
			return text.Replace("\\n", "\n");
		}

		/// <summary>
		/// Puts the language font on every label under root, inactive ones included: fonts[0]
		/// (Korean) when IS_KOREA is 0, else fonts[1].
		/// </summary>
		public static void ChangeFont(GameObject root)
		{
			Font font = PlayerPrefs.GetInt(IS_KOREA) == 0 ? MonoSingleton<mainManager>.Instance.fonts[0] : MonoSingleton<mainManager>.Instance.fonts[1];

			foreach (UILabel label in root.GetComponentsInChildren<UILabel>(true))
			{
				label.trueTypeFont = font;
			}
		}

		/// <summary>
		/// 1-based STAGE_MAP row of the current stage: the map changes every 10 stages, so stages
		/// 1-10 give 1 and 11-20 give 2.
		/// </summary>
		public static int GetStage()
		{
			int stage = (int)MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE, 1);
			return (stage - 1) / 10 + 1;
		}
	}
}
