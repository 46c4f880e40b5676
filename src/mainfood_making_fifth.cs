/*
 * Drives one cooking item in a boiling pot through timed cooking, optional burning and serving.
 * Start launches startFoodMaking, which ticks once per second and restarts itself by name until a
 * PlayerPrefs cooking time is reached, then moves the item to its pot and marks it ready.
 * startBreadBurning runs the same way toward the burnt state, but is only started when the
 * IsTutorial pref is true. OnMouseDown hands a ready item to the first empty plate through
 * chkEmptyPlate, or sends a burnt item to the dustbin through throwInDustbin. FoodIndex and the
 * object's name pick the pot and anchor point used, and the static tutorial step is advanced along
 * the way.
 */
using UnityEngine;
using System.Collections;

public class mainfood_making_fifth : MonoBehaviour {

	/// <summary>
	/// Seconds counted toward potCookingTime_fifth; a tick is skipped while the in-game store is
	/// open, so cooking pauses then.
	/// </summary>
	int makingCounter;
	/// <summary>
	/// Seconds counted toward potBurningTime_fifth once the item is ready; reset when the item is
	/// plated.
	/// </summary>
	int burningCounter;
	
	/// <summary>
	/// Set only by startBreadBurning, which also clears isReady, so a burnt item can no longer be
	/// plated.
	/// </summary>
	public bool isBurn;
	public bool isReady;
	
	public Sprite burnImg,readyImg;
	public Sprite openDustbin,closeDustbin;
	public Sprite plate_img;
	
	private GameObject boilingPot;
	
	GameObject pot1, pot2, pot3;

	/// <summary>
	/// Selects pot 1, 2 or 3 for positioning, animations and boiling effects; any other value
	/// matches none of those branches.
	/// </summary>
	public int FoodIndex;

	private bool isPlateFound;

	void Start () {
		
		isBurn = false;
		isReady = false;
		
		makingCounter = 0;
		burningCounter = 0;
		
		// The coroutine waits a second before its first check, so boilingPot and the pot
		// references assigned below are in place before it uses them.
		StartCoroutine("startFoodMaking");
		boilingPot = GameObject.Find("boilingPot");

		boilingPot.transform.Find("pot1/light/GreenLight").gameObject.SetActive (false);
		boilingPot.transform.Find("pot1/light/RedLight").gameObject.SetActive (true);

		pot1=GameObject.Find("boilingPot/pot1");
		pot2=GameObject.Find("boilingPot/pot2");
		pot3=GameObject.Find("boilingPot/pot3");
	}

	IEnumerator start_smoke()
	{
		yield return new WaitForSeconds(0.6f);
		transform.FindChild("makingSmoke").gameObject.SetActive(true);
		StopCoroutine ("start_smoke");
	}
	
	IEnumerator startFoodMaking(){
		yield return new WaitForSeconds(1.0f);
		// With potCookingTime_fifth at 5 and the store closed, the counter reaches 5 on the fifth
		// tick and the sixth tick takes the else branch, so the item is ready about six seconds
		// after Start.
		if(makingCounter < PlayerPrefs.GetInt("potCookingTime_fifth")){

			if(!loadLevels_fifth.isStoreOpenInGamePlay){
				makingCounter++;
			}		
			StartCoroutine("startFoodMaking");
		}
		else{
			
			makingCounter = 0;
			burningCounter = 0;
			
			isReady = true;

			NewSoundController.Static.Play_foodReady();

			// food1 goes to the pot's makingplace anchor and food2 to its makingplacepasta anchor;
			// items with other names are not moved.
			if(gameObject.transform.name=="food1")
			{
				if(FoodIndex == 1)
				{
					boilingPot.transform.FindChild ("pot1").GetComponent<Animation>().Play ("button2");
					transform .position = pot1.transform.FindChild ("makingplace").transform .position;
				}
				else if(FoodIndex == 2)
				{
					boilingPot.transform.FindChild ("pot2").GetComponent<Animation>().Play ("button2");
					transform .position = pot2.transform.FindChild ("makingplace").transform .position;
				}
				else if(FoodIndex == 3)
				{
					boilingPot.transform.FindChild ("pot3").GetComponent<Animation>().Play ("button2");
					transform .position = pot3.transform.FindChild ("makingplace").transform .position;
				}
			}

			else if (gameObject.transform.name=="food2")
			{
				if(FoodIndex == 1)
				{
					boilingPot.transform.FindChild ("pot1").GetComponent<Animation>().Play ("button2");
					transform .position = pot1.transform.FindChild ("makingplacepasta").transform .position;
				}
				else if(FoodIndex == 2)
				{
					boilingPot.transform.FindChild ("pot2").GetComponent<Animation>().Play ("button2");
					transform .position = pot2.transform.FindChild ("makingplacepasta").transform .position;
				}
				else if(FoodIndex == 3)
				{
					boilingPot.transform.FindChild ("pot3").GetComponent<Animation>().Play ("button2");
					transform .position = pot3.transform.FindChild ("makingplacepasta").transform .position;
				}
			}

			// The ready light switched here belongs to pot1 whatever FoodIndex holds;
			// chkEmptyPlate turns it back to red.
			boilingPot.transform.Find("pot1/light/GreenLight").gameObject.SetActive (true);
			boilingPot.transform.Find("pot1/light/RedLight").gameObject.SetActive (false);

			// The tutorial step advances only when the IsTutorial pref is false: 2 becomes 3 and
			// 14 becomes 15.
			if(Tutorial_fifth.TutorialValue==2 && !PlayerPrefsX.GetBool("IsTutorial"))
			{   
				Tutorial_fifth.TutorialValue=3;   
			}

			if(Tutorial_fifth.TutorialValue==14 && !PlayerPrefsX.GetBool("IsTutorial"))
			{ 
				Tutorial_fifth.TutorialValue=15;
			 }
			
			GetComponent<SpriteRenderer>().sprite = readyImg;
			
			StopCoroutine("startFoodMaking");
			
			// When IsTutorial is false no burning loop is scheduled, so a ready item stays ready.
			if(PlayerPrefsX.GetBool("IsTutorial"))
			{
				StartCoroutine("startBreadBurning");
			}
		}
		
	}
	
