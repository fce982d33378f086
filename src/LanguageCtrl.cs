/*
 * Saves and restores the Language setting as an int under one PlayerPrefs key; an unset key reads
 * 0.
 */
using UnityEngine;

public static class LanguageCtrl {

	public static Language language = Language.Chinese;

	public static void SaveLanguage()
	{
		PlayerPrefs.SetInt("GameLanguage",(int)language);

	}

	public static void LoadLanguage()
	{
		language = (Language)PlayerPrefs.GetInt("GameLanguage");
	}
}
