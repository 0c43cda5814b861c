// Stand-in for PlayerPrefEncryption: stores the values in PlayerPrefs as they are.
using UnityEngine;

public static class PlayerPrefEncryption
{
	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
