using UnityEngine;

/// <summary>
/// A customer's patience, counting down by one a second while above zero.
/// </summary>
public class customers_fifth : MonoBehaviour {
	public float currentTym;

	void Update () {
		if (currentTym > 0) {
			currentTym -= Time.deltaTime;
		}
	}
}
