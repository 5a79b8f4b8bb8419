/*
 * Picks the UI font in Awake from the system language: the Korean font for Korean, the English
 * font otherwise. Static GetFont returns null before Awake runs.
 */
using UnityEngine;
using System.Collections.Generic;
using Constant;

public class UILanguageManager : MonoSingleton<UILanguageManager> {
	private static string _selectFont;

	private static Dictionary<string, int> _dicLanguage;

	
	void Awake () 
	{
		switch(Application.systemLanguage.ToString())
		{
		case "Korean":
			_selectFont = Constant.Constant.KOREAN_FONT;
			break;
		default:
			_selectFont = Constant.Constant.ENGLISH_FONT;
			break;
		}
	}

	public static string GetFont()
	{
		return _selectFont;
	}
}
