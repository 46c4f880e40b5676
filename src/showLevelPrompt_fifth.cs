using UnityEngine;

/// <summary>
/// On "level_buy_panel": once the flag is raised, shows the child named after prompt_no, that
/// level's buy prompt.
/// </summary>
public class showLevelPrompt_fifth : MonoBehaviour {
	public int prompt_no;
	public bool is_show_levelprompt;

	void Update () {
		if (is_show_levelprompt) {
			is_show_levelprompt = false;
			transform.FindChild (prompt_no.ToString ()).gameObject.SetActive (true);
		}
	}
}
