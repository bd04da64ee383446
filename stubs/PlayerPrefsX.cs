// Stand-in for the PlayerPrefsX helper: bools and arrays kept in PlayerPrefs under the given
// key itself, so PlayerPrefs.HasKey(key) sees them.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		return stored.Length == 0 ? new int[0] : stored.Split(',').Select(int.Parse).ToArray();
	}

	public static bool SetBoolArray(string key, bool[] values)
	{
		return SetIntArray(key, values.Select(v => v ? 1 : 0).ToArray());
	}

	public static bool[] GetBoolArray(string key)
	{
		return GetIntArray(key).Select(v => v == 1).ToArray();
	}
}
