using UnityEngine;

/// <summary>
/// On "Engine": the bin flag, the level's money goal and saving the open levels.
/// </summary>
public class DataManager : MonoBehaviour {
	public static bool isDustbinAnim;
	public static int levelMaximumMoney;
	public int levelMoney;

	void Awake () {
		levelMaximumMoney = levelMoney;
	}
	public void SaveGameInPlaying () {
		PlayerPrefsX.SetIntArray ("Level_no_array_fifth", levelstardata_fifth.Level_no_array_fifth);
		PlayerPrefs.Save ();
	}
}
