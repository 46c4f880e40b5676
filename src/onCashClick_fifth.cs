using UnityEngine;

/// <summary>
/// A cash object: a tap adds its amount to the collected cash and removes it.
/// </summary>
public class onCashClick_fifth : MonoBehaviour {
	public static int currentCashAmount;
	public int amount;

	void OnMouseDown () {
		currentCashAmount += amount;
		Destroy (gameObject);
	}
}