	IEnumerator startBreadBurning(){
		yield return new WaitForSeconds(1.0f);
		// Same per-second, store-paused loop as cooking, measured against potBurningTime_fifth.
		if(burningCounter < PlayerPrefs.GetInt("potBurningTime_fifth")){

			if(!loadLevels_fifth.isStoreOpenInGamePlay){
				burningCounter++;
			}
			
			StartCoroutine("startBreadBurning");
		}
		else{
			
			burningCounter = 0;
			
			isReady = false;
			isBurn = true;
			
			NewSoundController.Static.Play_foodBurn();
			
			transform.FindChild("burnSmoke").gameObject.SetActive(true);
			
			GetComponent<SpriteRenderer>().sprite = burnImg;
			StopCoroutine("startBreadBurning");
		}
	}
	
	void OnMouseDown(){

		// With IsTutorial false, clicks are ignored except at tutorial steps 4 and 16; with it
		// true, every click gets through.
		if(!PlayerPrefsX.GetBool("IsTutorial") && Tutorial_fifth.TutorialValue != 4 && Tutorial_fifth.TutorialValue != 16)
			return;

		if(isReady && !isBurn){

			// Each advance moves the step off both 4 and 16, so at most one of these applies per
			// click.
			if(Tutorial_fifth.TutorialValue==16 && !PlayerPrefsX.GetBool("IsTutorial"))
			{     
				Tutorial_fifth.TutorialValue=17;  
			}

			if(Tutorial_fifth.TutorialValue==4 && !PlayerPrefsX.GetBool("IsTutorial"))
			{     
				Tutorial_fifth.TutorialValue=5;  
			}

			chkEmptyPlate();
		}

		if(isBurn)
		{
			// The burnt item's exact position is compared with each pot's place anchor to choose
			// the Animator clip; a position matching none plays nothing.
			if(transform.position==boilingPot.transform.FindChild("pot1/place").transform.position)
			{
				gameObject.transform.GetComponent<Animator>().enabled=true;
				gameObject.transform.GetComponent<Animator>().Play("food1");
			}
			else if(transform.position==boilingPot.transform.FindChild("pot2/place").transform.position)
			{
				gameObject.transform.GetComponent<Animator>().enabled=true;
				gameObject.transform.GetComponent<Animator>().Play("food1_2");
			}
			if(transform.position==boilingPot.transform.FindChild("pot3/place").transform.position)
			{
				gameObject.transform.GetComponent<Animator>().enabled=true;
				gameObject.transform.GetComponent<Animator>().Play("food1_3");
			}
			
			if(FoodIndex == 1)
			{
				boilingPot.transform.FindChild("pot1/boiling_anim").gameObject.SetActive(false);
			}
			
			else if(FoodIndex == 2)
			{
				boilingPot.transform.FindChild("pot2/boiling_anim").gameObject.SetActive(false);
			}
			
			else if (FoodIndex == 3)
			{
				boilingPot.transform.FindChild("pot3/boiling_anim").gameObject.SetActive(false);
			}
			
			// The dustbin routine destroys this item after its short delays.
			StartCoroutine("throwInDustbin");
		}
	}

