// The host's part: loads the level map, then plays a session of commands and prints what happens.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main (string[] args) {
		// Scenes must be registered before Host.Load, because Load finds the scene's builder by
		// name and builds nothing when the name has none.
		Scenes.Register ();
		// The run starts from no saved values, so earlier runs cannot change what the session
		// prints.
		PlayerPrefs.DeleteAll ();
		Host.Load (Scenes.LevelMap);
		// Load only wakes the scene, and this first frame runs Start on its scripts before any
		// command is read.
		Host.Frame ();
		Console.WriteLine ("scene " + Application.loadedLevelName);
		string session = args.Length > 0 ? args [0] : Path.Combine (AppContext.BaseDirectory, "session.txt");
		// Text after a '#' is dropped and the rest is trimmed, so "wait 2 # cook" becomes "wait
		// 2". Lines that are blank or hold only a comment are skipped.
		foreach (string line in File.ReadAllLines (session).Select (l => l.Split ('#') [0].Trim ()).Where (l => l != "")) {
			Console.WriteLine ("> " + line);
			string[] words = line.Split (' ');
			// The argument is everything after the first space, spaces kept, so object names that
			// contain spaces still work.
			string name = string.Join (" ", words.Skip (1));
			NewSoundController sound = NewSoundController.Static;
			string scene = Application.loadedLevelName;
			float timeScale = Time.timeScale;
			switch (words [0]) {
			case "pref":
				// "pref key" prints the saved int, which PlayerPrefs.GetInt gives as 0 for an
				// unset key. "pref key value" sets the value unless the key is a store purchase.
				if (words.Length == 2) Console.WriteLine ("  " + words [1] + " = " + PlayerPrefs.GetInt (words [1]));
				else if (Purchases.Contains (words [1])) Console.WriteLine ("  " + words [1] + " is a purchase: not set");
				else Pref (words [1], words [2]);
				break;
			case "press":
				Press (name);
				// One frame lets the level map's Update and coroutines act on the message before
				// the next command.
				Host.Frame ();
				break;
			case "tap":
				GameObject target = GameObject.Find (name);
				if (target == null) Console.WriteLine ("  " + name + " not found");
				else Host.Tap (target.transform.position);
				break;
			case "wait":
				// Invariant culture makes "0.5" parse the same on any locale. Wait turns seconds
				// into whole 0.02 s frames, so 1.5 gives 75 frames.
				Host.Wait (float.Parse (name, CultureInfo.InvariantCulture));
				break;
			case "show":
				// GameObject.Find sees only active objects, so an inactive one is looked up by
				// exact name in Host.Objects, and the first match is taken.
				GameObject shown = GameObject.Find (name) ?? Host.Objects.FirstOrDefault (g => g.name == name);
				if (shown == null) Console.WriteLine ("  " + name + " not found");
				else Show (shown.transform, "  ");
				break;
			default:
				Console.WriteLine ("  unknown command");
				break;
			}
			// A scene load happens at the end of a frame and only wakes the new objects, so this
			// extra frame runs their Start before anything is printed.
			if (Application.loadedLevelName != scene) Host.Frame ();
			Sounds (sound);
			// When the command loaded a scene, that scene's controller has replaced Static and may
			// have played sounds of its own.
			if (!ReferenceEquals (sound, NewSoundController.Static)) Sounds (NewSoundController.Static);
			if (Application.loadedLevelName != scene) Console.WriteLine ("  scene " + Application.loadedLevelName);
			if (Time.timeScale != timeScale) Console.WriteLine ("  timeScale " + Time.timeScale);
		}
	}

	// What is bought in the store scene: a session sets none of these.
	static readonly string[] Purchases = {
		"isTopping1Bought_fifth", "isTopping2Bought_fifth", "isTopping3Bought_fifth", "isCandy1_Bought_fifth", "isCandy2_Bought_fifth",
		"isFruitBought_fifth", "isSaladBought_fifth", "isfood2Bought_fifth", "plateCount_fifth", "potCount_fifth", "tea_count_fifth",
		"juice_count_fifth", "isCandy1_count_fifth", "isCandy2_count_fifth", "saladFruitBowl_fifth"
	};

	// A saved-game value: an int, or an int array written as a comma list.
	public static void Pref (string key, string value) {
		// A comma means an array, so "1,0,1" is saved as {1, 0, 1} through PlayerPrefsX. Any other
		// value is saved as a single int.
		if (value.Contains (","))
			PlayerPrefsX.SetIntArray (key, value.Split (',').Select (int.Parse).ToArray ());
		else
			PlayerPrefs.SetInt (key, int.Parse (value));
	}

	// A level map button, as NGUI sends it to the object with level_fifth.
	public static void Press (string name) {
		GameObject map = GameObject.Find ("levelMap"), button = GameObject.Find (name);
		// Both the map and the button must be active to be found. back_home and store each get
		// their own handler, and any other name is treated as a level button.
		if (map == null || button == null) Console.WriteLine ("  " + name + " not found");
		else if (name == "back_home") map.SendMessage ("back_homeBtn", button);
		else if (name == "store") map.SendMessage ("storeBtn", null);
		else map.SendMessage ("onlevelpress", button);
	}

	static void Sounds (NewSoundController controller) {
		if ((object)controller == null) return;
		foreach (AudioClip clip in controller.audio.played)
			Console.WriteLine ("  sound " + clip.name);
		// Clearing the record keeps each sound from being printed again after the next command.
		controller.audio.played.Clear ();
	}

	static void Show (Transform t, string indent) {
		GameObject g = t.gameObject;
		// Each object gets one line, with its children below it two spaces further in, and the
		// line shows only the details its components have.
		string line = indent + g.name + (g.activeSelf ? " active" : " inactive") + " tag=" + g.tag;
		SpriteRenderer renderer = g.GetComponent<SpriteRenderer> ();
		if (renderer != null && renderer.sprite != null) line += " sprite=" + renderer.sprite.name + (renderer.enabled ? "" : " (hidden)");
		if (g.GetComponent<GUIText> () != null) line += " text=" + g.GetComponent<GUIText> ().text;
		if (g.GetComponent<UILabel> () != null) line += " text=" + g.GetComponent<UILabel> ().text;
		// The formats trim zeros, so a fillAmount of 0.5 prints 0.5 and 1 prints 1. currentTym
		// keeps one decimal, so 59.96 prints 60.0.
		if (g.GetComponent<UI2DSprite> () != null) line += " fillAmount=" + g.GetComponent<UI2DSprite> ().fillAmount.ToString ("0.##", CultureInfo.InvariantCulture);
		if (g.GetComponent<customers_fifth> () != null) line += " currentTym=" + g.GetComponent<customers_fifth> ().currentTym.ToString ("0.0", CultureInfo.InvariantCulture);
		Console.WriteLine (line);
		foreach (Transform child in t)
			Show (child, indent + "  ");
	}
}
