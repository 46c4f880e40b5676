using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On "customers_generate": makes one customer from each prefab at its place, named customer_1 to
/// customer_3, and lists them for the serving scripts.
/// </summary>
public class customer_generator_fifth : MonoBehaviour {
	public static List<GameObject> CustomerList;
	public static GameObject customer1, customer2, customer3;
	public GameObject[] customer_P;
	public GameObject[] places;

	void Start () {
		CustomerList = new List<GameObject> ();
		for (int i = 0; i < customer_P.Length; i++) {
			GameObject customer = Instantiate (customer_P [i]) as GameObject;
			customer.transform.position = places [i].transform.position;
			customer.name = "customer_" + (i + 1);
			customer.transform.parent = transform;
			CustomerList.Add (customer);
		}
		customer1 = CustomerList [0];
		customer2 = CustomerList [1];
		customer3 = CustomerList [2];
	}
}
