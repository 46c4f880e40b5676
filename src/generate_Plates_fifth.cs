/*
 * Clicking the plate stack places one new plate into the lowest free slot among six fixed slot
 * objects under Plates_Parent, capped by the saved plateCount_fifth. Each slot's tag, "empty" or
 * "filled", records whether it is occupied, and the static Plate_1 to Plate_6 hold the plates
 * spawned into those slots. A click first passes the tutorial gate. Then chkEmptyField frees slots
 * whose plate is gone, and only after that does generate_plate_movement fill a slot and start a
 * short pop.
 */
using UnityEngine;
using System.Collections;

public class generate_Plates_fifth : MonoBehaviour {
	
	public static GameObject plate1, plate2, plate3, plate4, plate5, plate6;
	/// <summary>
	/// A destroyed plate compares equal to null under Unity's ==, which is how chkEmptyField spots
	/// a slot that can be reused.
	/// </summary>
	public static GameObject Plate_1, Plate_2, Plate_3, Plate_4, Plate_5, Plate_6;
	public GameObject Plate_P;
	GameObject Plates_Parent;
	
	void Start() {
		plate1 = GameObject.Find("Plates_Parent/plate1");
		plate2 = GameObject.Find("Plates_Parent/plate2");
		plate3 = GameObject.Find("Plates_Parent/plate3");
		plate4 = GameObject.Find("Plates_Parent/plate4");
		plate5 = GameObject.Find("Plates_Parent/plate5");
		plate6 = GameObject.Find("Plates_Parent/plate6");
		Plates_Parent = GameObject.Find("Plates_Parent");
		// Static fields outlive scene reloads, so this shared delivery state is reset at scene
		// start.
		plateFunctionality_fifth.WhichCustomer = "empty";
	}
	void OnMouseDown() {
		// With the saved IsTutorial flag false, only tutorial steps 3 and 15 accept a click; with
		// it true, every click passes.
		if(!PlayerPrefsX.GetBool("IsTutorial") && Tutorial_fifth.TutorialValue != 3 && Tutorial_fifth.TutorialValue != 15){
          return;
      }
      
		// A click on step 15 moves the tutorial to 16. The check below it then fails, so each
		// click advances at most one step.
		if(Tutorial_fifth.TutorialValue == 15 && !PlayerPrefsX.GetBool("IsTutorial")) {
			Tutorial_fifth.TutorialValue = 16;
		}
		
		if(Tutorial_fifth.TutorialValue == 3 && !PlayerPrefsX.GetBool("IsTutorial")) {
			Tutorial_fifth.TutorialValue = 4;
		}
		
		chkEmptyField();
	}
	void chkEmptyField() {
		// A slot still tagged "filled" whose plate has been destroyed is marked "empty" again
		// before generate_plate_movement chooses a slot.
		if (plate1.tag != "empty" && Plate_1 == null) {
			plate1.tag = "empty";
		}
		if (plate2.tag != "empty" && Plate_2 == null) {
			plate2.tag = "empty";
		}
		if (plate3.tag != "empty" && Plate_3 == null) {
			plate3.tag = "empty";
		}
		if (plate4.tag != "empty" && Plate_4 == null) {
			plate4.tag = "empty";
		}
		if (plate5.tag != "empty" && Plate_5 == null) {
			plate5.tag = "empty";
		}
		if (plate6.tag != "empty" && Plate_6 == null) {
			plate6.tag = "empty";
		}
		StartCoroutine("generate_plate_movement");
	}
    IEnumerator generate_plate_movement() {
        // Slot N is filled only when every lower slot is filled and plateCount_fifth is greater
        // than N - 1; slot 1 has no count check. With a count of 3 and slots 1 to 3 filled, the
        // next click falls through to the invalid sound and bounce.
        if (plate1.tag == "empty") {
			plate1.tag = "filled";
			Plate_1 = Instantiate(Plate_P) as GameObject;
			Plate_1.transform.position = plate1.transform.position;
			Plate_1.transform.localScale = plate1.transform.localScale;
			Plate_1.transform.parent = plate1.transform;
			Plate_1.name = "plate1";
			StartCoroutine(plate_popUp(Plate_1, plate1));
			NewSoundController.Static.Play_platePlacing ();
		}else if (plate1.tag == "filled" && plate2.tag == "empty" && PlayerPrefs.GetInt("plateCount_fifth") > 1) {
			plate2.tag = "filled";
			Plate_2 = Instantiate(Plate_P) as GameObject;
			Plate_2.transform.position = plate2.transform.position;
			Plate_2.transform.localScale = plate2.transform.localScale;
			Plate_2.transform.parent = plate2.transform;
			Plate_2.name = "plate2";
			StartCoroutine(plate_popUp(Plate_2, plate2));
			NewSoundController.Static.Play_platePlacing ();
		}else if (plate1.tag == "filled" && plate2.tag == "filled" && plate3.tag == "empty" && PlayerPrefs.GetInt("plateCount_fifth") > 2) {
			plate3.tag = "filled";
			Plate_3 = Instantiate(Plate_P) as GameObject;
			Plate_3.transform.position = plate3.transform.position;
			Plate_3.transform.localScale = plate3.transform.localScale;
			Plate_3.transform.parent = plate3.transform;
			Plate_3.name = "plate3";
			StartCoroutine(plate_popUp(Plate_3, plate3));
			NewSoundController.Static.Play_platePlacing ();
		}else if (plate1.tag == "filled" && plate2.tag == "filled" && plate3.tag == "filled" && plate4.tag == "empty" && PlayerPrefs.GetInt("plateCount_fifth") > 3) {
			plate4.tag = "filled";
			Plate_4 = Instantiate(Plate_P) as GameObject;
			Plate_4.transform.position = plate4.transform.position;
			Plate_4.transform.localScale = plate4.transform.localScale;
			Plate_4.transform.parent = plate4.transform;
			Plate_4.name = "plate4";
			StartCoroutine(plate_popUp(Plate_4, plate4));
			NewSoundController.Static.Play_platePlacing ();
		}else if (plate1.tag == "filled" && plate2.tag == "filled" && plate3.tag == "filled" && plate4.tag == "filled" && plate5.tag == "empty" && PlayerPrefs.GetInt("plateCount_fifth") > 4) {
			plate5.tag = "filled";
			Plate_5 = Instantiate(Plate_P) as GameObject;
			Plate_5.transform.position = plate5.transform.position;
			Plate_5.transform.localScale = plate5.transform.localScale;
			Plate_5.transform.parent = plate5.transform;
			Plate_5.name = "plate5";
			StartCoroutine(plate_popUp(Plate_5, plate5));
			NewSoundController.Static.Play_platePlacing ();
		}else if (plate1.tag == "filled" && plate2.tag == "filled" && plate3.tag == "filled" && plate4.tag == "filled" && plate5.tag == "filled" && plate6.tag == "empty" && PlayerPrefs.GetInt("plateCount_fifth") > 5) {
			plate6.tag = "filled";
			Plate_6 = Instantiate(Plate_P) as GameObject;
			Plate_6.transform.position = plate6.transform.position;
			Plate_6.transform.localScale = plate6.transform.localScale;
			Plate_6.transform.parent = plate6.transform;
			Plate_6.name = "plate6";
			StartCoroutine(plate_popUp(Plate_6, plate6));
			NewSoundController.Static.Play_platePlacing ();
		}else {
			NewSoundController.Static.Play_invalidItemTouch ();
			GetComponent<Animation>().Play("button2");
		}
		yield return new WaitForSeconds(0);
		StopCoroutine("generate_plate_movement");
	}
	/// <summary>
	/// Short squash-and-stretch over about 0.17 s. It ends on the scale the plate was placed with,
	/// so the small offsets never accumulate.
	/// </summary>
	IEnumerator plate_popUp(GameObject selected_plate, GameObject selectedParent) {
		Vector3 placedScale = selected_plate.transform.localScale;
		yield return new WaitForSeconds(0.01f);
		// Offsets are relative to the current scale: from (1, 1, 1) the plate goes to (1.01, 1,
		// 1.05), then (0.96, 1, 1.10), then back to its placed scale.
		selected_plate.transform.localScale = new Vector3(selected_plate.transform.localScale.x+0.01f, selected_plate.transform.localScale.y, selected_plate.transform.localScale.z+0.05f);
		yield return new WaitForSeconds(0.080f);
		selected_plate.transform.localScale = new Vector3(selected_plate.transform.localScale.x-0.05f, selected_plate.transform.localScale.y, selected_plate.transform.localScale.z+0.05f);
		yield return new WaitForSeconds(0.080f);
		selected_plate.transform.localScale = placedScale;
		StopCoroutine("plate_popUp");
	}
}
