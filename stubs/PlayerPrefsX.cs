// Stand-in for PlayerPrefsX (array prefs): arrays kept as comma-separated strings in PlayerPrefs. A plain stand-in.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(",", intArray));
	public static void SetBoolArray(string key, bool[] boolArray) => SetIntArray(key, boolArray.Select(b => b ? 1 : 0).ToArray());
	public static bool[] GetBoolArray(string key) => GetIntArray(key).Select(i => i == 1).ToArray();

	/// <summary>Empty when the key is not saved.</summary>
	public static int[] GetIntArray(string key)
	{
		string saved = PlayerPrefs.GetString(key);
		return saved == "" ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
	}
}
