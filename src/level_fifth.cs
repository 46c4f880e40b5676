/*
 * Runs the level-select screen. A pressed button's name is parsed as the level number, and the
 * saved per-level array decides whether the press does anything. Some levels also need a stored
 * purchase flag or count. When that is missing, the level number is handed to the prompt component
 * and its show flag is set. Otherwise the loading page appears and the gameplay scene loads. Other
 * buttons go home after a short delay or open the store, and Start must have run so the prompt
 * reference is set.
 */
using UnityEngine;
using System.Collections;
using System;

public class level_fifth : MonoBehaviour {
	public static int selected_level;
	showLevelPrompt_fifth SLP;
	levelstardata_fifth LSD;
	System.DateTime  installationDate ;
	System.DateTime  currentDate ;
	void Start () 
	{
		bool ret = PlayerPrefsX.GetBool ("isTopping3Bought_fifth");
		LSD=GameObject.Find ("UI Root").GetComponent<levelstardata_fifth> ();
		SLP=GameObject.Find("level_buy_panel").GetComponent<showLevelPrompt_fifth>();
	}
	void onlevelpress(GameObject g)
	{
		// The button's name must be a plain integer such as "7", or int.Parse throws; the value is
		// kept in a static field, so it stays readable after the scene changes.
		selected_level=int.Parse (g.name);
		levelstardata_fifth.Level_no_array_fifth =PlayerPrefsX.GetIntArray("Level_no_array_fifth");

		// Levels are 1-based and the array is 0-based, so level 1 reads index 0; a zero entry
		// skips everything except the save below.
		if (levelstardata_fifth.Level_no_array_fifth [selected_level-1] != 0) {
			// Each gated level is paired with one stored flag, for example level 4 with its flag
			// false sets prompt_no to 4 and shows the prompt instead of loading gameplay.
			if(selected_level==4 && !PlayerPrefsX.GetBool("isTopping1Bought_fifth")){
				NewSoundController.Static.Play_popUpin();
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else if(selected_level==7 && !PlayerPrefsX.GetBool("isCandy1_Bought_fifth")){
				NewSoundController.Static.Play_popUpin();
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else if(selected_level==10 && !PlayerPrefsX.GetBool("isFruitBought_fifth")){
				NewSoundController.Static.Play_popUpin();
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else if(selected_level==15 && !PlayerPrefsX.GetBool("isfood2Bought_fifth")){
				NewSoundController.Static.Play_popUpin();
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else if(selected_level==19 && !PlayerPrefsX.GetBool("isTopping2Bought_fifth")){
				NewSoundController.Static.Play_popUpin();
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else if(selected_level==23 && !PlayerPrefsX.GetBool("isCandy2_Bought_fifth")){
				NewSoundController.Static.Play_popUpin();
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else if(selected_level==30 && !PlayerPrefsX.GetBool("isSaladBought_fifth")){
				NewSoundController.Static.Play_popUpin();
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else if(selected_level==38 && PlayerPrefs.GetInt("juice_count_fifth")<1){
				NewSoundController.Static.Play_popUpin();
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else if(selected_level==43 && !PlayerPrefsX.GetBool("isTopping3Bought_fifth")){
				bool ret = PlayerPrefsX.GetBool ("isTopping3Bought_fifth");
				NewSoundController.Static.Play_popUpin();
				
				SLP.prompt_no=selected_level;
				SLP.is_show_levelprompt=true;
			}
			else {
				LoadingScript.Instance.LoadingPageActive ();
				Application.LoadLevel ("fifth_gamePlay");
				NewSoundController.Static.Play_btnclick ();
			}
		}
		// Runs after every press, including zero entries and prompts, not only when gameplay
		// loads.
		GameObject.Find ("Engine").GetComponent<DataManager> ().SaveGameInPlaying ();
	}
	void soundBtn(){

	}
	void back_homeBtn(GameObject g){
		NewSoundController.Static.Play_btnclick();
		g.SetActive (false);
		g.SetActive (true);
		// Started by name so the coroutine can stop itself by the same string.
		StartCoroutine ("openGame");
	}

	IEnumerator openGame(){
		// Waits 0.4 seconds before the loading page and scene switch.
		yield return new WaitForSeconds(.4f);
		LoadingScript.Instance.LoadingPageActive ();
		Application.LoadLevel ("main_home");
		StopCoroutine ("openGame");
	}

	void storeBtn(){
		LoadingScript.Instance.LoadingPageActive ();
		Application.LoadLevel ("store_fifth");
	}
}
