// Stand-in for what the Unity engine itself does: scenes, frames, coroutines, taps and contacts.
// A scene is a builder registered under its name; a frame is 0.02 s of game time times Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		const float FrameSeconds = 0.02f;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static string scene, pendingScene;
		static double now;
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double due;
			public int frame;
			public bool done;
		}

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Register (string sceneName, Action builder) { builders [sceneName] = builder; }

		// Destroys the old scene, builds the new one (an unknown name leaves it empty), then wakes it.
		public static void Load (string sceneName) {
			foreach (GameObject g in objects.ToArray ())
				DestroyNow (g);
			scene = sceneName;
			Action builder;
			if (builders.TryGetValue (sceneName, out builder))
				builder ();
			Wake (objects.Where (g => g.activeInHierarchy).ToList ());
		}

		// A prefab lives outside the scene: never found, never updated, only copied.
		public static GameObject Prefab (GameObject root) {
			foreach (GameObject g in Tree (root)) {
				g.prefab = true;
				objects.Remove (g);
			}
			return root;
		}

		public static void Frame () {
			frame++;
			// In this stub every frame lasts exactly 0.02 s times timeScale, while Unity's
			// deltaTime is the measured length of the last frame.
			Time.deltaTime = FrameSeconds * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && Live (b)) {
					b.started = true;
					Call (b, "Start", null);
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && Live (b))
					Call (b, "Update", null);
			foreach (Routine r in routines.ToArray ()) {
				if (r.done) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) End (r);
				else if (frame > r.frame && (r.due == double.MinValue || now - r.due > 1e-6)) Step (r);
			}
			LeanTween.Advance ();
			// Here contacts run after Update and coroutines and need no Rigidbody. Unity sends
			// OnCollisionStay from its physics step before Update, and only when at least one side
			// has a Rigidbody.
			Contacts ();
			foreach (var d in destroys.ToArray ())
				if (now - d.Value >= -1e-6) {
					destroys.Remove (d);
					DestroyNow (d.Key);
				}
			if (pendingScene != null) {
				string next = pendingScene;
				pendingScene = null;
				Load (next);
			}
		}

		// Frames for that much time; they run while Time.timeScale is 0 as well.
		public static void Wait (float seconds) {
			for (int i = (int)Math.Ceiling (seconds / FrameSeconds - 1e-4); i > 0; i--)
				Frame ();
		}

		// OnMouseDown goes to the front-most enabled BoxCollider under the point: lowest z, then the one made last.
		public static void Tap (Vector3 point) {
			GameObject hit = null;
			foreach (GameObject g in objects) {
				BoxCollider c = g.GetComponent<BoxCollider> ();
				if (c == null || !c.enabled || !g.activeInHierarchy) continue;
				Vector3 half = Half (c), at = g.transform.position;
				// The hit test compares x and y against half the collider size around the object's
				// position and ignores camera and rotation. Unity's OnMouseDown casts a ray from
				// the camera instead.
				if (Math.Abs (point.x - at.x) <= half.x && Math.Abs (point.y - at.y) <= half.y && (hit == null || at.z <= hit.transform.position.z))
					hit = g;
			}
			if (hit != null)
				Send (hit, "OnMouseDown", null);
		}

		static Vector3 Half (BoxCollider c) {
			Vector3 s = c.transform.localScale;
			return new Vector3 (Math.Abs (c.size.x * s.x), Math.Abs (c.size.y * s.y), Math.Abs (c.size.z * s.z)) / 2;
		}

		// OnCollisionStay goes to both sides of every pair of enabled BoxColliders whose boxes overlap.
		static void Contacts () {
			List<BoxCollider> colliders = objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<BoxCollider> ()).Where (c => c != null && c.enabled).ToList ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					BoxCollider a = colliders [i], b = colliders [j];
					Vector3 d = a.transform.position - b.transform.position, ha = Half (a), hb = Half (b);
					if (Math.Abs (d.x) >= ha.x + hb.x || Math.Abs (d.y) >= ha.y + hb.y || Math.Abs (d.z) >= ha.z + hb.z) continue;
					if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
						Send (a.gameObject, "OnCollisionStay", new Collision { gameObject = b.gameObject });
					if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
						Send (b.gameObject, "OnCollisionStay", new Collision { gameObject = a.gameObject });
				}
		}

		public static GameObject Find (string path) {
			string[] parts = path.Split ('/');
			foreach (GameObject g in objects.ToArray ()) {
				if (g.name != parts [0] || !g.activeInHierarchy) continue;
				Transform t = parts.Length == 1 ? g.transform : g.transform.Find (string.Join ("/", parts.Skip (1)));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		internal static void SetActive (GameObject g, bool value) {
			if (g.active == value) return;
			bool was = g.activeInHierarchy;
			g.active = value;
			if (g.prefab || g.destroyed) return;
			List<GameObject> tree = Tree (g);
			if (was && !value)
				foreach (Routine r in routines.Where (r => tree.Contains (r.owner.gameObject)).ToList ())
					End (r);
			if (!was && g.activeInHierarchy)
				Wake (tree.Where (o => o.activeInHierarchy).ToList ());
		}

		// A copy of the object and its children; references inside the copied tree point at the copy.
		internal static GameObject Instantiate (GameObject original) {
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (original, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object target, value = f.GetValue (c) as Object;
						if ((object)value != null && map.TryGetValue (value, out target))
							f.SetValue (c, target);
					}
			if (copy.activeInHierarchy)
				Wake (Tree (copy).Where (o => o.activeInHierarchy).ToList ());
			return copy;
		}

		static GameObject CopyTree (GameObject source, Dictionary<Object, Object> map) {
			var copy = new GameObject (source.name) { tag = source.tag, active = source.active };
			copy.transform.local = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			map [source] = copy;
			map [source.transform] = copy.transform;
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				var clone = (Component)c.Copy ();
				clone.owner = copy;
				if (clone is MonoBehaviour) ((MonoBehaviour)clone).awoken = ((MonoBehaviour)clone).started = false;
				copy.components.Add (clone);
				map [c] = clone;
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = CopyTree (child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.local = child.local;
				childCopy.transform.localScale = child.localScale;
			}
			return copy;
		}

		internal static void Destroy (GameObject g, float delay) {
			destroys.Add (new KeyValuePair<GameObject, double> (g, now + delay));
		}

		static void DestroyNow (GameObject g) {
			if (g.destroyed) return;
			foreach (GameObject o in Tree (g)) {
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
				objects.Remove (o);
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
		}

		static List<GameObject> Tree (GameObject root) {
			var all = new List<GameObject> { root };
			foreach (Transform child in root.transform.children)
				all.AddRange (Tree (child.gameObject));
			return all;
		}

		// Awake the first time an object is active, then OnEnable.
		static void Wake (List<GameObject> woken) {
			foreach (GameObject g in woken)
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) {
					if (!b.awoken) {
						b.awoken = true;
						Call (b, "Awake", null);
					}
					if (b.enabled) Call (b, "OnEnable", null);
				}
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static bool Live (MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Send (GameObject g, string method, object value) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
				if (Live (b)) Call (b, method, value);
		}

		// Calls a script's message method by name, if it has one; an exception is logged, as Unity does.
		static void Call (MonoBehaviour b, string method, object value) {
			MethodInfo m;
			string key = b.GetType ().FullName + "." + method;
			if (!methods.TryGetValue (key, out m))
				methods [key] = m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke (b, m.GetParameters ().Length == 1 ? new [] { value } : null);
			} catch (TargetInvocationException e) {
				Log (b.GetType ().Name + "." + method, e.InnerException);
			}
		}

		internal static void Log (string where, Exception e) {
			Console.Error.WriteLine ("exception in " + where + ": " + e.GetType ().Name + ": " + e.Message);
		}

		// A coroutine runs at once up to its first yield; yield null resumes next frame, WaitForSeconds after that much game time.
		internal static void StartCoroutine (MonoBehaviour owner, string name, IEnumerator body) {
			// Here an inactive owner gets no coroutine and no message, where Unity logs an error.
			if (!owner.gameObject.activeInHierarchy) return;
			var r = new Routine { owner = owner, name = name, body = body };
			routines.Add (r);
			Step (r);
		}

		internal static void StopCoroutine (MonoBehaviour owner, string name) {
			foreach (Routine r in routines.Where (r => r.owner == owner && r.name == name).ToList ())
				End (r);
		}

		static void Step (Routine r) {
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Log (r.owner.GetType ().Name + " coroutine", e);
				more = false;
			}
			if (!more || r.done) {
				End (r);
				return;
			}
			var wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.due = wait == null ? double.MinValue : now + wait.seconds;
		}

		static void End (Routine r) {
			r.done = true;
			routines.Remove (r);
		}
	}
}
