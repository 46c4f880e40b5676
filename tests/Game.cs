using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the example's scenes through the host loop, as the example joins them.
static class Game {
	static Game () {
		PlayerPrefs.path = System.IO.Path.Combine (System.IO.Path.GetTempPath (), "fifth_tests_PlayerPrefs.txt");
		Scenes.Register ();
	}

	// A saved game of the test's own values ("KEY VALUE", an int or a comma list), then the level map.
	public static void Map (params string[] prefs) {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Tutorial_fifth.TutorialValue = 0;
		onCashClick_fifth.currentCashAmount = 0;
		DataManager.isDustbinAnim = loadLevels_fifth.isStoreOpenInGamePlay = false;
		foreach (string[] pref in prefs.Select (p => p.Split (' ')))
			Program.Pref (pref [0], pref [1]);
		Host.Load (Scenes.LevelMap);
		Host.Frame ();
	}

	public static string Open (int levels) {
		return "Level_no_array_fifth " + string.Join (",", Enumerable.Range (0, 60).Select (i => i < levels ? 1 : 0));
	}

	public static void Press (string button) {
		Program.Press (button);
		Host.Frame ();
	}

	// Level 1's kitchen, tutorial done, every Start run, those of the objects that its first frame
	// makes too; the test's values come last and win.
	public static void Kitchen (params string[] prefs) {
		Map (new [] { "IsTutorial 1", Open (1), "potCookingTime_fifth 1" }.Concat (prefs).ToArray ());
		Press ("1");
		Host.Frame ();
		Host.Frame ();
		Sounds ();
	}

	public static void Tap (string name) { Host.Tap (GameObject.Find (name).transform.position); }

	public static void DoubleTap (string name) {
		Tap (name);
		Host.Wait (0.1f);
		Tap (name);
	}

	// The sounds played since the last call.
	public static List<string> Sounds () {
		List<AudioClip> played = NewSoundController.Static.audio.played;
		List<string> names = played.Select (c => c.name).ToList ();
		played.Clear ();
		return names;
	}

	public static GameObject Order (int customer, string order) {
		return GameObject.Find ("customer_" + customer).transform.Find ("order/" + order).gameObject;
	}

	// Plate 1 with the food of pot 1 on it.
	public static GameObject PlateWithFood () {
		Tap ("plateStack");
		Host.Wait (2.2f);
		Tap ("food1");
		Host.Wait (0.1f);
		Sounds ();
		return generate_Plates_fifth.Plate_1;
	}
}
