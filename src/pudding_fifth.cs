/*
 * Serves a candy item to a waiting customer when it is tapped. OnMouseDown walks the static
 * customer list and checks each customer's third child, which holds the order slots. It looks for
 * an active slot tagged "order" whose name matches this object's name, "candy1" or "candy2". On
 * the first match, ConditionSuccess enlarges the item and tweens it to that slot. AfterCollide
 * then marks the slot, lowers stored stock, adds to the customer's currentTym and destroys the
 * item. Update pulls the item back to its start while isReturnBack is set, and the collision
 * handlers deal with dropping it into a dustbin.
 */
using UnityEngine;

public class pudding_fifth : MonoBehaviour {

	Vector3 touchPos;
	Vector3 CustomerPosition;
	Vector3 mousePosition;
	Vector3 objPosition;
	Vector3 initial_position;
	Vector3 initial_scale;

	private bool isCollide;
	private bool isReturnBack;
	string WhichCustomer;
	GameObject ServingCustomer;
	private bool IsAnimate = true;

	public Sprite openDustbin;
	public Sprite closeDustbin;
	private bool isMouseUp;
	private bool isCustomerCollide;
	private int initial_sortingOrder;
	public int puddingType;
	float Movingtime = 0.2f;
	GameObject currentCustomer;
	GameObject landedOn;
	// Use this for initialization
	void Start () {
		IsAnimate = true;
		isReturnBack = true;
		isMouseUp = false;
		isCustomerCollide = false;
		initial_position = transform.position;
		initial_scale = transform.localScale;
		WhichCustomer = "empty";
		initial_sortingOrder = GetComponent<SpriteRenderer> ().sortingOrder;
	}
	
	// Update is called once per frame
	void Update () {
		// isReturnBack starts true; at 60 frames per second the factor is 0.5, so each frame
		// covers half the remaining gap, and Unity's approximate Vector3 equality ends the loop
		// once the gap is tiny.
		if(isReturnBack){
			isCollide = false;
			if(transform.position != initial_position){
				transform.position = Vector3.Lerp(transform.position, initial_position, Time.deltaTime * 30);
			}
			if(transform.position == initial_position){
				isReturnBack = false;
			}
		}
	}
	void OnMouseDown()
	{

		// With no customer list, the tap only plays the invalid-touch animation and sound.
		if (customer_generator_fifth.CustomerList != null) 
		{
			foreach (GameObject cust in customer_generator_fifth.CustomerList)
			{
				if (cust.name == "customer_1")
					ServingCustomer = customer_generator_fifth.customer1;
				else if (cust.name == "customer_2")
					ServingCustomer = customer_generator_fifth.customer2;
				else if (cust.name == "customer_3")
					ServingCustomer = customer_generator_fifth.customer3;
				
				if (cust.transform.GetChild (2) != null && ServingCustomer.tag != "customerDone") 
				{
					// A customer needs currentTym of at least 1 before any order slot is checked.
					if(cust.GetComponent<customers_fifth>().currentTym>=1.0f)
					{
						if (cust.transform.GetChild (2).gameObject.activeSelf) 
						{
							// Slots 4, 5 and 6 are tried in that order, each only if the bubble
							// has enough children; with 6 children, a candy1 tap skips slot 4 when
							// it asks for candy2 and goes on to slot 5.
							if (cust.transform.GetChild (2).childCount >= 5) 
							{
								if (cust.transform.GetChild (2).GetChild (4).name == "candy1" && this.gameObject.name == "candy1"
							&& cust.transform.GetChild (2).GetChild (4).tag == "order" && cust.transform.GetChild (2).GetChild (4).gameObject.activeSelf) 
								{
									ConditionSuccess (cust.transform.GetChild (2).GetChild (4).gameObject);
									// Returning here skips the invalid-touch feedback at the end
									// of the method.
									return;
								} else if (cust.transform.GetChild (2).GetChild (4).name == "candy2" && this.gameObject.name == "candy2"
									&& cust.transform.GetChild (2).GetChild (4).tag == "order"
									&& cust.transform.GetChild (2).GetChild (4).gameObject.activeSelf) {
									ConditionSuccess (cust.transform.GetChild (2).GetChild (4).gameObject);
									return;
								}
						
								if (cust.transform.GetChild (2).childCount >= 6) 
								{
									if (cust.transform.GetChild (2).GetChild (5).name == "candy1" && this.gameObject.name == "candy1"
								&& cust.transform.GetChild (2).GetChild (5).tag == "order" && cust.transform.GetChild (2).GetChild (5).gameObject.activeSelf) 
									{
										ConditionSuccess (cust.transform.GetChild (2).GetChild (5).gameObject);
										return;
									} else if (cust.transform.GetChild (2).GetChild (5).name == "candy2" && this.gameObject.name == "candy2"
										&& cust.transform.GetChild (2).GetChild (5).tag == "order"
										&& cust.transform.GetChild (2).GetChild (5).gameObject.activeSelf) {
										ConditionSuccess (cust.transform.GetChild (2).GetChild (5).gameObject);
										return;
									}

							
									if (cust.transform.GetChild (2).childCount >= 7) 
									{
										if (cust.transform.GetChild (2).GetChild (6).name == "candy1" && this.gameObject.name == "candy1"
									&& cust.transform.GetChild (2).GetChild (6).tag == "order" && cust.transform.GetChild (2).GetChild (6).gameObject.activeSelf) 
										{
											ConditionSuccess (cust.transform.GetChild (2).GetChild (6).gameObject);
											return;
										} else if (cust.transform.GetChild (2).GetChild (6).name == "candy2" && this.gameObject.name == "candy2"
											&& cust.transform.GetChild (2).GetChild (6).tag == "order"
											&& cust.transform.GetChild (2).GetChild (6).gameObject.activeSelf) {
											ConditionSuccess (cust.transform.GetChild (2).GetChild (6).gameObject);
											return;
										}

									}
								}
							}
						}		
					}
				}
			}
			
		
		} 
		else
		{
			GetComponent<Animation>().Play ("button2");
			NewSoundController.Static.Play_invalidItemTouch ();
			return;
		}
		// Reached when no slot matched; IsAnimate is true unless an earlier match has already
		// cleared it.
		if(IsAnimate==true)
		{
			GetComponent<Animation>().Play ("button2");
			NewSoundController.Static.Play_invalidItemTouch ();
		}
	}

