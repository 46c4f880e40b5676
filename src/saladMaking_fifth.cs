/*
 * Turns a tap on raw vegetables or raw fruit into a started salad or fruit bowl, but only once the
 * matching item is owned. chkBowl takes the first empty bowl of three static slots, names it and
 * marks it as started for fruitSaladFunctionality_fifth. If no bowl is free, the invalid sound
 * plays.
 */
using UnityEngine;

public class saladMaking_fifth : MonoBehaviour {
	private bool IsAnimate = true;
	void Start () {
		
	}
	void OnMouseDown(){
		GetComponent<Animation> ().Play ("button3");
		// Any other name, or an unowned item, gets only the button animation.
		if(transform.name == "raw_veg" && PlayerPrefsX.GetBool("isSaladBought_fifth")==true){
			chkBowl ("salad");
		}else if(transform.name == "raw_fruit" && PlayerPrefsX.GetBool("isFruitBought_fifth")==true){
			chkBowl ("fruit");
		}
	}

	void chkBowl(string name){
		IsAnimate = true;
		GameObject[] bowls = new GameObject[]{generate_bowl_fifth.bowl1,generate_bowl_fifth.bowl2,generate_bowl_fifth.bowl3};
		foreach (GameObject bowl in bowls) {
			if (bowl!=null && bowl.GetComponent<fruitSaladFunctionality_fifth> ().isEmpty == true) {	
				NewSoundController.Static.Play_BoilMixStart ();
				IsAnimate = false;
				bowl.name = name;
				bowl.GetComponent<fruitSaladFunctionality_fifth>().isEmpty = false;
				bowl.GetComponent<fruitSaladFunctionality_fifth> ().isMakingStart = true;
				return;
			}
		}
		if (IsAnimate) {
			NewSoundController.Static.Play_invalidItemTouch ();
		}
		return;
	}
}
