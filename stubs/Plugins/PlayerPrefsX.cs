// Stand-in for the PlayerPrefsX helper: keeps an int array in PlayerPrefs under its key, as a
// comma-separated string.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string value = PlayerPrefs.GetString(key);
		return value.Length == 0 ? new int[0] : value.Split(',').Select(int.Parse).ToArray();
	}
}
