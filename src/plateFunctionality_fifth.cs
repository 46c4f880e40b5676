/*
 * Lets the player serve a prepared plate with one tap or throw it away with two. A tap waits out
 * the double-tap window. A single tap then scans the customers' visible orders for one whose name
 * matches the plate's food child and, if the topping child shows, its topping, and tweens the
 * plate onto that order. The static WhichCustomer acts as a lock between plates from the start of
 * a serve tween until it lands. On landing the order is retagged and hidden, the customer's timer
 * is raised and the plate is destroyed. A double tap tweens the plate onto the dustbin, and a 3D
 * collision with the dustbin destroys the plate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class plateFunctionality_fifth : MonoBehaviour 
{
    private Vector3 touchPos;
    private Vector3 mousePosition;
    private Vector3 objPosition, CustomerPosition;
    /// <summary>
    /// Captured once in Start; Update lerps the plate back toward initial_position whenever
    /// isReturnBack is set.
    /// </summary>
    Vector3 initial_position;
    Vector3 initial_scale;
    /// <summary>
    /// Shared by every plate: while it holds a guest's order name, no other plate can start
    /// serving, and it returns to "empty" once the served plate arrives. The plate stack sets it to
    /// "empty" when the kitchen starts.
    /// </summary>
    public static string WhichCustomer;
    /// <summary>
    /// Static, so each plate's Start resets it to false for every plate.
    /// </summary>
    public static bool isMouseUp;
    /// <summary>
    /// Length in seconds of both the serve tween and the dustbin tween.
    /// </summary>
    float Movingtime = 0.2f;
    /// <summary>
    /// Filled by customer name from customer_generator_fifth's static fields during the order scan;
    /// only its tag is read, to skip a customer tagged "customerDone".
    /// </summary>
    private GameObject ServingCustomer;
    private bool isCollide, isReturnBack;
    GameObject Dustbin;
    public Sprite openDustbin;
    public Sprite closeDustbin;
    private bool isCustomerCollide = false;
    GameObject landedOn;
    /// <summary>
    /// Cleared once a serve starts, so taps on the plate while it flies match nothing and give no
    /// invalid-item feedback.
    /// </summary>
    private bool IsAnimate = true;
    /// <summary>
    /// The customer two levels above the served order, resolved when the serve tween finishes.
    /// </summary>
    GameObject currentCustomer;
    /// <summary>
    /// Time.time of the last tap that reached OnClickCallBack; compared against delayBetween2Clicks
    /// at the next tap and again after the pending single-tap wait.
    /// </summary>
    private float lastClickTime;
    private float delayBetween2Clicks = 0.2f; //DoubleClick delay
    void Start()
    {
        // Looked up by object name once; the double-tap tween targets it.
        Dustbin = GameObject.Find("dustBin");
        isMouseUp = false;
        isCollide = false;
        isReturnBack = false;
        isCustomerCollide = false;
        objPosition = Vector3.zero;
        initial_position = transform.position;
        initial_scale = transform.localScale;
        IsAnimate = true;
    }
    void Update()
    {
        // Each frame moves a fixed fraction of the remaining distance (Time.deltaTime * 20, about
        // a third at 60 frames per second), so the plate slows as it nears its spot and never
        // quite reaches it by lerp alone.
        if(isReturnBack)
		{
            isCollide = false;
			if(transform.position != initial_position)
			{
				transform.position = Vector3.Lerp(transform.position, initial_position,Time.deltaTime * 20);
				// A new snap coroutine starts on every frame the plate is still away; the first to
				// finish puts it exactly on its spot.
				StartCoroutine("intial_position_assign");
			}
			else if (transform.position == initial_position)
			{
				// Unity's Vector3 equality allows a tiny tolerance, so this is reached once the
				// lerp or a snap lands.
				isReturnBack = false;
			}

		}
		
    }
    /// <summary>
    /// Snaps the plate home 0.3 s of scaled time after Update starts it, in case the lerp has not
    /// arrived.
    /// </summary>
    IEnumerator intial_position_assign()
	{
			yield return new WaitForSeconds(0.3f);
			if(transform.position != initial_position)
			{
				transform.position = initial_position;
			}
			// Stopping by name ends every coroutine this behaviour started under this name, so the
			// copies queued on later frames are cancelled.
			StopCoroutine("intial_position_assign");
	}
    void OnMouseDown()
    {
       // Before the tutorial is marked done, taps count only at steps 6 and 17, which AfterCollide
       // and OnDoubleClickMethod advance; other taps return before lastClickTime is touched.
       if(PlayerPrefsX.GetBool("IsTutorial") == false)
	    {
            if (Tutorial_fifth.TutorialValue == 6 || Tutorial_fifth.TutorialValue == 17)
            {
                OnClickCallBack();
            }
            else
            {
                return;
            }
        }
        else
        {
            OnClickCallBack();
        }
    }
    /// <summary>
    /// Starts serving Goal: the plate takes an order-style name, is enlarged and drawn in a fixed
    /// layer order, claims the WhichCustomer lock with the order's name and tweens onto the order,
    /// with landing handled in the callback.
    /// </summary>
    void ConditionSuccess(GameObject Goal)
    {
        NewSoundController.Static.Play_PlatTap();
        IsAnimate = false;
        // The name is rebuilt in the order naming: food child "food2" with active topping
        // "topping1" gives "food2+topping1"; with the topping hidden it stays "food2".
        if (transform.GetChild(0).gameObject.activeSelf)
            transform.name = transform.GetChild(0).gameObject.name;
        if (transform.GetChild(0).gameObject.activeSelf && transform.GetChild(1).gameObject.activeSelf)
            transform.name = transform.name + "+" + transform.GetChild(1).gameObject.name;
        transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        isReturnBack = false;
        // Plate at 8, food at 9 and topping at 10 keep the topping drawn over the food and the
        // food over the plate while it moves.
        GetComponent<SpriteRenderer>().sortingOrder = 8;
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sortingOrder = GetComponent<SpriteRenderer>().sortingOrder + 1;
        transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sortingOrder = GetComponent<SpriteRenderer>().sortingOrder + 2;
        CustomerPosition = Goal.transform.position;
        // While this holds anything other than "empty", OnSingleClickMethod on every plate refuses
        // to start a serve.
        WhichCustomer = Goal.name;
        LeanTween.move(gameObject, CustomerPosition, Movingtime).setEase(LeanTweenType.animationCurve).setOnComplete(() =>
        {
            // Unity compares destroyed objects equal to null, so this catches an order removed
            // during the flight and still releases the lock.
            if (Goal!=null)
            {
                // The order sits under the customer's child 2, the order holder scanned in
                // OnSingleClickMethod, so its parent's parent is the customer.
                currentCustomer = Goal.gameObject.transform.parent.transform.parent.gameObject;
                AfterCollide(Goal);
            }
            else
            {
                // The order is gone, so the shared lock is freed here instead.
                WhichCustomer = "empty";
            }
        });
        
    }
    /// <summary>
    /// Completes a serve once the plate reaches the order.
    /// </summary>
    void AfterCollide(GameObject order)
    {
        // Serving during tutorial step 6 moves the tutorial to step 7.
        if (Tutorial_fifth.TutorialValue == 6 && PlayerPrefsX.GetBool("IsTutorial") == false)
        {
            Tutorial_fifth.TutorialValue = 7;
        }
        // Retagging and hiding the order stops every plate from matching it again, since the scan
        // requires tag "order" and an active object.
        if (order.tag == "order")
        {
            order.tag = "ordered";            
            order.gameObject.SetActive(false);
        }
        // Releases the lock so any plate can start the next serve.
        WhichCustomer = "empty";
        if (currentCustomer != null)
        {
            // Raises the customer's timer by less when it is already high: 85 becomes 90, while 50
            // becomes 70.
            if (currentCustomer.GetComponent<customers_fifth>().currentTym >= 80f)
            {
                currentCustomer.GetComponent<customers_fifth>().currentTym += 5f;
            }
            else
            {
                currentCustomer.GetComponent<customers_fifth>().currentTym += 20f;
            }
        }
        // Deactivated first so it stops rendering and taking taps at once; Destroy with zero delay
        // removes it at the end of the frame.
        this.gameObject.SetActive(false);
        Destroy(gameObject,0);
       
    }
    /// <summary>
    /// Reached from OnCollisionStay on the first dustbin contact. It closes the lid, resets the
    /// charge label to "8", raises DataManager.isDustbinAnim and hides the plate, then destroys it.
    /// </summary>
    void OnCollideCheck()
    {
        if (isCollide)
        {

            if (landedOn.tag == "dustBin")
            {
                landedOn.gameObject.GetComponent<SpriteRenderer>().sprite = closeDustbin;
                GameObject DustChargeText = landedOn.gameObject.transform.FindChild("dustbinCharges").gameObject.transform.FindChild("charge").gameObject; //Charge dustbin
                DustChargeText.GetComponent<GUIText>().text = "8";
			    DataManager.isDustbinAnim = true;
                this.gameObject.SetActive(false);
            }        
            
            Destroy(gameObject,0);
        }
    }

    /// <summary>
    /// Stay repeats every physics step while touching, so the landedOn check lets only the first
    /// dustbin contact count.
    /// </summary>
    void OnCollisionStay(Collision coll)
    {
        if (coll.gameObject.tag == "dustBin")
        {
            if (landedOn == null)
            {
                coll.gameObject.GetComponent<SpriteRenderer>().sprite = openDustbin;
                landedOn = coll.gameObject;
                isCollide = true;
                OnCollideCheck();
            }
        }
    }
	/// <summary>
	/// Clears the collision flag and closes the dustbin lid when contact with a dustbin ends.
	/// </summary>
	void OnCollisionExit2(Collision collExit)
	{
        isCollide = false;
        if(collExit.gameObject.tag == "dustBin")
        collExit.gameObject.GetComponent<SpriteRenderer>().sprite = closeDustbin;       
    }
	/// <summary>
	/// A tap within delayBetween2Clicks of the previous one is a double tap; otherwise a delayed
	/// single tap is queued. With taps at 1.00 s and 1.15 s, the second triggers
	/// OnDoubleClickMethod, and the coroutine queued by the first finds a gap under 0.2 s and drops
	/// out.
	/// </summary>
	public void OnClickCallBack()
	{
		if(Time.time - lastClickTime < delayBetween2Clicks)
		{
			OnDoubleClickMethod();
		}else{
			StartCoroutine(OnClickCoroutine());
		}

		// Set after the branch so the test above measures against the previous tap.
		lastClickTime = Time.time;
	}

    IEnumerator OnClickCoroutine()
	{
		yield return new WaitForSeconds(delayBetween2Clicks);
		// A later tap moved lastClickTime, so that tap handled the double click and this single
		// tap is dropped.
		if(Time.time - lastClickTime < delayBetween2Clicks)
		{
			yield break;
		}
		OnSingleClickMethod();
	}
    /// <summary>
    /// Serves the first matching order, scanning customers in CustomerList order and, within each
    /// customer, order slots 4, 5 then 6 of the holder child. A null list always plays the
    /// "button2" shake and invalid-item sound; a scan with no match plays them only while IsAnimate
    /// is set.
    /// </summary>
    void OnSingleClickMethod()
    {
        if (customer_generator_fifth.CustomerList != null)
        {
            foreach (GameObject customer in customer_generator_fifth.CustomerList)
            {
              
                if (customer.name == "customer_1")
                {
                    ServingCustomer = customer_generator_fifth.customer1;
                }
                else if (customer.name == "customer_2")
                {
                    ServingCustomer = customer_generator_fifth.customer2;
                }
                else if (customer.name == "customer_3")
                {
                    ServingCustomer = customer_generator_fifth.customer3;
                }

			// A customer is considered only if not tagged done, no plate holds the lock, its timer
			// is at least 1, and its order holder (child 2) is active with at least five children,
			// so slot 4 exists.
			if (ServingCustomer.tag != "customerDone" && WhichCustomer == "empty" && customer.GetComponent<customers_fifth>().currentTym >= 1f && customer.transform.GetChild(2).gameObject.activeSelf && customer.transform.GetChild(2).childCount>=5)
				{

				// Order names look like "food1" or "food1+topping2"; a bare food matches only when
				// the plate's topping is hidden, a topped one only when it shows.
				if (customer.transform.GetChild(2).GetChild(4).name == "food1" && transform.GetChild(0).name == "food1" && !transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
				{
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					// Returning ends the scan, so one tap serves at most one order.
					return;
				}
				 if (customer.transform.GetChild(2).GetChild(4).name == "food1+topping1" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping1" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
				{
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					return;
				}
				if (customer.transform.GetChild(2).GetChild(4).name == "food2" && transform.GetChild(0).name == "food2" && !transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
				{
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					return;
				}
				if (customer.transform.GetChild(2).GetChild(4).name == "food2+topping1" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping1" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
				{
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					return;
				}
				if (customer.transform.GetChild(2).GetChild(4).name == "food2+topping2" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping2" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
				{
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					return;
				}

				  if (customer.transform.GetChild(2).GetChild(4).name == "food1+topping2" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping2" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
				{
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					return;
				}
				if (customer.transform.GetChild(2).GetChild(4).name == "food2+topping3" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping3" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
				{
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					return;
				}
				if (customer.transform.GetChild(2).GetChild(4).name == "food1+topping3" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping3" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(4).tag == "order" && customer.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
				{
					ConditionSuccess(customer.transform.GetChild(2).GetChild(4).gameObject);
					return;
				}

				// Slot 5 is tested only when the holder has a sixth child, and slot 6 below only
				// when it has a seventh.
				if(customer.transform.GetChild(2).childCount>=6)
					{

					if (customer.transform.GetChild(2).GetChild(5).name == "food1" && transform.GetChild(0).name == "food1" && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf &&  !transform.GetChild(1).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						return;
					}	
					 if (customer.transform.GetChild(2).GetChild(5).name == "food1+topping1" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping1" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(5).name == "food2+topping1" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping1" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(5).name == "food2" && transform.GetChild(0).name == "food2" && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf && !transform.GetChild(1).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(5).name == "food2+topping2" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping2" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						return;
					}	

					if (customer.transform.GetChild(2).GetChild(5).name == "food1+topping2" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping2" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(5).name == "food2+topping3" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping3" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(5).name == "food1+topping3" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping3" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(5).tag == "order" && customer.transform.GetChild(2).GetChild(5).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(5).gameObject);
						return;
					}
					
					if(customer.transform.GetChild(2).childCount>=7)
					{

					if (customer.transform.GetChild(2).GetChild(6).name == "food1" && transform.GetChild(0).name == "food1" && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf&& !transform.GetChild(1).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(6).name == "food1+topping1" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping1" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(6).name == "food2+topping1" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping1" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(6).name == "food2" && transform.GetChild(0).name == "food2" && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf && !transform.GetChild(1).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
						return;
					}
					if (customer.transform.GetChild(2).GetChild(6).name == "food2+topping2" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping2" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(6).name == "food1+topping2" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping2" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(6).name == "food2+topping3" && transform.GetChild(0).name == "food2" && transform.GetChild(1).name == "topping3" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
						return;
					}	
					if (customer.transform.GetChild(2).GetChild(6).name == "food1+topping3" && transform.GetChild(0).name == "food1" && transform.GetChild(1).name == "topping3" && transform.GetChild(1).gameObject.activeSelf && customer.transform.GetChild(2).GetChild(6).tag == "order" && customer.transform.GetChild(2).GetChild(6).gameObject.activeSelf)
					{
						ConditionSuccess(customer.transform.GetChild(2).GetChild(6).gameObject);
						return;
					}
					}
					}
				}
			}
        }
        else
        {
            // No customer list exists, so the plate gives invalid feedback without checking
            // IsAnimate.
            GetComponent<Animation>().Play("button2");
            NewSoundController.Static.Play_invalidItemTouch();
            return;
        }        

        // Reached only when no order matched; IsAnimate stays true until a serve begins.
        if (IsAnimate == true)
        {
            GetComponent<Animation>().Play("button2");
            NewSoundController.Static.Play_invalidItemTouch();
        }
    }
    /// <summary>
    /// Discards the plate: opens the dustbin lid, tweens the plate onto the dustbin and on arrival
    /// closes the lid, sets the charge label to "8" and raises DataManager.isDustbinAnim; this
    /// method does not destroy the plate.
    /// </summary>
    void OnDoubleClickMethod()
    {
        // Discarding during tutorial step 17 moves the tutorial to step 18.
        if (Tutorial_fifth.TutorialValue == 17 && PlayerPrefsX.GetBool("IsTutorial") == false)
        {
            Tutorial_fifth.TutorialValue = 18;
        }
        Dustbin.GetComponent<SpriteRenderer>().sprite = openDustbin;
        LeanTween.move(gameObject, Dustbin.transform.position, Movingtime).setEase(LeanTweenType.animationCurve).setOnComplete(() =>
        {            
            Dustbin.GetComponent<SpriteRenderer>().sprite = closeDustbin;
            // FindChild looks up the direct child "dustbinCharges", then its child "charge", whose
            // GUIText holds the label.
            GameObject DustChargeText = Dustbin.transform.FindChild("dustbinCharges").gameObject.transform.FindChild("charge").gameObject; //Charge dustbin
            DustChargeText.GetComponent<GUIText>().text = "8";
            DataManager.isDustbinAnim = true;
        });
    }
}
