using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LevelMapTests {
	[Fact]
	public void PressOnAnOpenLevelLoadsTheKitchenAndSavesTheArray () {
		PlayerPrefs.DeleteAll ();
		int[] levels = new int[60];
		levels [0] = 1;
		PlayerPrefsX.SetIntArray ("Level_no_array_fifth", levels);
		Host.Register ("map", () => {
			new GameObject ("UI Root").AddComponent<levelstardata_fifth> ();
			new GameObject ("level_buy_panel").AddComponent<showLevelPrompt_fifth> ();
			new GameObject ("Engine").AddComponent<DataManager> ();
			GameObject sound = new GameObject ("sound");
			sound.AddComponent<AudioSource> ();
			sound.AddComponent<NewSoundController> ().btnclick = new AudioClip { name = "btnclick" };
			GameObject page = new GameObject ("page");
			page.SetActive (false);
			new GameObject ("loading").AddComponent<LoadingScript> ().loadingPage = page;
			new GameObject ("levels").AddComponent<level_fifth> ();
			new GameObject ("1");
		});
		Host.Load ("map");
		Host.Frame ();
		System.IO.File.Delete (PlayerPrefs.path);

		GameObject.Find ("levels").SendMessage ("onlevelpress", GameObject.Find ("1"));
		Assert.Equal ("map", Application.loadedLevelName);
		Host.Frame ();

		Assert.Equal ("fifth_gamePlay", Application.loadedLevelName);
		Assert.Contains ("Level_no_array_fifth\t1,0,0", System.IO.File.ReadAllText (PlayerPrefs.path));
	}
}
