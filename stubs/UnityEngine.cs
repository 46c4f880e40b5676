// Stand-in for the Unity 4 engine (UnityEngine): only the members that the scripts in src/ call.
// Nothing is rendered or heard; the host loop in Host.cs plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		// Approximate, as in Unity: equal when the squared distance is below 1e-10.
		public static bool operator == (Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Math.Clamp (t, 0f, 1f); return a + (b - a) * t; }
		public override bool Equals (object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
	}

	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }
		/// <summary>
		/// Only a GameObject can be copied here: any other Object fails the cast with
		/// InvalidCastException. Unity's Instantiate also clones components and assets.
		/// </summary>
		public static Object Instantiate (Object original) { return Host.Instantiate ((GameObject)original); }
		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		/// <summary>
		/// The cast admits only GameObjects, so destroying a component throws InvalidCastException
		/// here. Unity's Destroy removes just that component from its object.
		/// </summary>
		public static void Destroy (Object obj, float t) { Host.Destroy ((GameObject)obj, t); }
		internal Object Copy () { return (Object)MemberwiseClone (); }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T> () where T : Component { return owner.GetComponent<T> (); }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void StartCoroutine (string methodName) {
			var method = GetType ().GetMethod (methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			Host.StartCoroutine (this, methodName, (IEnumerator)method.Invoke (this, null));
		}
		public void StartCoroutine (IEnumerator routine) { Host.StartCoroutine (this, null, routine); }
		public void StopCoroutine (string methodName) { Host.StopCoroutine (this, methodName); }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, prefab;
		public string tag = "Untagged";
		public readonly Transform transform;
		public GameObject (string name) {
			this.name = name;
			transform = new Transform { owner = this };
			components.Add (transform);
			Host.objects.Add (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { Host.SetActive (this, value); }
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { owner = this };
			components.Add (component);
			return component;
		}
		public static GameObject Find (string name) { return Host.Find (name); }
		public void SendMessage (string methodName, object value) { Host.Send (this, methodName, value); }
	}

	// Positions are offsets from the parent, so children follow it; scale plays no part in them.
	// A child keeps its world scale when it is parented, as in Unity.
	public class Transform : Component, IEnumerable {
		internal Vector3 local;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localScale = new Vector3 (1, 1, 1);
		/// <summary>
		/// In Unity a parent's rotation and scale also act on the local position. Here the world
		/// position is the plain sum of the offsets up to the root.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position, scale = WorldScale ();
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = world;
				Vector3 by = value == null ? new Vector3 (1, 1, 1) : value.WorldScale ();
				localScale = new Vector3 (scale.x / by.x, scale.y / by.y, scale.z / by.z);
			}
		}
		// The local scales multiplied up to the root.
		internal Vector3 WorldScale () {
			Vector3 s = parentTransform == null ? new Vector3 (1, 1, 1) : parentTransform.WorldScale ();
			return new Vector3 (s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
		}
		// A relative path such as "a/b/c"; inactive children are found too.
		public Transform Find (string path) {
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild (string path) { return Find (path); }
		public Transform GetChild (int index) { return children [index]; }
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public int sortingOrder;
		public bool enabled = true;
	}

	public class Animation : Component {
		public string lastPlayed;
		/// <summary>
		/// Nothing plays: the name is only recorded. In Unity, Play starts the clip and returns
		/// whether it could.
		/// </summary>
		public void Play (string animation) { lastPlayed = animation; }
	}

	public class Animator : Behaviour {
		public float speed = 1;
		/// <summary>
		/// The body is empty, so no state is entered. Unity's Animator switches to the named state.
		/// </summary>
		public void Play (string stateName) { }
	}

	public class BoxCollider : Component {
		public bool enabled = true;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class AudioSource : Behaviour {
		public readonly List<AudioClip> played = new List<AudioClip> ();
		public void Stop () { }
		public void PlayOneShot (AudioClip clip) { played.Add (clip); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application {
		public static void LoadLevel (string name) { Host.pendingScene = name; }
		public static string loadedLevelName { get { return Host.scene; } }
	}

	// A device: vibrating only counts.
	public static class Handheld {
		public static int vibrations;
		public static void Vibrate () { vibrations++; }
	}

	// The saved game: kept in memory, written by Save to a text file that the next start reads back.
	public static class PlayerPrefs {
		public static string path = Path.Combine (Path.GetTempPath (), "fifth_PlayerPrefs.txt");
		static Dictionary<string, object> values;
		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (path))
						foreach (string[] line in File.ReadAllLines (path).Select (l => l.Split ('\t')))
							values [line [1]] = line [0] == "i" ? int.Parse (line [2]) : (object)line [2];
				}
				return values;
			}
		}
		public static int GetInt (string key) { object v; return Values.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { Values [key] = value; }
		public static string GetString (string key) { object v; return Values.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static void SetString (string key, string value) { Values [key] = value; }
		public static void DeleteAll () { Values.Clear (); }
		public static void Save () {
			File.WriteAllLines (path, Values.Select (p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value));
		}
	}
}
