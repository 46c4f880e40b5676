/*
 * Controls one spawned drink from brewing to delivery. Start caches its resting pose and, based on
 * the object's name, starts a once-per-second count toward a making time stored in PlayerPrefs.
 * When the count ends, the drink shows its filled sprite and becomes ready. A tap on a ready drink
 * tweens it to a matching active order slot, and contact with that customer or a dustbin is
 * settled in OnCollideCheck. Either outcome destroys the drink, which frees its slot in
 * coffee_tea_generate_fifth.
 */
using UnityEngine;
using System.Collections;

public class drinksFunctionality_fifth : MonoBehaviour
{

    /// <summary>
    /// Target of the last tween, taken from the matched order slot.
    /// </summary>
    private Vector3 CustomerPosition;
    private Vector3 initial_position;
    private Vector3 initial_scale;
    /// <summary>
    /// Stays true until a tap finds a matching order; Start is the only place that sets it back to
    /// true.
    /// </summary>
    private bool IsAnimate = true;
    /// <summary>
    /// isCollide marks a valid landing, isReturnBack drives the lerp home in Update, and
    /// isDrinkReady, set once brewing ends, gates taps and landings.
    /// </summary>
    private bool isCollide;
    private bool isReturnBack;
    private bool isDrinkReady;
    public Sprite openDustbin;
    public Sprite closeDustbin;
    public Sprite teaFill;
    private bool isCustomerCollide;
    /// <summary>
    /// Ticks counted so far by tea_making_counter; it does not advance while the store is open.
    /// </summary>
    private int makingCounter;
    /// <summary>
    /// Duration in seconds of the LeanTween move to a customer.
    /// </summary>
    private float Movingtime = .2f;
    /// <summary>
    /// Name of the customer the drink was sent to; OnCollisionStay accepts customer contact only
    /// from an object with this name.
    /// </summary>
    private string WhichCustomer;
    /// <summary>
    /// Chooses the size scale_inOut applies: 1.2 on each axis when true, 3 otherwise.
    /// </summary>
    public bool ScaleAdjustment;

    private int initial_sortingOrder;
    private GameObject teaGenerator;
    private GameObject Customer;
    private GameObject ServingCustomer;
    /// <summary>
    /// The order child or dustbin first touched; once it is set, further contacts are ignored.
    /// </summary>
    private GameObject landedOn;
    /// <summary>
    /// Customer whose currentTym is raised on a successful serve.
    /// </summary>
    private GameObject currentCustomer;

    void Start()
    {
        IsAnimate = true;
        Customer = GameObject.Find("customers_generate");
        // The drink's audio is silenced at once when music is switched off.
        if (!SoundBgHandler.isMusic)
        {
            audio.Stop();
        }
        makingCounter = 0;
        isCustomerCollide = false;
        isDrinkReady = false;
        isReturnBack = false;
        isCollide = false;
        // Resting pose, cached before any tween; it is used to send the drink home and to undo the
        // enlargement applied to juice.
        initial_position = transform.position;
        initial_scale = transform.localScale;
        initial_sortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder;
        // coffee_tea_generate_fifth assigns the name right after Instantiate, which is before
        // Start runs, so these checks see "tea" or "juice".
        if (transform.name == "tea")
        {
            transform.FindChild("filling_anim").GetComponent<SpriteRenderer>().sortingOrder = initial_sortingOrder + 1;
            makingCounter = 0;
            StartCoroutine(tea_making_counter("teaMakingTime_fifth"));

        }
        if (transform.name == "juice")
        {
            StartCoroutine(tea_making_counter("juiceMakingTime_fifth"));
        }

        teaGenerator = GameObject.Find("teaGenerator");
    }


    void Update()
    {
        if (isDrinkReady)
        {
            // Moves the tutorial from step 9 to 10 once any drink is ready.
            if (Tutorial_fifth.TutorialValue == 9 && !PlayerPrefsX.GetBool("IsTutorial"))
            {
                Tutorial_fifth.TutorialValue = 10;
            }
        }




        // Lerp with t = deltaTime*20 closes a share of the gap each frame. At 60 fps t is about
        // 0.33, so a third of the remaining distance; frames of 50 ms or longer give t of at least
        // 1 and snap home. Vector3 equality is approximate, so the loop ends once the drink is
        // very close.
        if (isReturnBack)
        {

            isCollide = false;


            if (transform.position != initial_position)
            {
                transform.position = Vector3.Lerp(transform.position, initial_position, (Time.deltaTime * 20));

            }

            else if (transform.position == initial_position)
            {
                isReturnBack = false;
            }
        }

        // Silences the drink every frame after the level ends.
        if (loadLevels_fifth.isLevelComplete)
        {
            audio.Stop();
        }

    }





