// The host's part of the two scenes: the objects that the scripts look up, with blank art.
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the two scenes as Host builders, which only create objects and set fields; Host.Load runs
/// a builder and then wakes the active objects it made.
/// </summary>
public static class Scenes {
	public const string LevelMap = "levelMap_fifth", Kitchen = "fifth_gamePlay";

	public static void Register () {
		Host.Register (LevelMap, BuildLevelMap);
		Host.Register (Kitchen, BuildKitchen);
	}

	static void BuildLevelMap () {
		// The level map script sits on "levelMap", the object that Program.Press sends every
		// button message to.
		GameObject map = Obj ("levelMap");
		map.AddComponent<level_fifth> ();
		// Sixty buttons named "1" to "60" match the 60 entries of the open-level array that
		// levelstardata_fifth keeps, and Press finds each one by that name.
		for (int i = 1; i <= 60; i++)
			Obj (i.ToString (), map);
		Obj ("back_home", map);
		Obj ("store", map);
		Obj ("UI Root").AddComponent<levelstardata_fifth> ();
		GameObject panel = Obj ("level_buy_panel");
		panel.AddComponent<showLevelPrompt_fifth> ();
		// Each listed level gets one inactive buy prompt named by its number, so
		// showLevelPrompt_fifth finds the one for prompt_no; for example, prompt_no 7 shows child
		// "7".
		foreach (int level in new [] { 4, 7, 10, 15, 19, 23, 30, 38, 43 })
			Obj (level.ToString (), panel).SetActive (false);
		Obj ("Engine").AddComponent<DataManager> ();
		SoundAndLoading ();
	}

	static void BuildKitchen () {
		SoundAndLoading ();
		// The kitchen's DataManager holds a money goal of 500, which its Awake copies into the
		// static levelMaximumMoney.
		Obj ("Engine").AddComponent<DataManager> ().levelMoney = 500;

		GameObject boilingPot = Obj ("boilingPot");
		GameObject[] pots = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Three pots sit under boilingPot at x = -6, -4 and -2. Each has a light 0.6 below
			// holding GreenLight and RedLight, a place, makingplace and makingplacepasta 0.3
			// above, and boiling_anim.
			GameObject pot = pots [i] = Obj ("pot" + (i + 1), boilingPot, -6 + 2 * i, 0);
			pot.AddComponent<Animation> ();
			GameObject light = Obj ("light", pot, 0, -0.6f);
			Obj ("GreenLight", light);
			Obj ("RedLight", light);
			Obj ("place", pot);
			Obj ("makingplace", pot, 0, 0.3f);
			Obj ("makingplacepasta", pot, 0, 0.3f);
			Obj ("boiling_anim", pot);
		}
		// The first two pots both cook food1 and are told apart by FoodIndex 1 and 2. The third
		// cooks food2 with index 3 and is the only food handed to hideItems_fifth below.
		Food ("food1", pots [0], 1);
		Food ("food1", pots [1], 2);
		GameObject food2 = Food ("food2", pots [2], 3);

