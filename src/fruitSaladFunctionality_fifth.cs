/*
 * A cooked dish, fruit or salad told apart by its GameObject name, hides itself unless its
 * purchase flag is saved and waits for outside code to set isMakingStart. It then plays its
 * cooking animation and counts seconds in fruit_making_counter until it is ready. Once ready,
 * lastClickTime sorts clicks into single or double. A single click looks through the customer list
 * for a matching open order slot, tweens the dish there, adds patience to that customer and
 * destroys the dish. A double click tweens it to the bin.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class fruitSaladFunctionality_fifth : MonoBehaviour {
	
	Vector3 mousePosition;
	Vector3 CustomerPosition;
	Vector3 objPosition;
	Vector3 initial_position;
	Vector3 initial_scale;
	
	bool isCollide;
	bool isReturnBack;
	bool isReady;
	
	public Sprite openDustbin;
	public Sprite closeDustbin;
	public Sprite finalImgFruit;
	public Sprite finalImgSalad;
	
	bool isCustomerCollide;
	public bool isEmpty = true;
	int makingCounter = 0;
	/// <summary>
	/// Holds "empty" while no delivery is in flight. ConditionSuccess stores the target order's
	/// name here until the tween ends, and OnSingleClickMethod will not start another delivery
	/// meanwhile.
	/// </summary>
	string WhichCustomer;
	float Movingtime = 0.15f;
	/// <summary>
	/// Stays true until ConditionSuccess clears it, so OnSingleClickMethod can tell afterwards
	/// whether a matching order was found.
	/// </summary>
	bool IsAnimate = true;
	
	GameObject Dustbin;

	
	public bool ScaleAdjustment;
	
	int initial_sortingOrder;
	/// <summary>
	/// Public one-shot trigger. Update clears it on the frame it is seen, so setting it once starts
	/// one animation and one counter.
	/// </summary>
	public bool isMakingStart;
	
	GameObject landedOn;
	GameObject currentCustomer;

	void Start () {
		IsAnimate = true;
		WhichCustomer = "empty";
		Dustbin = GameObject.Find("dustBin");
		
		// SetActive(false) does not end Start, so the position, scale and sorting order below are
		// still recorded for an unbought dish.
		if(!PlayerPrefsX.GetBool("isFruitBought_fifth")) {
			gameObject.SetActive(false);
		}
		if(!SoundBgHandler.isMusic) {
			this.audio.Stop();
		}
		
		makingCounter = 0;
		isEmpty = true;
		isCustomerCollide = false;
		isMakingStart = false;
		isReady = false;
		isReturnBack = false;
		isCollide = false;
		initial_position = transform.position;
		initial_scale = transform.localScale;
		initial_sortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder;
	}
	void Update () {
		if (isReturnBack) {
			isCollide = false;
			// Each frame moves a fixed share of the remaining distance (20 × deltaTime, about a
			// third at 60 fps), so the dish slows as it nears home. Unity's Vector3 == treats
			// nearly equal vectors as equal, which lets the second branch end the return.
			if(transform.position != initial_position) {
				transform.position = Vector3.Lerp(transform.position, initial_position, Time.deltaTime * 20);
			}else if(transform.position == initial_position) {
				isReturnBack = false;
			}
		}
		if(isMakingStart) {
			isMakingStart = false;
			transform.FindChild("anim").gameObject.SetActive(true);;
			transform.FindChild("anim").GetComponent<SpriteRenderer>().sortingOrder = initial_sortingOrder+1;
			transform.FindChild("anim").GetComponent<Animator>().enabled = true;
			// The animator state played is named after this GameObject, so the object's name must
			// match a state in its animator.
			transform.FindChild("anim").GetComponent<Animator>().Play(this.name);
			StartCoroutine("fruit_making_counter");
		}
	}
	/// <summary>
	/// Ticks once per second and keeps rescheduling itself until makingCounter reaches
	/// fruit_making_fifth - 1. With a value of 5 that is five waits of one second. Ticks are not
	/// counted while the in-game store is open, so cooking pauses instead of finishing behind the
	/// store.
	/// </summary>
	IEnumerator fruit_making_counter() {
		yield return new WaitForSeconds(1);
		if(makingCounter < (PlayerPrefs.GetInt("fruit_making_fifth")-1)) {
			if(!loadLevels_fifth.isStoreOpenInGamePlay){
				makingCounter++;
			}
			StartCoroutine("fruit_making_counter");
		}else {
			if(SoundBgHandler.isMusic) {
				this.audio.Stop();
			}
			isReady = true;
			GetComponent<Animation>().Play("button2");
			transform.FindChild("anim").GetComponent<Animator>().enabled = false;
			if(this.name == "fruit") {
				transform.FindChild("anim").transform.GetComponent<SpriteRenderer>().sprite = finalImgFruit;
			}else {		
				transform.FindChild("anim").transform.GetComponent<SpriteRenderer>().sprite = finalImgSalad;
			}
			StopCoroutine("fruit_making_counter");
			NewSoundController.Static.Play_foodReady ();
		}
	}
	void OnMouseDown() {
		if(isReady) {
			OnClickCallBack();
		}
	}
	/// <summary>
	/// Enlarges the dish by 0.2 on every axis (a scale of 1 becomes 1.2). It also raises the dish
	/// and its anim child to sorting orders 8 and 9 so they draw above lower orders while flying to
	/// the order in 0.15 s.
	/// </summary>
	void ConditionSuccess(GameObject Goal) {
		IsAnimate = false;
		transform.localScale = new Vector3((initial_scale.x+0.2f),(initial_scale.y+0.2f),(initial_scale.z+0.2f));
		isReturnBack = false;
		transform.GetComponent<SpriteRenderer>().sortingOrder = 8;
		transform.FindChild("anim").GetComponent<SpriteRenderer>().sortingOrder = 9;
		WhichCustomer = Goal.name;
		CustomerPosition = Goal.transform.position;
		LeanTween.move(gameObject,CustomerPosition, Movingtime).setEase(LeanTweenType.animationCurve).setOnComplete(() => {
			// Unity's overloaded == makes a destroyed order compare equal to null, so a slot
			// removed mid-flight resets WhichCustomer instead of serving. Otherwise the order's
			// grandparent is taken as the customer.
			if(Goal != null) {
				currentCustomer = Goal.transform.parent.transform.parent.gameObject;
				AfterCollide(Goal);
			}else {
				WhichCustomer = "empty";
			}
		});
	}
	void AfterCollide(GameObject order) {
		// Retagging to "ordered" and hiding the slot keeps later dishes from matching it, because
		// OnSingleClickMethod requires the "order" tag and an active slot.
		if(order.tag == "order") {
			order.tag = "ordered";
			order.gameObject.SetActive(false);
		}
		WhichCustomer = "empty";
		if(currentCustomer != null) {
			// The patience bonus shrinks near the top: at 75 the customer gets +20 and reaches 95,
			// at 85 only +5 and reaches 90.
			if(currentCustomer.GetComponent<customers_fifth>().currentTym >= 80){
				currentCustomer.GetComponent<customers_fifth>().currentTym += 5;
			}else {
				currentCustomer.GetComponent<customers_fifth>().currentTym += 20;
			}
		}
		gameObject.SetActive(false);		
		Destroy(gameObject,0);
	}
	IEnumerator scale_inOut() {
		yield return new WaitForSeconds(0.3f);
		if(!ScaleAdjustment) {
			transform.localScale = new Vector3(3,3,3);
		}else {
			transform.localScale = new Vector3(1.2f,1.2f,1.2f);
		}
	}
	void OnCollideCheck() {
		if(isCollide) {
			// Landing on the bin closes its lid, resets the charge label to "5", raises
			// DataManager.isDustbinAnim and removes the dish.
			if(landedOn.tag == "dustBin") {
				landedOn.gameObject.GetComponent<SpriteRenderer>().sprite = closeDustbin;
				
				GameObject dustbinCharge = landedOn.gameObject.transform.FindChild("dustbinCharges").gameObject.transform.FindChild("charge").gameObject;
				dustbinCharge.GetComponent<GUIText>().text = "5";
				isReturnBack = false;
				DataManager.isDustbinAnim = true;
				gameObject.SetActive(false);
				Destroy(gameObject,0.2f);
				isReady = false;
			}
			Destroy(gameObject,0.1f);
		}
	}
	/// <summary>
	/// landedOn latches the first bin touched, so the bin check runs once per dish.
	/// </summary>
	void OnCollisionStay(Collision coll) {
		if(coll.gameObject.tag == "dustBin" && landedOn == null) {
			coll.gameObject.GetComponent<SpriteRenderer>().sprite = openDustbin;
			landedOn = coll.gameObject;
			isCollide = true;
			OnCollideCheck();
		}
	}
	void OnCollisionExit2(Collision collExit) {
		isCollide = false;
		if(collExit.gameObject.tag == "dustBin") {
			collExit.gameObject.GetComponent<SpriteRenderer>().sprite = closeDustbin;
		}
	}
	
	private float lastClickTime = 0;
   	float delayBetween2Clicks = .2f;
	
	/// <summary>
	/// Worked timing: a click at 1.0 s starts OnClickCoroutine. A second click at 1.1 s is within
	/// 0.2 s, so OnDoubleClickMethod runs and lastClickTime becomes 1.1. When the coroutine wakes
	/// near 1.2 s the gap is 0.1 s, so the single-click action is dropped.
	/// </summary>
	public void OnClickCallBack () {
		if (Time.time - lastClickTime < delayBetween2Clicks) {
			OnDoubleClickMethod();
		}
		else {
			StartCoroutine (OnClickCoroutine ());  
		}
		lastClickTime = Time.time;
	}
	 
	IEnumerator OnClickCoroutine () {
		 
		yield return new WaitForSeconds (delayBetween2Clicks);
		if (Time.time - lastClickTime < delayBetween2Clicks) {
			yield break;
		}
		 
		OnSingleClickMethod ();
	}
	
	GameObject ServingCustomer;
	
	/// <summary>
	/// Walks the customers in list order and serves the first that passes every check: no delivery
	/// in flight, its mapped ServingCustomer not tagged "customerDone", currentTym at least 1, and
	/// child 2 active with at least five children. Order slots are then tried at child indexes 4, 5
	/// and 6. A slot matches when its name equals this dish's name, it is tagged "order" and it is
	/// active.
	/// </summary>
	void OnSingleClickMethod() {
		
		if (customer_generator_fifth.CustomerList != null) {
			foreach (GameObject customer in customer_generator_fifth.CustomerList) {
			// Names other than these three leave ServingCustomer as an earlier iteration set it.
			if(customer.name == "customer_1"){
				ServingCustomer = customer_generator_fifth.customer1;
			}
			else if (customer.name == "customer_2"){
				ServingCustomer = customer_generator_fifth.customer2;
			}
			else if(customer.name == "customer_3") {
				ServingCustomer = customer_generator_fifth.customer3;
			}
			if(WhichCustomer == "empty" && customer.transform.GetChild(2) != null && ServingCustomer.tag != "customerDone" && customer.GetComponent<customers_fifth>().currentTym >= 1 && customer.transform.GetChild(2).gameObject.activeSelf && customer.transform.GetChild(2).childCount >=5) {
				if(customer.transform.GetChild(2).GetChild(4).name == "fruit" && this.gameObject.name == "fruit" && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf){
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					break;
				}else if(customer.transform.GetChild(2).GetChild(4).name == "salad" && this.gameObject.name == "salad" && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf) {
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					break;
				}else if(customer.transform.GetChild(2).childCount >=6){
					if(customer.transform.GetChild(2).GetChild(5).name == "fruit" && this.gameObject.name == "fruit" && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf){
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						break;
					}else if(customer.transform.GetChild(2).GetChild(5).name == "salad" && this.gameObject.name == "salad" && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf) {
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						break;
					}else if(customer.transform.GetChild(2).childCount >=7){
						if(customer.transform.GetChild(2).GetChild(6).name == "fruit" && this.gameObject.name == "fruit" && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf){
							ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
							break;
						}else if(customer.transform.GetChild(2).GetChild(6).name == "salad" && this.gameObject.name == "salad" && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf) {
							ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
							break;
						}
					}
				}
			}
		}
		}else {
			GetComponent<Animation>().Play("button2");
			NewSoundController.Static.Play_invalidItemTouch ();
		}
		// IsAnimate is still true here only if no ConditionSuccess ran, so a click that served
		// nothing bounces the dish and plays the invalid sound.
		if(IsAnimate) {
			GetComponent<Animation>().Play("button2");
			NewSoundController.Static.Play_invalidItemTouch ();
		}
	}
	/// <summary>
	/// Opens the lid before the 0.15 s tween. On arrival it closes the lid, resets the charge label
	/// to "5" and raises DataManager.isDustbinAnim, the same bin updates OnCollideCheck makes.
	/// </summary>
	void OnDoubleClickMethod() {
		Dustbin.GetComponent<SpriteRenderer>().sprite = openDustbin;
		LeanTween.move(gameObject,Dustbin.transform.position,Movingtime).setEase(LeanTweenType.animationCurve).setOnComplete(() => {
				Dustbin.GetComponent<SpriteRenderer>().sprite = closeDustbin;
			GameObject dustbinCharge = Dustbin.transform.FindChild("dustbinCharges").gameObject.transform.FindChild("charge").gameObject;
			dustbinCharge.GetComponent<GUIText>().text = "5";
			DataManager.isDustbinAnim = true;
			});
	}
}
