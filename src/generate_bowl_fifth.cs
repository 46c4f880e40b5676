/*
 * Keeps up to three bowls at the places under SaladData/Places, as many as the saved
 * saladFruitBowl_fifth allows. Every frame, each allowed place whose static bowl reference is null
 * gets a new bowl_p copy with that place's position, scale and sorting order, parented to this
 * object. A destroyed bowl is therefore replaced on the next frame. With a saved value of 2,
 * places 1 and 2 stay filled and place 3 stays empty.
 */
using UnityEngine;

public class generate_bowl_fifth : MonoBehaviour {
	public static GameObject bowl1, bowl2, bowl3;
	public GameObject bowl_p;
	GameObject place1, place2, place3;

	void Start () {
		place1 = GameObject.Find ("SaladData/Places/place1");
		place2 = GameObject.Find ("SaladData/Places/place2");
		place3 = GameObject.Find ("SaladData/Places/place3");
	}
	void Update () {
		if (bowl1 == null && PlayerPrefs.GetInt("saladFruitBowl_fifth") >= 1) {
			bowl1 = Instantiate(bowl_p) as GameObject;
			bowl1.transform.position = place1.transform.position;
			bowl1.transform.localScale = place1.transform.localScale;
			bowl1.transform.parent = transform;
			bowl1.GetComponent<SpriteRenderer>().sortingOrder = place1.GetComponent<SpriteRenderer>().sortingOrder;
		} if (bowl2 == null && PlayerPrefs.GetInt("saladFruitBowl_fifth") >= 2) {
			bowl2 = Instantiate(bowl_p) as GameObject;
			bowl2.transform.position = place2.transform.position;
			bowl2.transform.localScale = place2.transform.localScale;
			bowl2.transform.parent = transform;
			bowl2.GetComponent<SpriteRenderer>().sortingOrder = place2.GetComponent<SpriteRenderer>().sortingOrder;
		} if (bowl3 == null && PlayerPrefs.GetInt("saladFruitBowl_fifth") >= 3) {
			bowl3 = Instantiate(bowl_p) as GameObject;
			bowl3.transform.position = place3.transform.position;
			bowl3.transform.localScale = place3.transform.localScale;
			bowl3.transform.parent = transform;
			bowl3.GetComponent<SpriteRenderer>().sortingOrder = place3.GetComponent<SpriteRenderer>().sortingOrder;
		}
	}
}
