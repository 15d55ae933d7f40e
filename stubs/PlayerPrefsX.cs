// Stand-in for PlayerPrefsX: int arrays kept in PlayerPrefs as comma-joined strings under the same key.
using UnityEngine;

public static class PlayerPrefsX
{
	// Null when the key is missing.
	public static int[] GetIntArray(string key)
	{
		if (!PlayerPrefs.HasKey(key))
			return null;
		string text = PlayerPrefs.GetString(key);
		if (text.Length == 0)
			return new int[0];
		string[] parts = text.Split(',');
		int[] array = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
			array[i] = int.Parse(parts[i]);
		return array;
	}

	public static void SetIntArray(string key, int[] array)
	{
		PlayerPrefs.SetString(key, string.Join(",", array));
	}
}
