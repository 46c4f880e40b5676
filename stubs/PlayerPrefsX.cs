// Stand-in for the PlayerPrefsX helper: bools and int arrays kept in PlayerPrefs.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {
	public static bool GetBool (string name) { return PlayerPrefs.GetInt (name) == 1; }
	// An array never saved reads as an empty one.
	public static int[] GetIntArray (string key) {
		string list = PlayerPrefs.GetString (key);
		return list == "" ? new int[0] : list.Split (',').Select (int.Parse).ToArray ();
	}
	public static void SetIntArray (string key, int[] intArray) { PlayerPrefs.SetString (key, string.Join (",", intArray)); }
}