		GameObject platesParent = Obj ("Plates_Parent");
		GameObject[] plateLocks = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// Six plate spots are spaced 1.2 apart from x = -6 to 0 at y = -2, each tagged
			// "empty".
			Obj ("plate" + (i + 1), platesParent, -6 + 1.2f * i, -2).tag = "empty";
			// Each lock sits at z = -1 over its spot. Only the first lock starts inactive, which
			// leaves spot 1 open and spots 2 to 6 locked.
			plateLocks [i] = Obj ("plateLock" + (i + 1), platesParent, -6 + 1.2f * i, -2, -1);
			Art (plateLocks [i], "lock", 5);
			plateLocks [i].SetActive (i > 0);
		}
		// The plate is built in the scene and then turned into a prefab at plateStack, which takes
		// its whole tree out of the scene; generate_Plates_fifth makes the plates from it.
		GameObject plate = Obj ("plate");
		Art (plate, "plate", 4);
		plate.AddComponent<Animation> ();
		plate.AddComponent<BoxCollider> ();
		plateFunctionality_fifth plateScript = plate.AddComponent<plateFunctionality_fifth> ();
		plateScript.openDustbin = Sprite ("dustbin_open");
		plateScript.closeDustbin = Sprite ("dustbin_closed");
		// Each plate's food and topping slots start tagged "empty", inactive and without a sprite.
		foreach (string slot in new [] { "food", "topping" }) {
			GameObject child = Obj (slot, plate);
			child.tag = "empty";
			Art (child, null, 5);
			child.SetActive (false);
		}
		GameObject plateStack = Obj ("plateStack", null, -7.5f, -2);
		plateStack.AddComponent<generate_Plates_fifth> ().Plate_P = Host.Prefab (plate);
		plateStack.AddComponent<Animation> ();
		plateStack.AddComponent<BoxCollider> ();

		// Far enough from the bowls that a binned bowl first touches the bin where its flight ends.
		GameObject dustBin = Obj ("dustBin", null, 8, -5);
		// The bin is tagged "dustBin" and has a collider, so a carried item with a collider that
		// overlaps it gets OnCollisionStay from Host with the bin as the other object.
		dustBin.tag = "dustBin";
		Art (dustBin, "dustbin_closed", 1);
		dustBin.AddComponent<BoxCollider> ();
		GameObject charges = Obj ("dustbinCharges", dustBin);
		charges.AddComponent<dusbin_charges_fifth> ();
		Obj ("charge", charges).AddComponent<GUIText> ().text = "0";
		GameObject barFill = Obj ("BarFill", null, 0, 6);
		barFill.AddComponent<UI2DSprite> ();
		// BarFill holds three star bands, each with str1 to str3. Each of those holds an inactive
		// child of the same name, reached by a path such as star2/str1/str1.
		for (int star = 1; star <= 3; star++) {
			GameObject band = Obj ("star" + star, barFill);
			for (int i = 1; i <= 3; i++)
				Obj ("str" + i, Obj ("str" + i, band)).SetActive (false);
		}
		Obj ("current_cash");
		GameObject cash = Obj ("cash", null, 6.5f, 0.5f);
		Art (cash, "cash", 1);
		// The cash object is worth 350, so a tap on its collider adds 350 to
		// onCashClick_fifth.currentCashAmount and destroys it.
		cash.AddComponent<onCashClick_fifth> ().amount = 350;
		cash.AddComponent<BoxCollider> ();

		GameObject customers = Obj ("customers_generate");
		customer_generator_fifth generator = customers.AddComponent<customer_generator_fifth> ();
		// The three customer prefabs have one, two and two orders. An order name such as
		// "food1+topping1" is also the name of its sprite.
		generator.customer_P = new [] { Customer (1, "food1"), Customer (2, "food1+topping1", "tea"), Customer (3, "candy1", "salad") };
		// customer_generator_fifth puts prefab i at place i, so places needs at least as many
		// entries as customer_P. The places are at x = -4, 0 and 4, y = 4.
		generator.places = new [] { Obj ("customer_place1", customers, -4, 4), Obj ("customer_place2", customers, 0, 4), Obj ("customer_place3", customers, 4, 4) };

		GameObject tea = Drink ("tea"), juice = Drink ("juice");
		GameObject[] teaMachines = new GameObject[3];
		// The tea stations are at x = -6, -4.5 and -3, and the juice station is at -1.5, all at y
		// = -4. All four share the one tea prefab and the one juice prefab.
		for (int i = 0; i < 3; i++)
			teaMachines [i] = Station ("tea_place" + (i + 1), -6 + 1.5f * i, tea, juice);
		GameObject juicePlace = Station ("juice_place", -1.5f, tea, juice);
		Obj ("teaGenerator");

		GameObject[] toppings = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			string name = "topping" + (i + 1);
			// The topping bottles are at x = 2, 3.5 and 5, y = -1. Each group holds a lock and a
			// topping of the same name that carries the script.
			GameObject group = toppings [i] = Obj (name, null, 2 + 1.5f * i, -1);
			Art (group, name + "_bottle", 2);
			group.AddComponent<Animation> ();
			// The lock sits at z = -1 with its own collider on the topping's spot. While it is
			// active, Host.Tap picks the lowest z, so a tap there reaches the lock and not the
			// topping.
			GameObject toppingLock = Obj ("lock", group, 0, 0, -1);
			Art (toppingLock, "lock", 4);
			toppingLock.AddComponent<BoxCollider> ();
			GameObject topping = Obj (name, group);
			topping.AddComponent<topping_function_fifth> ();
			Art (topping, name, 3);
			topping.AddComponent<BoxCollider> ();
		}

		// The bowl places are spaced 1.5 apart at x = -7, -5.5 and -4, y = 2, under
		// SaladData/Places.
		GameObject places = Obj ("Places", Obj ("SaladData"));
		for (int i = 0; i < 3; i++)
			Art (Obj ("place" + (i + 1), places, -7 + 1.5f * i, 2), "bowl_place", 3);
		GameObject bowl = Obj ("bowl");
		fruitSaladFunctionality_fifth bowlScript = bowl.AddComponent<fruitSaladFunctionality_fifth> ();
		bowlScript.openDustbin = Sprite ("dustbin_open");
		bowlScript.closeDustbin = Sprite ("dustbin_closed");
		bowlScript.finalImgFruit = Sprite ("fruit_bowl");
		bowlScript.finalImgSalad = Sprite ("salad_bowl");
		Art (bowl, "bowl", 3);
		bowl.AddComponent<Animation> ();
		bowl.AddComponent<AudioSource> ();
		bowl.AddComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 1);
		GameObject bowlAnim = Obj ("anim", bowl);
		Art (bowlAnim, null, 4);
		bowlAnim.AddComponent<Animator> ();
		bowlAnim.SetActive (false);
		// As with the plate, the bowl becomes a prefab only after its children and fields are set,
		// because Prefab marks the tree as it stands at that moment.
		Obj ("bowls").AddComponent<generate_bowl_fifth> ().bowl_p = Host.Prefab (bowl);
		// The raw vegetables are at x = 5 and the raw fruit at 6.5, both at y = 2.
		GameObject vegetables = Raw ("raw_veg", 5), fruits = Raw ("raw_fruit", 6.5f);

		GameObject candy1 = Candy ("candy1"), candy2 = Candy ("candy2");
		GameObject buy = Obj ("PuddingBuy_inGame");
		// The in-game candy store path PuddingBuy_inGame/prompt2/Page_2 holds "buy candy1" and
		// "buy candy2", each with Badge/BadgeLabel carrying a UILabel.
		GameObject page = Obj ("Page_2", Obj ("prompt2", buy));
		foreach (string candy in new [] { "candy1", "candy2" })
			Obj ("BadgeLabel", Obj ("Badge", Obj ("buy " + candy, page))).AddComponent<UILabel> ();
		// The store is filled first and then deactivated, so Host.Load does not wake its tree.
		buy.SetActive (false);
		// The candy bowls are at x = 1.5 and 3, y = 1.5, and both share the two candy prefabs and
		// the store.
		GameObject candy1Bowl = CandyBowl ("candy1_Bowl", 1.5f, candy1, candy2, buy), candy2Bowl = CandyBowl ("candy2_Bowl", 3, candy1, candy2, buy);

		// hideItems_fifth gets direct references to the juice station, pots, toppings, food2, raw
		// items, plate locks, tea stations and candy bowls.
		hideItems_fifth hide = Obj ("hideItems").AddComponent<hideItems_fifth> ();
		hide.tea2Data = juicePlace;
		hide.boilers = pots;
		hide.mainTopping = toppings;
		hide.mainFood = new [] { food2 };
		hide.vegetables = vegetables;
		hide.fruits = fruits;
		hide.plateLock = plateLocks;
		hide.teaMac = teaMachines;
		hide.candy1 = candy1Bowl;
		hide.candy2 = candy2Bowl;
	}

	/// <summary>
	/// Every sprite name comes from the food's name, so "food1" gives food1_burnt, food1_ready,
	/// food1_on_plate and food1_cooking.
	/// </summary>
	static GameObject Food (string name, GameObject pot, int index) {
		GameObject food = Obj (name, pot);
		mainfood_making_fifth making = food.AddComponent<mainfood_making_fifth> ();
		making.FoodIndex = index;
		making.burnImg = Sprite (name + "_burnt");
		making.readyImg = Sprite (name + "_ready");
		making.openDustbin = Sprite ("dustbin_open");
		making.closeDustbin = Sprite ("dustbin_closed");
		making.plate_img = Sprite (name + "_on_plate");
		Art (food, name + "_cooking", 2);
		food.AddComponent<Animator> ();
		food.AddComponent<Animation> ();
		food.AddComponent<BoxCollider> ();
		Obj ("makingSmoke", food).SetActive (false);
		Obj ("burnSmoke", food).SetActive (false);
		return food;
	}

	// A customer prefab: children 0 and 1, then "order" whose children 4 on are the orders.
	static GameObject Customer (int number, params string[] orders) {
		GameObject customer = Obj ("customer");
		customer.tag = "customer";
		Art (customer, "customer" + number, 1);
		customer.AddComponent<BoxCollider> ().size = new Vector3 (3, 2, 1);
		// Patience starts at 60 seconds, and customers_fifth's Update lowers it by each frame's
		// deltaTime.
		customer.AddComponent<customers_fifth> ().currentTym = 60;
		Obj ("body", customer);
		Obj ("patience", customer);
		GameObject order = Obj ("order", customer, 0, 0.5f);
		foreach (string part in new [] { "bubble", "tick1", "tick2", "tick3" })
			Obj (part, order);
		for (int i = 0; i < orders.Length; i++) {
			// Orders are spaced 1.2 apart starting at -0.6 beside the order object, so two orders
			// sit at -0.6 and 0.6, each tagged "order".
			GameObject wish = Obj (orders [i], order, -0.6f + 1.2f * i, 0);
			wish.tag = "order";
			Art (wish, orders [i], 2);
		}
		// The whole customer tree becomes a prefab that customer_generator_fifth copies.
		return Host.Prefab (customer);
	}

	static GameObject Drink (string name) {
		GameObject drink = Obj (name);
		// The sprites come from the drink's name, so "tea" uses tea_empty, tea_full and
		// tea_filling.
		Art (drink, name + "_empty", 2);
		drink.AddComponent<Animation> ();
		drink.AddComponent<AudioSource> ();
		drink.AddComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 1);
		drinksFunctionality_fifth script = drink.AddComponent<drinksFunctionality_fifth> ();
		script.openDustbin = Sprite ("dustbin_open");
		script.closeDustbin = Sprite ("dustbin_closed");
		script.teaFill = Sprite (name + "_full");
		GameObject filling = Obj ("filling_anim", drink);
		Art (filling, name + "_filling", 3);
		filling.AddComponent<Animator> ();
		Obj ("upper", drink);
		return Host.Prefab (drink);
	}

	static GameObject Station (string name, float x, GameObject tea, GameObject juice) {
		GameObject station = Obj (name, null, x, -4);
		// Stations are tagged "empty" and their cup spot sits 0.35 above. The animation and bubble
		// children start inactive.
		station.tag = "empty";
		coffee_tea_generate_fifth generate = station.AddComponent<coffee_tea_generate_fifth> ();
		generate.tea1_p = tea;
		generate.juice_p = juice;
		station.AddComponent<Animation> ();
		station.AddComponent<BoxCollider> ();
		Obj ("tea_anim", station).SetActive (false);
		Obj ("bubble", station).SetActive (false);
		Art (Obj ("place", station, 0, 0.35f), "cup_place", 2);
		return station;
	}

	static GameObject Raw (string name, float x) {
		GameObject raw = Obj (name, null, x, 2);
		raw.AddComponent<saladMaking_fifth> ();
		Art (raw, name, 2);
		raw.AddComponent<Animation> ();
		raw.AddComponent<BoxCollider> ();
		return raw;
	}

	static GameObject Candy (string name) {
		GameObject candy = Obj (name);
		candy.AddComponent<pudding_fifth> ().closeDustbin = Sprite ("dustbin_closed");
		Art (candy, name, 4);
		candy.AddComponent<Animation> ();
		candy.AddComponent<BoxCollider> ();
		return Host.Prefab (candy);
	}

	static GameObject CandyBowl (string name, float x, GameObject candy1, GameObject candy2, GameObject buy) {
		GameObject bowl = Obj (name, null, x, 1.5f);
		puddingGenerator_fifth generator = bowl.AddComponent<puddingGenerator_fifth> ();
		generator.candy1_P = candy1;
		generator.candy2_P = candy2;
		generator.emptyImg = Sprite ("candy_bowl_empty");
		generator.fillImg = Sprite ("candy_bowl_full");
		generator.PuddingBuy_inGame = buy;
		Art (bowl, "candy_bowl_empty", 3);
		bowl.AddComponent<BoxCollider> ();
		return bowl;
	}

	static void SoundAndLoading () {
		GameObject sound = Obj ("SoundController");
		sound.AddComponent<AudioSource> ();
		NewSoundController controller = sound.AddComponent<NewSoundController> ();
		// Every public AudioClip field gets a clip named after the field. Play_btnclick therefore
		// plays a clip named "btnclick", which Program prints as "sound btnclick".
		foreach (FieldInfo clip in typeof (NewSoundController).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			clip.SetValue (controller, new AudioClip { name = clip.Name });
		GameObject loading = Obj ("Loading");
		GameObject loadingPage = Obj ("LoadingPage", loading);
		loadingPage.SetActive (false);
		// The loading page starts inactive until LoadingScript.LoadingPageActive shows it.
		loading.AddComponent<LoadingScript> ().loadingPage = loadingPage;
	}

	// A new object at an offset from its parent.
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject (name);
		// The parent is set first, and the position is then given in world terms as the parent's
		// position plus the offset. For example, an offset of (0, -0.6) under a pot at (-6, 0)
		// gives (-6, -0.6).
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3 (x, y, z);
		return g;
	}

	static void Art (GameObject g, string sprite, int sortingOrder) {
		SpriteRenderer renderer = g.AddComponent<SpriteRenderer> ();
		// A null name leaves the renderer without a sprite, so Program.Show prints no sprite for
		// it.
		renderer.sprite = sprite == null ? null : Sprite (sprite);
		renderer.sortingOrder = sortingOrder;
	}

	/// <summary>
	/// A sprite here carries only a name, which Program.Show prints.
	/// </summary>
	static Sprite Sprite (string name) { return new Sprite { name = name }; }
}
