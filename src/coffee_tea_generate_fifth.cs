/*
 * Spawns a drink at one of four counter slots when the player taps that slot. Each instance acts
 * only for the slot whose name matches its own object; it finds all four slots by name in Awake.
 * On a tap it checks the tutorial step and the unlocked count stored in PlayerPrefs, then calls
 * the matching spawn method. That method instantiates the prefab at the slot's "place" child,
 * parents it to this object and tags the slot "filled". The spawned object's name picks the
 * making-time key that drinksFunctionality_fifth counts down, and destroying that object later
 * frees the slot.
 */
using UnityEngine;

public class coffee_tea_generate_fifth : MonoBehaviour
{

    /// <summary>
    /// All four slots are looked up in Awake, but a given instance only uses the one named like its
    /// own object.
    /// </summary>
    private GameObject tea_place1;
    private GameObject tea_place2;
    private GameObject tea_place3;
    private GameObject juice_place;
    /// <summary>
    /// Last drink spawned at each slot. After it is destroyed, Unity's null comparison makes it
    /// read as null, and that lets the slot be reused.
    /// </summary>
    private GameObject tea1;
    private GameObject tea2;
    private GameObject tea3;
    private GameObject juice;
    /// <summary>
    /// All three tea slots instantiate tea1_p; the juice slot instantiates juice_p.
    /// </summary>
    public GameObject tea1_p;
    public GameObject juice_p;

    void Awake()
    {
        tea_place1 = GameObject.Find("tea_place1");
        tea_place2 = GameObject.Find("tea_place2");
        tea_place3 = GameObject.Find("tea_place3");
        juice_place = GameObject.Find("juice_place");

    }


    void Start()
    {
    }


    void OnMouseDown()
    {
        // When IsTutorial is false, taps are ignored unless the tutorial step is exactly 8, and
        // that step is then advanced to 9.
        if (!PlayerPrefsX.GetBool("IsTutorial"))
        {
            if (Tutorial_fifth.TutorialValue != 8)
            {

                return;
            }
        }

        if (Tutorial_fifth.TutorialValue == 8 && !PlayerPrefsX.GetBool("IsTutorial"))
        {
            Tutorial_fifth.TutorialValue = 9;
        }
        // The press animation plays even when the count check below rejects the tap, in which case
        // nothing spawns and no sound plays.
        GetComponent<Animation>().Play("button2");



        // Tea slot N opens once tea_count_fifth reaches N. A count of 2 enables tea_place1 and
        // tea_place2 but not tea_place3. Juice needs a juice_count_fifth of at least 1.
        if (transform.name == "tea_place1" && PlayerPrefs.GetInt("tea_count_fifth") >= 1)
        {
            generate_tea1_onTap();
        }
        else if (transform.name == "tea_place2" && PlayerPrefs.GetInt("tea_count_fifth") >= 2)
        {
            generate_tea2_onTap();
        }
        else if (transform.name == "tea_place3" && PlayerPrefs.GetInt("tea_count_fifth") >= 3)
        {
            generate_tea3_onTap();
        }
        else if (transform.name == "juice_place" && PlayerPrefs.GetInt("juice_count_fifth") >= 1)
        {
            generate_juice_onTap();
        }
    }




    void generate_tea1_onTap()
    {
        // A non-empty tag with no live drink means the previous drink was served or binned and
        // then destroyed, so the slot is reset before the check below.
        if (tea_place1.tag != "empty" && tea1 == null)
        {

            tea_place1.tag = "empty";
        }
        if (tea_place1.tag == "empty")
        {
            NewSoundController.Static.Play_DrinkStart();
            tea_place1.transform.FindChild("tea_anim").gameObject.SetActive(true);
            tea_place1.transform.FindChild("bubble").gameObject.SetActive(true);
            // Tagging the slot filled makes any further tap, while this drink exists, fall into
            // the invalid-touch branch.
            tea_place1.tag = "filled";
            tea1 = Instantiate(tea1_p) as GameObject;
            tea1.transform.position = tea_place1.transform.FindChild("place").transform.position;
            tea1.transform.localScale = tea_place1.transform.FindChild("place").transform.localScale;
            // The cup takes the place marker's sorting order, and its filling animation sits one
            // above so the fill draws over the cup.
            tea1.GetComponent<SpriteRenderer>().sortingOrder = tea_place1.transform.FindChild("place").GetComponent<SpriteRenderer>().sortingOrder;
            tea1.transform.FindChild("filling_anim").GetComponent<SpriteRenderer>().sortingOrder = tea1.GetComponent<SpriteRenderer>().sortingOrder + 1;
            // In drinksFunctionality_fifth.Start, the name "juice" makes the counter read
            // juiceMakingTime_fifth. The same name must match an order child's name for the drink
            // to be served.
            tea1.transform.name = "juice";
            // Parenting to the slot lets the finished drink hide this slot's tea_anim and bubble
            // through transform.parent.
            tea1.transform.parent = this.transform;
            // A stored making time under 6 doubles the filling animation speed; a time of 4, for
            // example, plays it at speed 2.
            if (PlayerPrefs.GetInt("juiceMakingTime_fifth") < 6)
            {
                tea1.transform.FindChild("filling_anim").GetComponent<Animator>().speed = 2;

            }
        }
        else
        {
            NewSoundController.Static.Play_invalidItemTouch();
        }
    }


