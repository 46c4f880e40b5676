using UnityEngine;

/// <summary>
/// Shows the loading page while the next scene loads.
/// </summary>
public class LoadingScript : MonoBehaviour {
	public static LoadingScript Instance;
	public GameObject loadingPage;

	void Awake () {
		Instance = this;
	}
	public void LoadingPageActive () {
		loadingPage.SetActive (true);
	}
}