	IEnumerator throwInDustbin()
	{
		
		// The dustbin opens after 0.2 s and closes 0.04 s later, with its charge label set and
		// DataManager.isDustbinAnim raised in between.
		yield return new  WaitForSeconds(0.2f);

		GameObject dustbin = GameObject.Find ("dustBin");
		
		dustbin.GetComponent<SpriteRenderer>().sprite = openDustbin;
		
		GameObject charge=dustbin.gameObject.transform.FindChild("dustbinCharges").gameObject.transform.FindChild("charge").gameObject;
		if(charge!=null)
		{
			charge.GetComponent<GUIText>().text="8";
		}
		
		DataManager.isDustbinAnim = true;

		yield return new  WaitForSeconds(0.04f);
		dustbin.GetComponent<SpriteRenderer>().sprite = closeDustbin;
		Destroy(gameObject , 0.0f);
		
		StopCoroutine("throwInDustbin");
	}

	void chkEmptyPlate(){
		isPlateFound = false;
		// Plates are scanned in order 1 to 6, skipping nulls; a plate is free when its first child
		// is tagged empty.
		GameObject[] Plate_arr=new GameObject[6]{generate_Plates_fifth.Plate_1, generate_Plates_fifth.Plate_2, generate_Plates_fifth.Plate_3, generate_Plates_fifth.Plate_4, 
		generate_Plates_fifth.Plate_5, generate_Plates_fifth.Plate_6};
		
		foreach(GameObject plateSelected in Plate_arr){
			if(plateSelected != null){
				if(plateSelected.transform.GetChild(0).tag == "empty"){
					
					NewSoundController.Static.Play_NoodalPastaClk();
					
					plateSelected.GetComponent<Animation>().Play("button2");
					
					boilingPot.transform.Find("pot1/light/GreenLight").gameObject.SetActive (false);
					boilingPot.transform.Find("pot1/light/RedLight").gameObject.SetActive (true);
					
					// Retagging to filled and giving the child this item's name record what the
					// plate holds and keep later scans from reusing it.
					plateSelected.transform.GetChild(0).tag = "filled";
					plateSelected.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = plate_img;
					plateSelected.transform.GetChild(0).gameObject.SetActive(true);
					plateSelected.transform.GetChild(0).name = transform.name;
					

					// Both colliders are turned off so neither object takes clicks; destroy_ turns
					// the plate's back on.
					GetComponent<BoxCollider>().enabled = false;
					plateSelected.GetComponent<BoxCollider>().enabled = false;
					
					StartCoroutine(destroy_(plateSelected));
					// Stopping the burning loop and resetting its counter keeps the plated item
					// from burning in the brief delay before it is destroyed.
					StopCoroutine("startBreadBurning");
					burningCounter = 0;
					isPlateFound = true;
					if(FoodIndex == 1){
						boilingPot.transform.FindChild("pot1/boiling_anim").gameObject.SetActive(false);
					}else if(FoodIndex == 2){
						boilingPot.transform.FindChild("pot2/boiling_anim").gameObject.SetActive(false);
					}else if (FoodIndex == 3){
						boilingPot.transform.FindChild("pot3/boiling_anim").gameObject.SetActive(false);
					}
					// Returning here means only the first free plate is filled.
					return;
				}
			}
		}
		// With no free plate the pot bounces, an invalid-touch sound plays, and the item stays
		// ready in the pot.
		if(!isPlateFound){
			NewSoundController.Static.Play_invalidItemTouch();
			
			if(FoodIndex == 1){
				boilingPot.transform.FindChild("pot1").GetComponent<Animation>().Play("button2");
			}else if(FoodIndex == 2){
				boilingPot.transform.FindChild("pot2").GetComponent<Animation>().Play("button2");
			}else if (FoodIndex == 3){
				boilingPot.transform.FindChild("pot3").GetComponent<Animation>().Play("button2");
			}
		}
	}

	IEnumerator destroy_(GameObject plateSelected)
	{
		// After 0.01 s the plate's collider is re-enabled and this item destroyed, which also ends
		// any coroutines still running on it.
		yield return new WaitForSeconds(0.01f);
		plateSelected.GetComponent<BoxCollider>().enabled = true;
		Destroy(gameObject , 0.0f);
	}
	
}