    void generate_tea2_onTap()
    {
        if (tea_place2.tag != "empty" && tea2 == null)
        {

            tea_place2.tag = "empty";
        }
        if (tea_place2.tag == "empty")
        {

            NewSoundController.Static.Play_DrinkStart();
            tea_place2.transform.FindChild("tea_anim").gameObject.SetActive(true);
            tea_place2.transform.FindChild("bubble").gameObject.SetActive(true);
            tea_place2.tag = "filled";
            // Same flow as generate_tea1_onTap, with the same tea1_p prefab and the same "juice"
            // name.
            tea2 = Instantiate(tea1_p) as GameObject;
            tea2.transform.position = tea_place2.transform.FindChild("place").transform.position;
            tea2.transform.localScale = tea_place2.transform.FindChild("place").transform.localScale;
            tea2.transform.name = "juice";
            tea2.GetComponent<SpriteRenderer>().sortingOrder = tea_place2.transform.FindChild("place").GetComponent<SpriteRenderer>().sortingOrder;
            tea2.transform.FindChild("filling_anim").GetComponent<SpriteRenderer>().sortingOrder = tea2.GetComponent<SpriteRenderer>().sortingOrder + 1;
            tea2.transform.parent = this.transform;
            if (PlayerPrefs.GetInt("juiceMakingTime_fifth") < 6)
            {
                tea2.transform.FindChild("filling_anim").GetComponent<Animator>().speed = 2;

            }
        }


        else
        {
            NewSoundController.Static.Play_invalidItemTouch();
        }
    }
    void generate_tea3_onTap()
    {
        if (tea_place3.tag != "empty" && tea3 == null)
        {

            tea_place3.tag = "empty";
        }
        if (tea_place3.tag == "empty")
        {

            NewSoundController.Static.Play_DrinkStart();
            tea_place3.transform.FindChild("tea_anim").gameObject.SetActive(true);
            tea_place3.transform.FindChild("bubble").gameObject.SetActive(true);
            tea_place3.tag = "filled";
            tea3 = Instantiate(tea1_p) as GameObject;
            tea3.transform.position = tea_place3.transform.FindChild("place").transform.position;
            tea3.transform.localScale = tea_place3.transform.FindChild("place").transform.localScale;
            tea3.transform.name = "juice";
            tea3.GetComponent<SpriteRenderer>().sortingOrder = tea_place3.transform.FindChild("place").GetComponent<SpriteRenderer>().sortingOrder;
            tea3.transform.FindChild("filling_anim").GetComponent<SpriteRenderer>().sortingOrder = tea3.GetComponent<SpriteRenderer>().sortingOrder + 1;
            tea3.transform.parent = this.transform;
            if (PlayerPrefs.GetInt("juiceMakingTime_fifth") < 6)
            {
                tea3.transform.FindChild("filling_anim").GetComponent<Animator>().speed = 2;

            }
        }


        else
        {
            NewSoundController.Static.Play_invalidItemTouch();
        }
    }




    /// <summary>
    /// Unlike the tea slots, this slot spawns from juice_p and names the drink "tea", so its
    /// counter reads teaMakingTime_fifth. Its filling layer's sorting order is set later in
    /// drinksFunctionality_fifth.Start, and its filling animation is not sped up.
    /// </summary>
    void generate_juice_onTap()
    {
        if (juice_place.tag != "empty" && juice == null)
        {

            juice_place.tag = "empty";
        }
        if (juice_place.tag == "empty")
        {

            NewSoundController.Static.Play_DrinkStart();
            juice_place.transform.FindChild("bubble").gameObject.SetActive(true);
            juice_place.transform.FindChild("tea_anim").gameObject.SetActive(true);
            juice_place.tag = "filled";
            juice = Instantiate(juice_p) as GameObject;
            juice.transform.position = juice_place.transform.FindChild("place").transform.position;
            juice.transform.localScale = juice_place.transform.FindChild("place").transform.localScale;
            juice.transform.name = "tea";
            juice.GetComponent<SpriteRenderer>().sortingOrder = juice_place.transform.FindChild("place").GetComponent<SpriteRenderer>().sortingOrder;
            juice.transform.parent = this.transform;
        }
        else
        {
            NewSoundController.Static.Play_invalidItemTouch();
        }
    }





}
