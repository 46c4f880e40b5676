/*
 * At scene start, reads saved purchase flags and counters from PlayerPrefs and the shared level
 * array, then shows, hides or unlocks the kitchen items to match. Start counts the levels marked 1
 * and uses that count as a gate for both candies and tea2Data. Once visibility is set, it starts
 * FirstTime, which waits three seconds and plays a one-time sound and animation for newly shown
 * items. The ItemsUnlockFirstTime key works as a step counter for those checks: each item is
 * announced only when the counter holds that item's value, and then the counter moves up by one.
 */
using UnityEngine;
using System.Collections;

public class hideItems_fifth : MonoBehaviour {
	public GameObject tea2Data ;
	public GameObject[] boilers;
	public GameObject[] mainTopping ;
	public GameObject[] mainFood ;
	public GameObject vegetables;
	public GameObject fruits;
	public GameObject[] plateLock ;
	public GameObject[] teaMac;
	public GameObject candy1;
	public GameObject candy2;
	
	/// <summary>
	/// count_unlock is filled in Start and read again by FirstTime, so it must be computed before
	/// the coroutine starts.
	/// </summary>
	int UnlockItems,count_unlock;
	// Use this for initialization
	void Start () {
		UnlockItems = 0;
		count_unlock = 0;
		// Reads indices 0 to 59, so Level_no_array_fifth must have at least 60 entries.
		for (int i = 0; i < 60 ; i++) {
			if(levelstardata_fifth.Level_no_array_fifth[i] == 1){
				count_unlock ++;
			}
		}
		
		// Buying either the fruit or the salad raises saladFruitBowl_fifth from 0 to 1; any
		// nonzero value already saved is left unchanged.
		if (PlayerPrefsX.GetBool("isFruitBought_fifth") || PlayerPrefsX.GetBool("isSaladBought_fifth")){
			if(PlayerPrefs.GetInt("saladFruitBowl_fifth") == 0)
				PlayerPrefs.SetInt("saladFruitBowl_fifth", 1);
		}

	// candy1 is shown only when it is bought and at least 7 levels are counted; bought with 6
	// levels still hides it.
	if(!PlayerPrefsX.GetBool("isCandy1_Bought_fifth"))
		candy1.SetActive(false);
	 else if(count_unlock >= 7)
		candy1.SetActive(true);
	else
		candy1.SetActive(false);
	
	
	// The same rule as candy1, with a threshold of 23 counted levels.
	if(!PlayerPrefsX.GetBool("isCandy2_Bought_fifth"))
		candy2.SetActive(false);
	 else if(count_unlock >= 23)
		candy2.SetActive(true);
	else
		candy2.SetActive(false);
	


		// tea2Data needs a nonzero juice_count_fifth and at least 38 counted levels.
		if(PlayerPrefs.GetInt("juice_count_fifth") == 0) 
			tea2Data.SetActive(false);
		else if(count_unlock >= 38)
			tea2Data.SetActive(true);
		else
			tea2Data.SetActive(false);
			if (PlayerPrefsX.GetBool("isSaladBought_fifth")){
				vegetables.SetActive(true);
			}
			else
			{
				vegetables.SetActive(false);
			}
			if (PlayerPrefsX.GetBool("isFruitBought_fifth")){
				fruits.SetActive(true);
			}
			else
			{
				fruits.SetActive(false);
			}
			// If a topping is bought, the object is activated and its first child hidden. If not,
			// only the sprite renderer is turned off and the first child is shown. Each topping
			// needs at least one child.
			if (PlayerPrefsX.GetBool("isTopping1Bought_fifth")){
				mainTopping[0].SetActive(true);
				mainTopping[0].transform.GetChild(0).gameObject.SetActive(false);
			
			}
			else
			{
				mainTopping[0].GetComponent<SpriteRenderer>().enabled = false;
				mainTopping[0].transform.GetChild(0).gameObject.SetActive(true);
			}
			if (PlayerPrefsX.GetBool("isTopping2Bought_fifth")){
				mainTopping[1].SetActive(true);
				mainTopping[1].transform.GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				mainTopping[1].GetComponent<SpriteRenderer>().enabled = false;
				mainTopping[1].transform.GetChild(0).gameObject.SetActive(true);
			}
			if (PlayerPrefsX.GetBool("isTopping3Bought_fifth")){
				mainTopping[2].SetActive(true);
				mainTopping[2].transform.GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				mainTopping[2].GetComponent<SpriteRenderer>().enabled = false;
				mainTopping[2].transform.GetChild(0).gameObject.SetActive(true);
			}
			if (PlayerPrefsX.GetBool("isfood2Bought_fifth")){
				mainFood[0].SetActive(true);
			}
			else
			{
				mainFood[0].SetActive(false);
			}
			// A tea_count_fifth of 1 to 3 activates that many machines from index 0. Any other
			// value, including 0 when the key is absent, leaves teaMac as the scene set it.
			switch(PlayerPrefs.GetInt("tea_count_fifth")){
				case 1:
				teaMac[0].SetActive(true);
				teaMac[1].SetActive(false);
				teaMac[2].SetActive(false);
				break;
				case 2:
				teaMac[0].SetActive(true);
				teaMac[1].SetActive(true);
				teaMac[2].SetActive(false);
				break;
				case 3:
				teaMac[0].SetActive(true);
				teaMac[1].SetActive(true);
				teaMac[2].SetActive(true);
				break;
			}
			switch(PlayerPrefs.GetInt("potCount_fifth")){
				case 1:
				boilers[0].SetActive(true);
				boilers[1].SetActive(false);
				boilers[2].SetActive(false);
				break;
				case 2:
				boilers[0].SetActive(true);
				boilers[1].SetActive(true);
				boilers[2].SetActive(false);
				break;
				case 3:
				boilers[0].SetActive(true);
				boilers[1].SetActive(true);
				boilers[2].SetActive(true);
				break;
			}
			
			// plateCount_fifth n hides the first n of six lock objects and shows the rest. For
			// example, 4 hides plateLock[0] to [3] and shows [4] and [5]. Values outside 1 to 6
			// change nothing.
			switch(PlayerPrefs.GetInt("plateCount_fifth")){
				case 1:
				plateLock[0].SetActive(false);
				plateLock[1].SetActive(true);
				plateLock[2].SetActive(true);
				plateLock[3].SetActive(true);
				plateLock[4].SetActive(true);
				plateLock[5].SetActive(true);
				break;
				case 2:
				plateLock[0].SetActive(false);
				plateLock[1].SetActive(false);
				plateLock[2].SetActive(true);
				plateLock[3].SetActive(true);
				plateLock[4].SetActive(true);
				plateLock[5].SetActive(true);
				break;
				case 3:
				plateLock[0].SetActive(false);
				plateLock[1].SetActive(false);
				plateLock[2].SetActive(false);
				plateLock[3].SetActive(true);
				plateLock[4].SetActive(true);
				plateLock[5].SetActive(true);
				break;
				case 4:
				plateLock[0].SetActive(false);
				plateLock[1].SetActive(false);
				plateLock[2].SetActive(false);
				plateLock[3].SetActive(false);
				plateLock[4].SetActive(true);
				plateLock[5].SetActive(true);
				break;
				case 5:
				plateLock[0].SetActive(false);
				plateLock[1].SetActive(false);
				plateLock[2].SetActive(false);
				plateLock[3].SetActive(false);
				plateLock[4].SetActive(false);
				plateLock[5].SetActive(true);
				break;
				case 6:
				plateLock[0].SetActive(false);
				plateLock[1].SetActive(false);
				plateLock[2].SetActive(false);
				plateLock[3].SetActive(false);
				plateLock[4].SetActive(false);
				plateLock[5].SetActive(false);
				break;
			}

	// Started last so the animations play on objects whose visibility is already final.
	StartCoroutine ("FirstTime");
	
	}
	/// <summary>
	/// The checks run once, in code order, so the counter can move more than one step in a pass
	/// when a later check expects the new value. Starting at 1 with candy1, fruit and food2 all
	/// ready, the counter goes 1 to 2 to 3 to 4.
	/// </summary>
	IEnumerator FirstTime (){
		yield return new WaitForSeconds(3f);
		// Repeats the visibility rule from Start, so the animation plays only on a candy that is
		// shown.
		if(PlayerPrefsX.GetBool ("isCandy1_Bought_fifth") && count_unlock >= 7 && PlayerPrefs.GetInt ("ItemsUnlockFirstTime") == 1) {
			PlayerPrefs.SetInt("ItemsUnlockFirstTime",2);
			NewSoundController.Static.Play_NewItemAppear();
			// The animation sits on the child named candy1, not on the candy1 object itself.
			candy1.transform.FindChild ("candy1").GetComponent<Animation> ().Play ("button2");
		}
		
		if(PlayerPrefsX.GetBool ("isCandy2_Bought_fifth") && count_unlock>=23 && PlayerPrefs.GetInt ("ItemsUnlockFirstTime") == 5) {
			PlayerPrefs.SetInt("ItemsUnlockFirstTime",6);
			NewSoundController.Static.Play_NewItemAppear();
			candy2.transform.FindChild ("candy2").GetComponent<Animation> ().Play ("button2");
		}
	
		// When juice_count_fifth is 0 nothing happens here, matching Start, which keeps tea2Data
		// hidden in that case.
		if(PlayerPrefs.GetInt("juice_count_fifth") == 0) ;
		else if(count_unlock >= 38 && PlayerPrefs.GetInt ("ItemsUnlockFirstTime")==7)
		{	
			PlayerPrefs.SetInt("ItemsUnlockFirstTime",8);
			NewSoundController.Static.Play_NewItemAppear();
			tea2Data.GetComponent<Animation> ().Play ("button2");
		}
		if(PlayerPrefsX.GetBool ("isSaladBought_fifth") && PlayerPrefs.GetInt ("ItemsUnlockFirstTime")==6){
			PlayerPrefs.SetInt ("ItemsUnlockFirstTime",7);
			NewSoundController.Static.Play_NewItemAppear();
			vegetables.GetComponent<Animation> ().Play ("button3");
		}
		if(PlayerPrefsX.GetBool ("isFruitBought_fifth") && PlayerPrefs.GetInt ("ItemsUnlockFirstTime")==2){
			PlayerPrefs.SetInt ("ItemsUnlockFirstTime",3);
			NewSoundController.Static.Play_NewItemAppear();
			fruits.GetComponent<Animation> ().Play ("button3");
		}
		// This is the first step, since the counter reads 0 while the key is unset.
		if(PlayerPrefsX.GetBool ("isTopping1Bought_fifth") && PlayerPrefs.GetInt ("ItemsUnlockFirstTime")==0){
			PlayerPrefs.SetInt ("ItemsUnlockFirstTime",1);
			NewSoundController.Static.Play_NewItemAppear();
			mainTopping[0].GetComponent<Animation> ().Play ("button2");
		}
		if(PlayerPrefsX.GetBool ("isTopping2Bought_fifth") && PlayerPrefs.GetInt ("ItemsUnlockFirstTime")==4){
			PlayerPrefs.SetInt ("ItemsUnlockFirstTime",5);
			NewSoundController.Static.Play_NewItemAppear();
			mainTopping[1].GetComponent<Animation> ().Play ("button2");
		}
		if(PlayerPrefsX.GetBool ("isTopping3Bought_fifth") && PlayerPrefs.GetInt ("ItemsUnlockFirstTime")==8){
			PlayerPrefs.SetInt ("ItemsUnlockFirstTime",9);
			NewSoundController.Static.Play_NewItemAppear();
			mainTopping[2].GetComponent<Animation> ().Play ("button2");
		}
		if(PlayerPrefsX.GetBool ("isfood2Bought_fifth") && PlayerPrefs.GetInt ("ItemsUnlockFirstTime")==3){
			PlayerPrefs.SetInt ("ItemsUnlockFirstTime",4);
			NewSoundController.Static.Play_NewItemAppear();
			mainFood[0].GetComponent<Animation> ().Play ("button7");
		}
		
	}
	
}// class
