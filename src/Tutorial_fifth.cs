using UnityEngine;

/// <summary>
/// The tutorial step that the kitchen scripts gate on and advance while IsTutorial is false.
/// </summary>
public class Tutorial_fifth : MonoBehaviour {
	public static int TutorialValue;
}
