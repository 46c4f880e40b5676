/*
 * Each test builds level 1's kitchen with Game.Kitchen and its own saved values, then drives it
 * through the host loop with taps, waits and frames. It checks the scene's objects, tags, saved
 * prefs and the sounds recorded since the last Game.Sounds call. Plates, bowls and customers are
 * read through static fields such as generate_Plates_fifth.Plate_1. Game.Map resets that state
 * before each test, and Game.cs turns off parallel test runs.
 */
using UnityEngine;
using Xunit;

// One test for each of the kitchen's jobs.
public class KitchenTests {
	[Fact]
	public void SetUpShowsWhatIsBoughtAndRevealsItThreeSecondsIn () {
		// Game.Open (7) comes after the Open (1) that Kitchen puts first, so it wins and levels 1
		// to 7 are open.
		Game.Kitchen (Game.Open (7), "isCandy1_Bought_fifth 1", "isCandy1_count_fifth 3", "isTopping1Bought_fifth 1", "ItemsUnlockFirstTime 1", "potCookingTime_fifth 9");
		Assert.NotNull (GameObject.Find ("candy1_Bowl"));
		Assert.Null (GameObject.Find ("candy2_Bowl"));
		Assert.Null (GameObject.Find ("raw_veg"));
		// The bought topping is expected to have no lock, while topping2, never bought, keeps its
		// own.
		Assert.Null (GameObject.Find ("topping1/lock"));
		Assert.NotNull (GameObject.Find ("topping2/lock"));
		// The counter is still 1 at 2.9 s and 2 by 3.1 s, so the reveal falls about three seconds
		// after setup. Its NewItemAppear is the only sound, because Kitchen clears the sounds of
		// setup.
		Host.Wait (2.9f);
		Assert.Equal (1, PlayerPrefs.GetInt ("ItemsUnlockFirstTime"));
		Host.Wait (0.2f);
		Assert.Equal (2, PlayerPrefs.GetInt ("ItemsUnlockFirstTime"));
		Assert.Equal (new [] { "NewItemAppear" }, Game.Sounds ());
	}

	[Fact]
	public void ThePlateStackPlacesPlatesInOrderUpToTheCount () {
		Game.Kitchen ("plateCount_fifth 2");
		GameObject slot = GameObject.Find ("Plates_Parent/plate1");
		// Halving the slot's scale lets the test see whether the placed plate takes the slot's
		// position, and then whether its scale is left alone for the next 0.3 s.
		slot.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
		Game.Tap ("plateStack");
		Vector3 placed = generate_Plates_fifth.Plate_1.transform.localScale;
		Assert.Equal (slot.transform.position, generate_Plates_fifth.Plate_1.transform.position);
		Host.Wait (0.3f);
		Assert.Equal (placed, generate_Plates_fifth.Plate_1.transform.localScale);
		Game.Tap ("plateStack");
		Assert.NotNull (generate_Plates_fifth.Plate_2);
		Assert.Equal (new [] { "platePlacing", "platePlacing" }, Game.Sounds ());
		Game.Tap ("plateStack");
		// With a count of 2 the third tap places nothing and plays only invalidItemTouch.
		Assert.True (generate_Plates_fifth.Plate_3 == null);
		Assert.Equal (new [] { "invalidItemTouch" }, Game.Sounds ());
	}

	[Fact]
	public void FoodCooksThenATapPutsItOnTheFirstEmptyPlate () {
		Game.Kitchen ();
		GameObject food = GameObject.Find ("food1");
		Game.Tap ("plateStack");
		// Kitchen sets potCookingTime_fifth to 1, and the test expects pot 1's food to be ready
		// within 2.2 s.
		Host.Wait (2.2f);
		Assert.True (food.GetComponent<mainfood_making_fifth> ().isReady);
		Game.Tap ("food1");
		Host.Wait (0.1f);
		// Child 0 of a plate is its food slot. A filled slot takes the food's name and the tag
		// filled.
		Transform slot = generate_Plates_fifth.Plate_1.transform.GetChild (0);
		Assert.Equal ("food1", slot.name);
		Assert.Equal ("filled", slot.tag);
		Assert.True (slot.gameObject.activeSelf);
		// The operator == is used instead of Assert.Null because a destroyed Object still holds a
		// reference but compares equal to null.
		Assert.True (food == null);
	}

	[Fact]
	public void AToppingGoesOnThePlateWithFoodAndNoTopping () {
		Game.Kitchen ("isTopping1Bought_fifth 1");
		GameObject plate = Game.PlateWithFood ();
		Game.Tap ("topping1/topping1");
		// Child 1 is the topping slot, filled only because the plate already holds food.
		Transform slot = plate.transform.GetChild (1);
		Assert.Equal ("topping1", slot.name);
		Assert.Equal ("filled", slot.tag);
		Assert.True (slot.gameObject.activeSelf);
		Assert.Equal (new [] { "AddSouce" }, Game.Sounds ());
	}

