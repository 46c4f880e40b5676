/*
 * Drives the level map scene, where level buttons, home, store and the buy prompts are pressed.
 * The tests check the loaded scene's name, the saved prefs file and the sounds.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelMapTests {
	[Fact]
	public void AnOpenLevelLoadsTheKitchenAndEveryPressSavesTheArray () {
		Game.Map (Game.Open (1));
		// Deleting the file first shows that this press of a locked level writes it anew, even
		// though no scene is loaded.
		File.Delete (PlayerPrefs.path);
		Game.Press ("2");
		Assert.Equal (Scenes.LevelMap, Application.loadedLevelName);
		Assert.True (File.Exists (PlayerPrefs.path));

		File.Delete (PlayerPrefs.path);
		// The message is sent straight to the handler. The loading page and the click sound come
		// at once, but the scene name changes only on the next Host.Frame.
		GameObject.Find ("levelMap").SendMessage ("onlevelpress", GameObject.Find ("1"));
		Assert.NotNull (GameObject.Find ("Loading/LoadingPage"));
		Assert.Equal (new [] { "btnclick" }, Game.Sounds ());
		Assert.Equal (Scenes.LevelMap, Application.loadedLevelName);
		Host.Frame ();
		Assert.Equal (Scenes.Kitchen, Application.loadedLevelName);
		// Save writes tab-separated lines, and the array is a comma list, so the key is followed
		// by a tab and the values 1,0,0 and so on.
		Assert.Contains ("Level_no_array_fifth\t1,0,0", File.ReadAllText (PlayerPrefs.path));
	}

	[Fact]
	public void ALevelBehindAPurchaseShowsItsBuyPrompt () {
		Game.Map (Game.Open (4));
		Game.Press ("4");
		// Level 4 is behind isTopping1Bought_fifth (see the theory below). Without it the map
		// stays loaded, with the panel named after the level and a popUpin sound.
		Host.Frame ();
		Assert.Equal (Scenes.LevelMap, Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("level_buy_panel/4"));
		Assert.Equal (new [] { "popUpin" }, Game.Sounds ());
	}

	[Fact]
	public void HomeLoadsAfterAShortWaitAndStoreAtOnce () {
		Game.Map ();
		Game.Press ("back_home");
		// Home loads between 0.36 s and 0.46 s after the press. The store is already loaded within
		// the press's own frame.
		Host.Wait (0.36f);
		Assert.Equal (Scenes.LevelMap, Application.loadedLevelName);
		Host.Wait (0.1f);
		Assert.Equal ("main_home", Application.loadedLevelName);

		Game.Map ();
		Game.Press ("store");
		Assert.Equal ("store_fifth", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (4, "isTopping1Bought_fifth")]
	[InlineData (7, "isCandy1_Bought_fifth")]
	[InlineData (10, "isFruitBought_fifth")]
	[InlineData (15, "isfood2Bought_fifth")]
	[InlineData (19, "isTopping2Bought_fifth")]
	[InlineData (23, "isCandy2_Bought_fifth")]
	[InlineData (30, "isSaladBought_fifth")]
	[InlineData (38, "juice_count_fifth")]
	[InlineData (43, "isTopping3Bought_fifth")]
	public void EachLockedLevelAsksForItsOwnPurchaseAndPlaysOnceItIsMade (int level, string purchase) {
		// Game.Open (60) opens every level, so only the missing purchase holds a level back. Once
		// the purchase is saved, the second press loads the kitchen in its own frame.
		Game.Map (Game.Open (60));
		Game.Press (level.ToString ());
		Host.Frame ();
		Assert.NotNull (GameObject.Find ("level_buy_panel/" + level));
		PlayerPrefs.SetInt (purchase, 1);
		Game.Press (level.ToString ());
		Assert.Equal (Scenes.Kitchen, Application.loadedLevelName);
	}
}
