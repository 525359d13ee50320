// Small working replacement of the PlayerPrefsX script: int arrays kept in PlayerPrefs.
using UnityEngine;

public class PlayerPrefsX
{
	public static int[] GetIntArray(string key)
	{
		string saved = PlayerPrefs.GetString(key);
		return saved == "" ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
	}

	public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(",", intArray));
}
