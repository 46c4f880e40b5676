/*
 * Keeps a candy bowl in step with saved stock and opens a purchase popup when an empty bowl is
 * tapped. Each frame the bowl picks, by its own object name, which saved bought flag and count
 * apply. With the flag set and a positive count it shows the filled sprite, clears its tag and
 * ensures one candy child exists; otherwise it shows the empty sprite and is tagged "empty", the
 * tag OnMouseDown checks before opening the popup.
 */
using UnityEngine;

public class puddingGenerator_fifth : MonoBehaviour {
	GameObject candy1,candy2;
	public GameObject candy1_P,candy2_P;
	public Sprite emptyImg,fillImg;
   	public GameObject PuddingBuy_inGame;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.name == "candy1_Bowl")
		{
			if(PlayerPrefsX.GetBool("isCandy1_Bought_fifth") && PlayerPrefs.GetInt("isCandy1_count_fifth")>0)
			{
				gameObject.transform.GetComponent<SpriteRenderer>().sprite = fillImg;	
                tag = "Untagged";
                generatecandy1();			
			}else
			{
				gameObject.transform.GetComponent<SpriteRenderer>().sprite = emptyImg;
				tag = "empty";
			}
		}
        if (gameObject.name == "candy2_Bowl")
        {
            if (PlayerPrefsX.GetBool("isCandy2_Bought_fifth") && PlayerPrefs.GetInt("isCandy2_count_fifth") > 0)
            {
                generatecandy2();
                gameObject.transform.GetComponent<SpriteRenderer>().sprite = fillImg;
                tag = "Untagged";
            }
            else
            {
                gameObject.transform.GetComponent<SpriteRenderer>().sprite = emptyImg;
                tag = "empty";
            }
        }
        
    }
    /// <summary>
    /// Creates the candy only when none exists; because Unity treats a destroyed object as null, a
    /// candy taken away is recreated next frame while stock remains.
    /// </summary>
    void generatecandy1()
    {
        if (candy1 == null)
		{
			candy1 = Instantiate(candy1_P) as GameObject;
			candy1.transform.position = gameObject.transform.position;		
			candy1.name = "candy1";
            candy1.transform.parent = gameObject.transform;
        }
    }
    void generatecandy2()
    {
        if (candy2 == null)
        {
            candy2 = Instantiate(candy2_P) as GameObject;
            candy2.transform.position = gameObject.transform.position;
            candy2.name = "candy2";
            candy2.transform.parent = gameObject.transform;
        }
    }
    void OnMouseDown()
	{
        if(tag == "empty")
		{
            NewSoundController.Static.Play_popUpin();
            PuddingBuy_inGame.SetActive(true);
			// Setting timeScale to zero freezes scaled-time motion behind the popup; the badge
			// labels then show the saved counts of both candies.
			Time.timeScale = 0f;
			PuddingBuy_inGame.transform.FindChild("prompt2/Page_2/buy candy1/Badge/BadgeLabel").gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("isCandy1_count_fifth").ToString();
			PuddingBuy_inGame.transform.FindChild("prompt2/Page_2/buy candy2/Badge/BadgeLabel").gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("isCandy2_count_fifth").ToString();
		}
	}
}
