/*
 * Places a tapped topping on a plate. It uses the first of six static plate slots whose base child
 * is tagged "filled" and whose topping child is still "empty". The topping child takes this item's
 * sprite and name and is retagged "filled", so the same plate is not topped twice. The sound
 * depends on the parent's name. When no plate qualifies, the invalid sound and the parent's
 * animation play.
 */
using UnityEngine;

public class topping_function_fifth : MonoBehaviour {

	Vector3 touchPos;
	Vector3 mousePosition;
	Vector3 objPosition;
	Vector3 initial_position;
	Vector3 initial_scale;

	private bool isCollide;
	private bool isReturnBack;

	private bool IsAnimate = true;



	public Sprite openDustbin;
	public Sprite closeDustbin;
	private bool isMouseUp;
	private bool isCustomerCollide;
	private int initial_sortingOrder;
	public int puddingType;

	GameObject landedOn;
	
	// Use this for initialization
	void Start () {
		isMouseUp = false;
		isCustomerCollide = false;
		//store the initial position
		initial_position = transform.position;
		initial_scale = transform.localScale;
		//store the object sorting order
		initial_sortingOrder = GetComponent<SpriteRenderer> ().sortingOrder;
	}

	void OnMouseDown()
	{                  
		// Scale is always set from initial_scale plus 0.2, so repeated taps do not keep growing
		// it, and nothing here restores it.
		transform.localScale = new Vector3 (initial_scale.x + 0.2f, initial_scale.y + 0.2f, initial_scale.z + 0.2f);
		chkEmptyPlate ();
	}

	void chkEmptyPlate(){
		IsAnimate = true;
		GameObject[] plates = new GameObject[]{generate_Plates_fifth.Plate_1,generate_Plates_fifth.Plate_2,generate_Plates_fifth.Plate_3,generate_Plates_fifth.Plate_4,generate_Plates_fifth.Plate_5,generate_Plates_fifth.Plate_6};
		foreach (GameObject plate in plates) {
			// Plates are tried from Plate_1 to Plate_6, and null slots are skipped.
			if (plate!=null && plate.transform.GetChild(0).tag == "filled" && plate.transform.GetChild(1).tag == "empty") {
				// topping2 and topping3 share the lemon sound; any other parent name plays no
				// sound.
				if(transform.parent.name=="topping1"){
					NewSoundController.Static.Play_AddSouce();
				}
				if(transform.parent.name=="topping2"){
					NewSoundController.Static.Play_AddLemon();
				}
				if(transform.parent.name=="topping3"){
					NewSoundController.Static.Play_AddLemon();
				}
				IsAnimate = false;
				plate.GetComponent<Animation>().Play ("button2");
				plate.transform.GetChild(1).tag = "filled";
				plate.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;
				plate.transform.GetChild(1).gameObject.SetActive(true);
				plate.transform.GetChild(1).name = transform.name;
				return;
			}
		}
		if (IsAnimate) {
			NewSoundController.Static.Play_invalidItemTouch ();
			transform.parent.GetComponent<Animation>().Play ("button2");
		}
		return;
	}
}
