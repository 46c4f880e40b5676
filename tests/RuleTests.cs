/*
 * Covers the counts, purchases and level gates that decide what the kitchen shows, and the order
 * plates, drinks and bowls follow. Other tests check timing, the tutorial's gated steps and the
 * failure paths: refused taps, burnt food, binned items and lost orders. Each case starts again
 * from Game.Kitchen, which wipes the saved values. Several tests change scene objects, tags or
 * CustomerList directly to reach a branch.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the kitchen's jobs rest on.
public class RuleTests {
	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (6)]
	public void PotsTeaMachinesAndPlateLocksFollowTheirCounts (int count) {
		// One count drives pots, tea places and plates. Counts of 1 to 3 keep only that many pots
		// and tea places; 0 and 6 keep all three. For example, count 2 keeps pot1 and pot2 and
		// removes pot3.
		Game.Kitchen ("potCount_fifth " + count, "tea_count_fifth " + count, "plateCount_fifth " + count);
		bool inScene = count < 1 || count > 3;
		for (int i = 0; i < 3; i++) {
			Assert.Equal (inScene || i < count, GameObject.Find ("boilingPot/pot" + (i + 1)) != null);
			Assert.Equal (inScene || i < count, GameObject.Find ("tea_place" + (i + 1)) != null);
		}
		for (int i = 0; i < 6; i++)
			Assert.Equal (count < 1 ? i > 0 : i >= count, GameObject.Find ("Plates_Parent/plateLock" + (i + 1)) != null);
	}

	[Fact]
	public void CandyAndTheJuiceStationNeedTheirPurchasesAndOpenLevels () {
		// Open (22) is too low for candy2 and the juice station even with their purchases. At Open
		// (38) candy2 appears, and the station needs juice_count_fifth too.
		Game.Kitchen (Game.Open (22), "isCandy1_Bought_fifth 1", "isCandy2_Bought_fifth 1", "juice_count_fifth 1");
		Assert.NotNull (GameObject.Find ("candy1_Bowl"));
		Assert.Null (GameObject.Find ("candy2_Bowl"));
		Assert.Null (GameObject.Find ("juice_place"));
		Game.Kitchen (Game.Open (38), "isCandy2_Bought_fifth 1");
		Assert.Null (GameObject.Find ("candy1_Bowl"));
		Assert.NotNull (GameObject.Find ("candy2_Bowl"));
		Assert.Null (GameObject.Find ("juice_place"));
		Game.Kitchen (Game.Open (38), "juice_count_fifth 1");
		Assert.NotNull (GameObject.Find ("juice_place"));
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (1, 4)]
	[InlineData (4, 5)]
	[InlineData (5, 7)]
	[InlineData (7, 9)]
	public void EachFirstTimeRevealMovesTheCounterOnInTheCodesOrder (int before, int after) {
		// Every item is bought and every level opened, so each reveal that waits on a purchase or
		// a level can run. After 3.1 s the counter moves from before to after, with one
		// NewItemAppear per step taken; for example, 1 to 4 plays three.
		Game.Kitchen (Game.Open (60), "ItemsUnlockFirstTime " + before, "potCookingTime_fifth 9", "juice_count_fifth 1", "isCandy1_Bought_fifth 1", "isCandy1_count_fifth 1",
			"isCandy2_Bought_fifth 1", "isCandy2_count_fifth 1", "isFruitBought_fifth 1", "isSaladBought_fifth 1", "isfood2Bought_fifth 1",
			"isTopping1Bought_fifth 1", "isTopping2Bought_fifth 1", "isTopping3Bought_fifth 1");
		Host.Wait (3.1f);
		Assert.Equal (after, PlayerPrefs.GetInt ("ItemsUnlockFirstTime"));
		Assert.Equal (after - before, Game.Sounds ().Count (s => s == "NewItemAppear"));
	}

	[Fact]
	public void PlatesFillInOrderWithinTheCountAndADestroyedPlatesSlotFillsAgain () {
		Game.Kitchen ("plateCount_fifth 3");
		for (int i = 0; i < 4; i++)
			Game.Tap ("plateStack");
		Assert.True (generate_Plates_fifth.Plate_3 != null);
		Assert.True (generate_Plates_fifth.Plate_4 == null);
		// The fourth tap is refused: it plays invalidItemTouch and the plate stack's button2
		// animation.
		Assert.Equal ("invalidItemTouch", Game.Sounds ().Last ());
		Assert.Equal ("button2", GameObject.Find ("plateStack").GetComponent<Animation> ().lastPlayed);
		Host.Frame ();
		GameObject third = generate_Plates_fifth.Plate_3;
		// Binning plate 2 frees its slot. The next plate goes to slot 2, not slot 4, and plate 3
		// stays the same object.
		Game.DoubleTap ("plate2");
		Host.Wait (1);
		Assert.True (generate_Plates_fifth.Plate_2 == null);
		Game.Tap ("plateStack");
		Assert.True (generate_Plates_fifth.Plate_2 != null);
		Assert.Same (third, generate_Plates_fifth.Plate_3);
	}

	[Fact]
	public void FoodIsReadyAfterItsTicksPlusOneAndTicksPauseWhileTheStoreIsOpen () {
		Game.Kitchen ("potCookingTime_fifth 2");
		mainfood_making_fifth food = GameObject.Find ("food1").GetComponent<mainfood_making_fifth> ();
		// While the store flag is up, 5 s bring the food no nearer to ready. Once the flag is
		// down, the food is still not ready at 2 s and is ready by 2.2 s.
		loadLevels_fifth.isStoreOpenInGamePlay = true;
		Host.Wait (5);
		Assert.False (food.isReady);
		loadLevels_fifth.isStoreOpenInGamePlay = false;
		Host.Wait (2);
		Assert.False (food.isReady);
		Host.Wait (0.2f);
		Assert.True (food.isReady);
	}

	[Fact]
	public void ReadyFoodWithNoEmptyPlateIsRefusedThenBurnsAndIsBinned () {
		Game.Kitchen ("potBurningTime_fifth 1");
		mainfood_making_fifth food = GameObject.Find ("food1").GetComponent<mainfood_making_fifth> ();
		Host.Wait (2.2f);
		Game.Sounds ();
		// The food is ready but no plate is empty, so the tap is refused. Two seconds later, with
		// potBurningTime_fifth 1, the food has burnt, and a tap then bins it for 8 saved charges.
		Game.Tap ("food1");
		Assert.Equal (new [] { "invalidItemTouch" }, Game.Sounds ());
		Host.Wait (2);
		Assert.True (food.isBurn);
		Game.Tap ("food1");
		Host.Wait (0.5f);
		Assert.Equal (8, PlayerPrefs.GetInt ("dustbin_charges"));
		Assert.True (food == null);
	}

	[Fact]
	public void AToppedPlateMatchesOnlyItsPairAndAddsFivePatienceFromEighty () {
		Game.Kitchen ("isTopping1Bought_fifth 1");
		Game.PlateWithFood ();
		Game.Tap ("topping1/topping1");
		customers_fifth second = customer_generator_fifth.customer2.GetComponent<customers_fifth> ();
		// The plate holds food1 and topping1, so it skips customer 1's plain food1. From 85 the
		// expected result, 89.4 to 90, is 85 plus 5.
		second.currentTym = 85;
		Game.Tap ("plate1");
		Host.Wait (0.5f);
		Assert.Equal ("order", Game.Order (1, "food1").tag);
		Assert.Equal ("ordered", Game.Order (2, "food1+topping1").tag);
		Assert.InRange (second.currentTym, 89.4f, 90);
	}

	[Fact]
	public void APlateGoesToTheFirstCustomerInListOrderThatStillWaits () {
		Game.Kitchen ();
		GameObject third = customer_generator_fifth.customer3;
		// Renaming customer 3's candy order to food1 and reversing CustomerList make customer 3
		// the first candidate. The customerDone tag then keeps it out.
		Game.Order (3, "candy1").name = "food1";
		customer_generator_fifth.CustomerList.Reverse ();
		third.tag = "customerDone";
		customers_fifth first = customer_generator_fifth.customer1.GetComponent<customers_fifth> ();
		first.currentTym = 0.9f;
		Game.PlateWithFood ().transform.GetChild (1).name = "topping1";
		Game.Tap ("plate1");
		Host.Wait (0.5f);
		// With customer 3 done and customer 1 at 0.9 patience, nobody takes the plate, and
		// invalidItemTouch is the only sound.
		Assert.Equal ("invalidItemTouch", Game.Sounds ().Single ());
		third.tag = "customer";
		first.currentTym = 50;
		Game.Tap ("plate1");
		Host.Wait (0.5f);
		// With customer 3 waiting again, it is first in list order and takes the plate, while
		// orders 1 and 2 stay tagged order.
		Assert.Equal ("ordered", Game.Order (3, "food1").tag);
		Assert.Equal ("order", Game.Order (1, "food1").tag);
		Assert.Equal ("order", Game.Order (2, "food1+topping1").tag);
	}

	[Fact]
	public void AnOrderGoneWhileThePlateFliesLeavesTheNextServeOpen () {
		Game.Kitchen ();
		GameObject plate = Game.PlateWithFood ();
		Game.Order (3, "candy1").name = "food1";
		Game.Tap ("plate1");
		Host.Wait (0.3f);
		// Order 1 is destroyed 0.3 s into the plate's flight. The plate stays, and a tap at its
		// current position serves customer 3's renamed order.
		UnityEngine.Object.Destroy (Game.Order (1, "food1"));
		Host.Wait (0.3f);
		Host.Tap (plate.transform.position);
		Host.Wait (0.5f);
		Assert.Equal ("ordered", Game.Order (3, "food1").tag);
		Assert.True (plate == null);
	}

	[Fact]
	public void StationsBrewByTheirCountsOneDrinkAtATimeOnTheTimeOfTheDrinksName () {
		Game.Kitchen (Game.Open (38), "juice_count_fifth 1", "juiceMakingTime_fifth 1", "teaMakingTime_fifth 3");
		// The count is lowered after setup, so tea_place3 stays in the scene but no longer brews.
		PlayerPrefs.SetInt ("tea_count_fifth", 2);
		Game.Tap ("tea_place3");
		Assert.Null (GameObject.Find ("tea_place3/juice"));
		Game.Tap ("tea_place2");
		Game.Tap ("tea_place2");
		Game.Tap ("juice_place");
		// The second tap on tea_place2 is refused because a drink is already brewing there.
		Assert.Equal (new [] { "DrinkStart", "invalidItemTouch", "DrinkStart" }, Game.Sounds ());
		GameObject juice = GameObject.Find ("tea_place2/juice"), tea = GameObject.Find ("juice_place/tea");
		Host.Wait (1.1f);
		// The drink at a tea place is named juice and brews on juiceMakingTime_fifth 1. The one at
		// the juice station, named tea, still shows juice_empty on its 3 s tea time.
		Assert.Equal ("tea_full", juice.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("juice_empty", tea.GetComponent<SpriteRenderer> ().sprite.name);
		UnityEngine.Object.Destroy (juice);
		Host.Frame ();
		Game.Tap ("tea_place2");
		// Once its drink is destroyed, the station can brew again.
		Assert.NotNull (GameObject.Find ("tea_place2/juice"));
	}

	[Fact]
	public void BowlsComeBackAndOnlyABoughtRawItemStartsAFreeOne () {
		Game.Kitchen ("isFruitBought_fifth 1", "isSaladBought_fifth 1", "fruit_making_fifth 1");
		GameObject bowl = generate_bowl_fifth.bowl1;
		// Clearing the salad purchase after setup makes raw_veg silent. raw_fruit starts the only
		// free bowl, so a second tap is refused.
		PlayerPrefs.SetInt ("isSaladBought_fifth", 0);
		Game.Tap ("raw_veg");
		Assert.Empty (Game.Sounds ());
		Game.Tap ("raw_fruit");
		Game.Tap ("raw_fruit");
		Assert.Equal (new [] { "BoilMixStart", "invalidItemTouch" }, Game.Sounds ());
		Host.Wait (1.1f);
		Game.DoubleTap ("fruit");
		Host.Wait (0.6f);
		// A double tap bins the fruit bowl, leaving 5 saved charges. A new bowl1 takes the
		// destroyed one's place.
		Assert.Equal (5, PlayerPrefs.GetInt ("dustbin_charges"));
		Assert.True (bowl == null);
		Assert.True (generate_bowl_fifth.bowl1 != null);
	}

	[Fact]
	public void CandyBowlsFillByPurchaseAndStockAndAnEmptyOneOpensTheBuyPrompt () {
		Game.Kitchen (Game.Open (23), "isCandy1_Bought_fifth 1", "isCandy1_count_fifth 1000", "isCandy2_Bought_fifth 1", "isCandy2_count_fifth 1000");
		Assert.Equal ("candy_bowl_full", GameObject.Find ("candy1_Bowl").GetComponent<SpriteRenderer> ().sprite.name);
		Game.Tap ("candy1_Bowl/candy1");
		Host.Wait (0.3f);
		Assert.Equal ("ordered", Game.Order (3, "candy1").tag);
		// With a stock of 1000, the count is expected to stay at 1000 after a serve.
		Assert.Equal (1000, PlayerPrefs.GetInt ("isCandy1_count_fifth"));

		// candy2 is bought, but its stock is unset and so reads 0, which makes its bowl tagged
		// empty. Tapping it pauses time and opens the prompt, whose badges show each stock: 4 and
		// 0.
		Game.Kitchen (Game.Open (23), "isCandy2_Bought_fifth 1", "isCandy1_count_fifth 4");
		GameObject bowl = GameObject.Find ("candy2_Bowl");
		Assert.Equal ("empty", bowl.tag);
		Game.Tap ("candy2_Bowl");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("4", GameObject.Find ("PuddingBuy_inGame/prompt2/Page_2/buy candy1/Badge/BadgeLabel").GetComponent<UILabel> ().text);
		Assert.Equal ("0", GameObject.Find ("PuddingBuy_inGame/prompt2/Page_2/buy candy2/Badge/BadgeLabel").GetComponent<UILabel> ().text);
	}

	[Theory]
	[InlineData (5, 1, 0.5f, 0.7f, 0.9f)]
	[InlineData (6, 2, 0.6f, 0.7f, 0.9f)]
	[InlineData (36, 3, 0.7f, 0.8f, 0.95f)]
	public void StarsLightByTheLevelsBandAndGoOutWhenTheFillDrops (int level, int band, float first, float second, float third) {
		Game.Kitchen ();
		// The level is set after setup and picks the band: level 5 is in band 1, level 6 in band
		// 2, level 36 in band 3.
		level_fifth.selected_level = level;
		float[] thresholds = { first, second, third };
		for (int star = 1; star <= 3; star++) {
			string path = "BarFill/star" + band + "/str" + star + "/str" + star;
			// Each star lights at its threshold times 500 and goes out one unit below; for band
			// 2's first star, 300 lights it and 299 does not. Math.Round keeps float error in the
			// product from making the cast one unit low.
			onCashClick_fifth.currentCashAmount = (int)Math.Round (thresholds [star - 1] * 500);
			Host.Frame ();
			Assert.NotNull (GameObject.Find (path));
			onCashClick_fifth.currentCashAmount--;
			Host.Frame ();
			Assert.Null (GameObject.Find (path));
		}
	}

	[Fact]
	public void OneRaisedBinFlagAddsOneCharge () {
		Game.Kitchen ();
		// With the label at 5 and the flag raised once, 0.1 s later the saved charges read 5 and
		// one dustbinThrow has played.
		GameObject.Find ("dustBin").transform.Find ("dustbinCharges/charge").GetComponent<GUIText> ().text = "5";
		DataManager.isDustbinAnim = true;
		Host.Wait (0.1f);
		Assert.Equal (5, PlayerPrefs.GetInt ("dustbin_charges"));
		Assert.Equal (new [] { "dustbinThrow" }, Game.Sounds ());
	}

	[Fact]
	public void TheTutorialLetsEachActionAnswerOnlyAtItsStepsAndMovesTheStepOn () {
		Game.Kitchen ("IsTutorial 0", "potBurningTime_fifth 0");
		// In tutorial mode each action moves the step on only at its own step: ready food takes 14
		// to 15, the plate stack 15 to 16, the food tap 16 to 17, and the double tap 17 to 18.
		Tutorial_fifth.TutorialValue = 14;
		Host.Wait (2.2f);
		Assert.Equal (15, Tutorial_fifth.TutorialValue);
		Game.Tap ("plateStack");
		Assert.Equal (16, Tutorial_fifth.TutorialValue);
		Game.Tap ("food1");
		Assert.Equal (17, Tutorial_fifth.TutorialValue);
		Host.Wait (0.1f);
		Game.DoubleTap ("plate1");
		Assert.Equal (18, Tutorial_fifth.TutorialValue);
		Host.Wait (2);
		// With potBurningTime_fifth 0, the food is still not burnt 2 s later at this step.
		Assert.False (GameObject.Find ("food1").GetComponent<mainfood_making_fifth> ().isBurn);

		Game.Kitchen ("IsTutorial 0", "tea_count_fifth 1", "juiceMakingTime_fifth 1");
		Tutorial_fifth.TutorialValue = 2;
		Game.Tap ("plateStack");
		// At step 2 the plate stack places nothing. At step 5 tapping plate 1 serves nobody, and
		// at step 6 it serves and moves to 7.
		Assert.Null (GameObject.Find ("plate1/plate1"));
		Host.Wait (2.2f);
		Assert.Equal (3, Tutorial_fifth.TutorialValue);
		Game.Tap ("plateStack");
		Game.Tap ("food1");
		Assert.Equal (5, Tutorial_fifth.TutorialValue);
		Host.Wait (0.1f);
		Game.Tap ("plate1");
		Host.Wait (0.5f);
		Assert.Equal ("order", Game.Order (1, "food1").tag);
		Tutorial_fifth.TutorialValue = 6;
		Game.Tap ("plate1");
		Host.Wait (0.5f);
		Assert.Equal (7, Tutorial_fifth.TutorialValue);

		Game.Tap ("tea_place1");
		// At step 7 the tea place starts nothing. At step 8 it brews, moving to 9, and the ready
		// drink moves the step to 10.
		Assert.Null (GameObject.Find ("tea_place1/juice"));
		Tutorial_fifth.TutorialValue = 8;
		Game.Tap ("tea_place1");
		Assert.Equal (9, Tutorial_fifth.TutorialValue);
		Host.Wait (1.1f);
		Assert.Equal (10, Tutorial_fifth.TutorialValue);
		Game.Order (2, "tea").name = "juice";
		Game.Tap ("tea_place1/juice");
		// At step 10 tapping the drink moves nothing. At step 11 it moves to 12 and the drink
		// reaches the order renamed juice.
		Assert.Equal (10, Tutorial_fifth.TutorialValue);
		Tutorial_fifth.TutorialValue = 11;
		Game.Tap ("tea_place1/juice");
		Assert.Equal (12, Tutorial_fifth.TutorialValue);
		Host.Wait (0.3f);
		Assert.Equal ("ordered", Game.Order (2, "juice").tag);
	}
}