	[Fact]
	public void APlateServesTheFirstMatchingOrder () {
		Game.Kitchen ();
		GameObject plate = Game.PlateWithFood ();
		customers_fifth customer = customer_generator_fifth.customer1.GetComponent<customers_fifth> ();
		// The expected 69 to 70 after serving is 50 plus 20, with room for at most one unit less.
		customer.currentTym = 50;
		Game.Tap ("plate1");
		Host.Wait (0.5f);
		Assert.Equal ("ordered", Game.Order (1, "food1").tag);
		Assert.False (Game.Order (1, "food1").activeSelf);
		Assert.InRange (customer.currentTym, 69, 70);
		Assert.True (plate == null);
	}

	[Fact]
	public void ADrinkBrewsThenGoesToItsOrderAndIsUsedUpOnContact () {
		// Both Open (38) and juice_count_fifth are needed for the juice station. Its drink is
		// named tea, so teaMakingTime_fifth 2 sets the brew time, and 2.1 s covers it.
		Game.Kitchen (Game.Open (38), "juice_count_fifth 1", "teaMakingTime_fifth 2");
		Game.Tap ("juice_place");
		GameObject drink = GameObject.Find ("juice_place/tea");
		Assert.Equal (new [] { "DrinkStart" }, Game.Sounds ());
		Host.Wait (2.1f);
		Assert.Equal ("juice_full", drink.GetComponent<SpriteRenderer> ().sprite.name);
		Game.Tap ("juice_place/tea");
		Host.Wait (0.3f);
		Assert.Equal ("ordered", Game.Order (2, "tea").tag);
		Assert.True (drink == null);
	}

	[Fact]
	public void ABoughtRawItemStartsAFreeBowlThatServesWhenReady () {
		Game.Kitchen ("isSaladBought_fifth 1", "isFruitBought_fifth 1", "fruit_making_fifth 1");
		GameObject bowl = generate_bowl_fifth.bowl1;
		Assert.Equal (GameObject.Find ("SaladData/Places/place1").transform.position, bowl.transform.position);
		Assert.True (generate_bowl_fifth.bowl2 == null);
		// Tapping the bought raw item turns the free bowl into a salad bowl.
		Game.Tap ("raw_veg");
		Assert.Equal ("salad", bowl.name);
		Assert.Equal (new [] { "BoilMixStart" }, Game.Sounds ());
		Host.Wait (1.1f);
		// The bowl is tapped by position, not by name, because customer 3's order under it is also
		// named salad.
		Host.Tap (bowl.transform.position);
		Host.Wait (0.5f);
		Assert.Equal ("ordered", Game.Order (3, "salad").tag);
		Assert.True (bowl == null);
	}

	[Fact]
	public void ACandyServesItsOrderAndTakesOneFromStock () {
		Game.Kitchen (Game.Open (7), "isCandy1_Bought_fifth 1", "isCandy1_count_fifth 2");
		Game.Tap ("candy1_Bowl/candy1");
		Host.Wait (0.3f);
		Assert.Equal ("ordered", Game.Order (3, "candy1").tag);
		// A stock of 2 drops to 1 after one serve. The bowl's candy stays in place for the next
		// one.
		Assert.Equal (1, PlayerPrefs.GetInt ("isCandy1_count_fifth"));
		Assert.NotNull (GameObject.Find ("candy1_Bowl/candy1"));
	}

	[Fact]
	public void ABinnedPlateChargesOnceAndCashFillsTheBar () {
		Game.Kitchen ();
		GameObject plate = Game.PlateWithFood ();
		Game.DoubleTap ("plate1");
		Host.Wait (1);
		// One binning through the double tap is expected to leave 8 saved charges. The order stays
		// tagged order because nothing was served.
		Assert.Equal (8, PlayerPrefs.GetInt ("dustbin_charges"));
		Assert.True (plate == null);
		Assert.Equal ("order", Game.Order (1, "food1").tag);

		Game.Tap ("cash");
		Host.Frame ();
		// A fill of 0.7 is band 1's second threshold and lies below its third (0.5, 0.7 and 0.9 in
		// RuleTests). So str2 is lit and str3 is not.
		Assert.Equal (0.7f, GameObject.Find ("BarFill").GetComponent<UI2DSprite> ().fillAmount);
		Assert.NotNull (GameObject.Find ("BarFill/star1/str2/str2"));
		Assert.Null (GameObject.Find ("BarFill/star1/str3/str3"));
	}
}