    /// <summary>
    /// Ticks once per second by starting a fresh coroutine each time. The count pauses while the
    /// store is open, but the waits still run. With a stored time of 5, the drink is ready after
    /// five waits, about 5 seconds, at makingCounter 4.
    /// </summary>
    IEnumerator tea_making_counter(string time_key)
    {
        yield return new WaitForSeconds(1);
        // With a stored time of 0 or 1, the test becomes 0 < -1 or 0 < 0 and fails, so the drink
        // is ready after the first wait.
        if (makingCounter < PlayerPrefs.GetInt(time_key) - 1)
        {
            if (!loadLevels_fifth.isStoreOpenInGamePlay)
            {
                makingCounter = makingCounter + 1;
            }

            // Each tick starts a new coroutine and lets this one finish, so a single chain of
            // waits runs per drink.
            StartCoroutine(tea_making_counter(time_key));
        }
        else
        {
            if (SoundBgHandler.isMusic)
            {
                audio.Stop();
            }
            isDrinkReady = true;

            GetComponent<Animation>().Play("button2");

            // Swaps to the filled sprite and hides the brewing layers, both on the drink and on
            // its parent slot.
            transform.GetComponent<SpriteRenderer>().sprite = teaFill;
            transform.FindChild("upper").gameObject.SetActive(false);
            transform.FindChild("filling_anim").gameObject.SetActive(false);
            transform.parent.FindChild("tea_anim").gameObject.SetActive(false);
            transform.parent.FindChild("bubble").gameObject.SetActive(false);
            StopCoroutine("tea_making_counter");
            NewSoundController.Static.Play_foodReady();

        }

    }





