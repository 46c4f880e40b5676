// Stand-in for the LeanTween tweening library: move only, advanced by the host loop once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { animationCurve }

public class LTDescr {
	internal GameObject target;
	internal Vector3 from, to;
	internal float time, passed;
	internal Action onComplete;
	public LTDescr setEase (LeanTweenType easeType) { return this; }
	public LTDescr setOnComplete (Action onComplete) { this.onComplete = onComplete; return this; }
}

public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr> ();

	public static LTDescr move (GameObject gameObject, Vector3 to, float time) {
		var tween = new LTDescr { target = gameObject, from = gameObject.transform.position, to = to, time = time };
		tweens.Add (tween);
		return tween;
	}

	// The tween of a destroyed object is dropped; a finished one lands on its target and calls onComplete.
	internal static void Advance () {
		foreach (LTDescr t in tweens.ToArray ()) {
			if (t.target == null) {
				tweens.Remove (t);
				continue;
			}
			t.passed += Time.deltaTime;
			t.target.transform.position = Vector3.Lerp (t.from, t.to, t.passed / t.time);
			if (t.passed < t.time - 1e-5f) continue;
			tweens.Remove (t);
			try {
				if (t.onComplete != null) t.onComplete ();
			} catch (Exception e) {
				Host.Log ("LeanTween onComplete", e);
			}
		}
	}
}
