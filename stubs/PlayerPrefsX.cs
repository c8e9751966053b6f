// Stand-in for the PlayerPrefsX helper script: bools and arrays kept in PlayerPrefs, each under its
// own key, a bool as the int 1 or 0 and an array as its items separated by commas.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {

	public static bool GetBool(string name) {
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static void SetBool(string name, bool value) {
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	public static int[] GetIntArray(string key) {
		return GetIntArray(key, 0, 0);
	}

	// A stored array comes back as it was stored; a missing one as defaultSize copies of defaultValue.
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) {
		if (!PlayerPrefs.HasKey(key))
			return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		string stored = PlayerPrefs.GetString(key);
		return stored == "" ? new int[0] : Array.ConvertAll(stored.Split(','), int.Parse);
	}

	public static void SetIntArray(string key, int[] intArray) {
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) {
		return Array.ConvertAll(GetIntArray(key, defaultValue ? 1 : 0, defaultSize), i => i == 1);
	}

	public static void SetBoolArray(string key, bool[] boolArray) {
		SetIntArray(key, Array.ConvertAll(boolArray, b => b ? 1 : 0));
	}
}