    void OnMouseDown()
    {

        // When IsTutorial is false, taps do nothing until the tutorial step reaches 11.
        if (!PlayerPrefsX.GetBool("IsTutorial"))
        {
            if (Tutorial_fifth.TutorialValue < 11)
            {

                return;
            }
        }


        if (isDrinkReady)
        {

            if (customer_generator_fifth.CustomerList != null)
            {
                // Customers are checked in list order, and within each customer order children 4,
                // 5 and then 6. The first active child tagged "order" whose name equals this
                // drink's name wins and ends the loop.
                foreach (GameObject CustomerObj in customer_generator_fifth.CustomerList)
                {



                    if (CustomerObj.name == "customer_1")
                    {

                        ServingCustomer = customer_generator_fifth.customer1;
                    }
                    else if (CustomerObj.name == "customer_2")
                    {
                        ServingCustomer = customer_generator_fifth.customer2;

                    }
                    else if (CustomerObj.name == "customer_3")
                    {
                        ServingCustomer = customer_generator_fifth.customer3;

                    }
                    if (CustomerObj.transform.GetChild(2) != null)
                    {



                        // Skips customers whose ServingCustomer is tagged customerDone or whose
                        // currentTym is below 1.
                        if (ServingCustomer.tag != "customerDone" && CustomerObj.GetComponent<customers_fifth>().currentTym >= 1)
                        {


                            if (CustomerObj.transform.GetChild(2).gameObject.activeSelf)
                            {

                                // Child 2 holds the order slots; with fewer than 5 children,
                                // nothing is checked.
                                if (CustomerObj.transform.GetChild(2).childCount >= 5)
                                {

                                    if (gameObject.name == "juice" && CustomerObj.transform.GetChild(2).GetChild(4).tag == "order" && CustomerObj.transform.GetChild(2).GetChild(4).name == "juice" && CustomerObj.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
                                    {
                                        WhichCustomer = CustomerObj.name;
                                        CustomerPosition = CustomerObj.transform.GetChild(2).GetChild(4).position;
                                        // Only juice is enlarged by 0.2 on each axis and lifted to
                                        // sorting order 8 while it flies. OnCollideCheck restores
                                        // the sorting order, and the scale as well if the drink
                                        // misses.
                                        transform.localScale = new Vector3(initial_scale.x + 0.2f, initial_scale.y + 0.2f, initial_scale.z + 0.2f);
                                        transform.GetComponent<SpriteRenderer>().sortingOrder = 8;
                                        // Delivering juice also moves the tutorial from step 11 to
                                        // 12; tea does not.
                                        if (Tutorial_fifth.TutorialValue == 11 && !PlayerPrefsX.GetBool("IsTutorial"))
                                        {
                                            Tutorial_fifth.TutorialValue = 12;
                                        }

                                        IsAnimate = false;

                                        // The tween only moves the drink; the serve itself happens
                                        // in OnCollisionStay when the drink touches the customer.
                                        LeanTween.move(gameObject, CustomerPosition, Movingtime).setEase(LeanTweenType.animationCurve);

                                        break;

                                    }
                                    else if (gameObject.name == "tea" && CustomerObj.transform.GetChild(2).GetChild(4).tag == "order" && CustomerObj.transform.GetChild(2).GetChild(4).name == "tea" && CustomerObj.transform.GetChild(2).GetChild(4).gameObject.activeSelf)
                                    {
                                        WhichCustomer = CustomerObj.name;
                                        CustomerPosition = CustomerObj.transform.GetChild(2).GetChild(4).position;
                                        IsAnimate = false;

                                        LeanTween.move(gameObject, CustomerPosition, Movingtime).setEase(LeanTweenType.animationCurve);

                                        break;
                                    }

                                    // Reached only when child 4 did not match, because a match
                                    // breaks out of the loop.
                                    if (CustomerObj.transform.GetChild(2).childCount >= 6)
                                    {
                                        if (gameObject.name == "juice" && CustomerObj.transform.GetChild(2).GetChild(5).tag == "order" && CustomerObj.transform.GetChild(2).GetChild(5).name == "juice" && CustomerObj.transform.GetChild(2).GetChild(5).gameObject.activeSelf)
                                        {
                                            WhichCustomer = CustomerObj.name;
                                            CustomerPosition = CustomerObj.transform.GetChild(2).GetChild(5).position;
                                            transform.localScale = new Vector3(initial_scale.x + 0.2f, initial_scale.y + 0.2f, initial_scale.z + 0.2f);
                                            transform.GetComponent<SpriteRenderer>().sortingOrder = 8;

                                            if (Tutorial_fifth.TutorialValue == 11 && !PlayerPrefsX.GetBool("IsTutorial"))
                                            {
                                                Tutorial_fifth.TutorialValue = 12;
                                            }

                                            IsAnimate = false;

                                            LeanTween.move(gameObject, CustomerPosition, Movingtime).setEase(LeanTweenType.animationCurve);
                                            break;
                                        }
                                        else if (gameObject.name == "tea" && CustomerObj.transform.GetChild(2).GetChild(5).tag == "order" && CustomerObj.transform.GetChild(2).GetChild(5).name == "tea" && CustomerObj.transform.GetChild(2).GetChild(5).gameObject.activeSelf)
                                        {
                                            WhichCustomer = CustomerObj.name;
                                            CustomerPosition = CustomerObj.transform.GetChild(2).GetChild(5).position;
                                            IsAnimate = false;

                                            LeanTween.move(gameObject, CustomerPosition, Movingtime).setEase(LeanTweenType.animationCurve);
                                            break;
                                        }

                                        if (CustomerObj.transform.GetChild(2).childCount >= 7)
                                        {
                                            if (gameObject.name == "juice" && CustomerObj.transform.GetChild(2).GetChild(6).tag == "order" && CustomerObj.transform.GetChild(2).GetChild(6).name == "juice" && CustomerObj.transform.GetChild(2).GetChild(6).gameObject.activeSelf)
                                            {
                                                WhichCustomer = CustomerObj.name;
                                                CustomerPosition = CustomerObj.transform.GetChild(2).GetChild(6).position;
                                                transform.localScale = new Vector3(initial_scale.x + 0.2f, initial_scale.y + 0.2f, initial_scale.z + 0.2f);
                                                transform.GetComponent<SpriteRenderer>().sortingOrder = 8;

                                                if (Tutorial_fifth.TutorialValue == 11 && !PlayerPrefsX.GetBool("IsTutorial"))
                                                {
                                                    Tutorial_fifth.TutorialValue = 12;
                                                }

                                                IsAnimate = false;

                                                LeanTween.move(gameObject, CustomerPosition, Movingtime).setEase(LeanTweenType.animationCurve);
                                                break;
                                            }
                                            else if (gameObject.name == "tea" && CustomerObj.transform.GetChild(2).GetChild(6).tag == "order" && CustomerObj.transform.GetChild(2).GetChild(6).name == "tea" && CustomerObj.transform.GetChild(2).GetChild(6).gameObject.activeSelf)
                                            {
                                                WhichCustomer = CustomerObj.name;
                                                CustomerPosition = CustomerObj.transform.GetChild(2).GetChild(6).position;
                                                IsAnimate = false;

                                                LeanTween.move(gameObject, CustomerPosition, Movingtime).setEase(LeanTweenType.animationCurve);
                                                break;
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
                // A null customer list shakes the drink and plays the invalid sound.
                GetComponent<Animation>().Play("button2");

                NewSoundController.Static.Play_invalidItemTouch();
                return;
            }

            // No match set IsAnimate to false, so the same rejection feedback is given.
            if (IsAnimate)
            {
                GetComponent<Animation>().Play("button2");

                NewSoundController.Static.Play_invalidItemTouch();
            }



        }
    }


    /// <summary>
    /// After 0.3 s, sets an absolute scale of 3 or 1.2 on each axis; OnCollideCheck stops it by
    /// name.
    /// </summary>
    IEnumerator scale_inOut()
    {
        yield return new WaitForSeconds(.3f);
        if (!ScaleAdjustment)
        {
            transform.localScale = new Vector3(3f, 3f, 3f);
        }
        else
        {
            transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
    }


    /// <summary>
    /// Settles a contact reported by OnCollisionStay, which sets landedOn and isCollide before
    /// calling. Nothing happens unless the drink is ready.
    /// </summary>
    void OnCollideCheck()
    {
        StopCoroutine("scale_inOut");

        if (isDrinkReady)
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = initial_sortingOrder;

            // Vibrates, if vibration is enabled, only when a customer contact arrives without a
            // valid landing.
            if (isCustomerCollide && !isCollide)
            {
                if (SoundBgHandler.isVibration)
                {
                    Handheld.Vibrate();
                }
                isCustomerCollide = false;
            }

            // Without a valid landing, the drink returns to its resting scale and Update lerps it
            // home.
            if (!isCollide)
            {
                transform.localScale = initial_scale;
                isReturnBack = true;
            }

            else if (isCollide)
            {


                if (currentCustomer != null)
                {
                    // Serving extends the customer's time: 85 becomes 90, while 40 becomes 60.
                    if (currentCustomer.GetComponent<customers_fifth>().currentTym >= 80)
                    {
                        currentCustomer.GetComponent<customers_fifth>().currentTym += 5;
                    }
                    else
                    {
                        currentCustomer.GetComponent<customers_fifth>().currentTym += 20;

                    }
                }
                isCollide = false;
                isReturnBack = false;
                // Hiding the drink at once stops further contacts during the 0.05 s before
                // Destroy. Once it is destroyed, the slot's field in coffee_tea_generate_fifth
                // reads null and the slot can refill.
                gameObject.SetActive(false);
                if (landedOn.tag == "order")
                {
                    // Tagging the child "ordered" stops the same order child from accepting
                    // another drink.
                    landedOn.tag = "ordered";
                    landedOn.SetActive(false);
                    Destroy(gameObject, .05f);
                    isDrinkReady = false;
                }
                else if (landedOn.tag == "dustBin")
                {
                    landedOn.gameObject.GetComponent<SpriteRenderer>().sprite = closeDustbin;
                    GameObject charge = landedOn.gameObject.transform.FindChild("dustbinCharges").gameObject.transform.FindChild("charge").gameObject;
                    // Writes 5 to the charge text and raises DataManager.isDustbinAnim; on its
                    // next Update, dusbin_charges_fifth reads both and adds 5 to the stored
                    // dustbin charges.
                    charge.GetComponent<GUIText>().text = "5";
                    isReturnBack = false;

                    DataManager.isDustbinAnim = true;
                    gameObject.SetActive(false);
                    Destroy(gameObject, .05f);
                    isDrinkReady = false;
                }
            }


        }
    }


    /// <summary>
    /// landedOn == null makes only the first valid contact count. Customer contact counts only for the
    /// customer this drink was sent to, and only for a matching order not yet tagged "ordered".
    /// </summary>
    void OnCollisionStay(Collision coll)
    {
        if (coll.gameObject.tag == "customer" && landedOn == null && coll.gameObject.name == WhichCustomer)
        {
            isCustomerCollide = true;
            currentCustomer = coll.gameObject;
            // Matches by child name, so a drink named "tea" lands only on an order child named
            // "tea".
            foreach (Transform child in coll.gameObject.transform.FindChild("order").gameObject.transform)
            {
                if (child.name == gameObject.name && child.tag != "ordered")
                {
                    isCollide = true;
                    landedOn = child.gameObject;
                    OnCollideCheck();
                }
            }

        }
        else if (coll.gameObject.tag == "dustBin" && landedOn == null)
        {
            // Any dustbin accepts the drink, whichever customer it was sent to.
            coll.gameObject.GetComponent<SpriteRenderer>().sprite = openDustbin;
            landedOn = coll.gameObject;
            isCollide = true;
            OnCollideCheck();

        }


    }

    /// <summary>
    /// Clears a pending landing, and closes the dustbin lid when the contact that ended was with a
    /// dustbin.
    /// </summary>
    void OnCollisionExit2(Collision collExit)
    {
        isCollide = false;
        if (collExit.gameObject.tag == "dustBin")
        {
            collExit.gameObject.GetComponent<SpriteRenderer>().sprite = closeDustbin;

        }
    }






}
