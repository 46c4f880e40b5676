using UnityEngine;

/// <summary>
/// On "UI Root": the open levels, one entry a level (0 is closed). A first run saves 60 entries with
/// level 1 open.
/// </summary>
public class levelstardata_fifth : MonoBehaviour {
	public static int[] Level_no_array_fifth;

	void Awake () {
		Level_no_array_fifth = PlayerPrefsX.GetIntArray ("Level_no_array_fifth");
		if (Level_no_array_fifth.Length < 60) {
			Level_no_array_fifth = new int[60];
			Level_no_array_fifth [0] = 1;
			PlayerPrefsX.SetIntArray ("Level_no_array_fifth", Level_no_array_fifth);
		}
	}
}
