using UnityEngine;

/// <summary>
/// The player's music and vibration settings.
/// </summary>
public class SoundBgHandler : MonoBehaviour {
	public static bool isMusic, isVibration;
}
