/*
 * Holds one AudioClip field per game sound and a method for each that plays it once through the
 * object's AudioSource. Awake stores the instance in Static, the one reached from other scripts.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects once each on this object's AudioSource.
/// </summary>
public class NewSoundController : MonoBehaviour {
	public static NewSoundController Static;
	public AudioClip popUpin, btnclick, BoilMixStart, invalidItemTouch, AddSouce, AddLemon, DrinkStart;
	public AudioClip foodReady, platePlacing, dustbinThrow, NewItemAppear, foodBurn, NoodalPastaClk, PlatTap;

	void Awake () {
		// A scene load builds a new controller whose Awake replaces Static, and Program compares
		// Static before and after each command so it can print sounds from both.
		Static = this;
	}
	public void Play_popUpin () { audio.PlayOneShot (popUpin); }
	public void Play_btnclick () { audio.PlayOneShot (btnclick); }
	public void Play_BoilMixStart () { audio.PlayOneShot (BoilMixStart); }
	public void Play_invalidItemTouch () { audio.PlayOneShot (invalidItemTouch); }
	public void Play_AddSouce () { audio.PlayOneShot (AddSouce); }
	public void Play_AddLemon () { audio.PlayOneShot (AddLemon); }
	public void Play_DrinkStart () { audio.PlayOneShot (DrinkStart); }
	public void Play_foodReady () { audio.PlayOneShot (foodReady); }
	public void Play_platePlacing () { audio.PlayOneShot (platePlacing); }
	public void Play_dustbinThrow () { audio.PlayOneShot (dustbinThrow); }
	public void Play_NewItemAppear () { audio.PlayOneShot (NewItemAppear); }
	public void Play_foodBurn () { audio.PlayOneShot (foodBurn); }
	public void Play_NoodalPastaClk () { audio.PlayOneShot (NoodalPastaClk); }
	public void Play_PlatTap () { audio.PlayOneShot (PlatTap); }
}