	void ConditionSuccess(GameObject Goal)
	{
		IsAnimate = false;
		transform.GetComponent<SpriteRenderer> ().enabled = true;
		transform.localScale = new Vector3 (initial_scale.x + 0.2f, initial_scale.y + 0.2f, initial_scale.z + 0.2f);
		// Clearing isReturnBack stops Update from pulling the item back while the tween runs.
		isReturnBack = false;
		transform.GetComponent<SpriteRenderer> ().sortingOrder = 7;
		WhichCustomer = Goal.name;
		CustomerPosition = Goal.transform.position;
		// The move takes 0.2 seconds; the completion checks Goal against null because Unity
		// reports destroyed objects as null.
		LeanTween.move(gameObject,CustomerPosition,Movingtime).setEase(LeanTweenType.animationCurve).setOnComplete(()=>{
			if(Goal != null){
				// The slot sits under the order bubble, which sits under the customer, so the
				// grandparent is the customer object.
				currentCustomer = Goal.transform.parent.transform.parent.gameObject;
				AfterCollide(Goal);
			}
		});
	}

	void AfterCollide(GameObject order)
	{
		// Retagging to "ordered" stops OnMouseDown from matching this slot again.
		if (order.tag == "order") {
			order.tag = "ordered";
			order.gameObject.SetActive (false);
		}
		// When both stored counts equal exactly 1000, stock is left unchanged; otherwise only the
		// count named after this item drops by one.
		if (PlayerPrefs.GetInt ("isCandy1_count_fifth") == 1000 && PlayerPrefs.GetInt ("isCandy2_count_fifth") == 1000) {
		} else {
			if (this.gameObject.name == "candy1") {
				int total = PlayerPrefs.GetInt ("isCandy1_count_fifth");
				PlayerPrefs.SetInt ("isCandy1_count_fifth", total - 1);
			} else if (this.gameObject.name == "candy2") {
				int total = PlayerPrefs.GetInt ("isCandy2_count_fifth");
				PlayerPrefs.SetInt ("isCandy2_count_fifth", total - 1);
			}
		}

	WhichCustomer = "empty";
		if (currentCustomer != null) {
			// A customer at 80 or more gains 5 and one below gains 20, so 70 becomes 90 and 85
			// becomes 90.
			if(currentCustomer.GetComponent<customers_fifth>().currentTym>=80.0f){
				currentCustomer.GetComponent<customers_fifth> ().currentTym += 5;
			}else{
				currentCustomer.GetComponent<customers_fifth> ().currentTym += 20;
			}
		
		}
		this.gameObject.SetActive(false);
		Destroy(this.gameObject,0);
	}
	void OnCollideCheck(){
		if(isCollide == true){
			// Only a bin landing lowers stock, and only for puddingType 1; the bin's sprite
			// closes, its "charge" text is set to "5" and the data manager's dustbin flag is
			// raised.
			if(landedOn.tag == "dustBin"){
				if (puddingType == 1) {
					if (this.name == "candy1") {
						PlayerPrefs.SetInt ("isCandy1_count_fifth", PlayerPrefs.GetInt ("isCandy1_count_fifth") - 1);
					}
					if (this.name == "candy2") {
						PlayerPrefs.SetInt ("isCandy2_count_fifth", PlayerPrefs.GetInt ("isCandy2_count_fifth") - 1);
					}
					
				}
				landedOn.gameObject.GetComponent<SpriteRenderer>().sprite = closeDustbin;

				GameObject txtObj = landedOn.gameObject.transform.FindChild("dustbinCharges").gameObject.transform.FindChild("charge").gameObject;
				txtObj.GetComponent<GUIText>().text = "5";
				DataManager.isDustbinAnim = true;
				this.gameObject.SetActive(false);
				
			}

			// Any flagged collision destroys the item after 0.1 seconds, whether or not the thing
			// hit was a bin.
			Destroy (this.gameObject, 0.1f);
		}
	}

	void OnCollisionEnter2 (Collision coll){
		if (coll.gameObject.tag == "Finish" && isMouseUp == true) {
			isMouseUp = false;
			transform.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	void OnCollisionStay(Collision coll1){
		if(coll1.gameObject.tag == "dustBin"){
			// The landedOn check means only the first contact with a bin is handled, so stock is
			// taken at most once per candy.
			if(landedOn == null){
			coll1.gameObject.GetComponent<SpriteRenderer>().sprite = openDustbin;
			// landedOn must be set before OnCollideCheck, which reads its tag.
			landedOn = coll1.gameObject;
			isCollide = true;
			OnCollideCheck();
			}
		}
	}
	
	void OnCollisionExit2(Collision collexit){
		isCollide = false;
		if (collexit.gameObject.tag == "dustBin") {
			collexit.gameObject.GetComponent<SpriteRenderer>().sprite = closeDustbin;
		}
	}
}
