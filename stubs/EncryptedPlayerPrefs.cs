// Stand-in for the EncryptedPlayerPrefs script: values are kept through PlayerPrefs under the key
// given, with no encryption.
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static float GetFloat(string key, float defaultValue) { return PlayerPrefs.GetFloat(key, defaultValue); }
	public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
}
