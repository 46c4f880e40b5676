using UnityEngine;

/// <summary>
/// Level state shared by the kitchen scripts: the level is over, or the in-game store is open.
/// </summary>
public class loadLevels_fifth : MonoBehaviour {
	public static bool isLevelComplete, isStoreOpenInGamePlay;
}
