// Replacement for PlayerPrefsX, the PlayerPrefs extension: stores an array in one pref, its items joined by '|'.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetStringArray(string key, string[] stringArray)
	{
		PlayerPrefs.SetString(key, string.Join("|", stringArray));
		return true;
	}
}
