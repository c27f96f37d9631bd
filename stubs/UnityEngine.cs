// Stand-in for the Unity engine (namespaces UnityEngine, UnityEngine.UI, UnityEngine.Events): the members the game's scripts call, run as Unity runs them, and the host's calls (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's part: scenes, frames, keys and wheel contacts. Scripts do not call it.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		internal static Dictionary<string, int> sceneIndexes = new Dictionary<string, int> ();
		internal static bool building;
		internal static int pending = -1;
		internal static KeyCode held;
		internal static List<Routine> routines = new List<Routine> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		public static void Register (int index, string name, Action build) {
			scenes [index] = build;
			sceneIndexes [name] = index;
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.
		/// </summary>
		public static void Load (int index) {
			foreach (GameObject go in objects.ToArray ()) {
				if (!go.kept) {
					Kill (go);
				}
			}
			building = true;
			try {
				scenes [index] ();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray ()) {
				if (go.activeSelf) {
					Wake (go);
				}
			}
		}

		/// <summary>
		/// One frame: Start where due, Update, coroutines on scaled time, then a pending scene load.
		/// </summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			List<Routine> waiting = new List<Routine> (routines);
			foreach (MonoBehaviour mb in Behaviours ()) {
				if (mb.live && !mb.started) {
					mb.started = true;
					Call (mb, "Start", null, false);
				}
			}
			foreach (MonoBehaviour mb in Behaviours ()) {
				if (mb.live && mb.started) {
					Call (mb, "Update", null, false);
				}
			}
			foreach (Routine r in waiting) {
				if (routines.Contains (r) && (r.wait -= Time.deltaTime) <= 0.0001f) {
					Step (r);
				}
			}
			held = KeyCode.None;
			if (pending >= 0) {
				int index = pending;
				pending = -1;
				Load (index);
			}
		}

		public static void Hold (KeyCode key) {
			held = key;
		}

		public static void Ground (WheelCollider wheel, Collider ground) {
			wheel.ground = ground;
		}

		/// <summary>
		/// A physics message (OnCollisionEnter, OnTriggerExit): no receiver is needed.
		/// </summary>
		public static void Message (GameObject go, string method, object arg) {
			Send (go, method, arg, true, false);
		}

		public static Component[] Components (GameObject go) {
			return go.components.ToArray ();
		}

		/// <summary>
		/// Destroys everything, kept objects too, as a new start of the game does.
		/// </summary>
		public static void Reset () {
			foreach (GameObject go in objects.ToArray ()) {
				Kill (go);
			}
			routines.Clear ();
			pending = -1;
			held = KeyCode.None;
			quit = false;
			Time.timeScale = 1f;
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject go in objects) {
				list.AddRange (go.components.OfType<MonoBehaviour> ());
			}
			return list;
		}

		internal static void Kill (GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) {
				c.destroyed = true;
			}
			objects.Remove (go);
			routines.RemoveAll (r => r.owner.gameObject == go);
		}

		/// <summary>
		/// Awake on first activation, then OnEnable or OnDisable where the state changed.
		/// </summary>
		internal static void Wake (GameObject go) {
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (go.activeSelf && !mb.awake) {
					mb.awake = true;
					Call (mb, "Awake", null, false);
				}
				if (mb.awake) {
					Refresh (mb);
				}
			}
		}

		internal static void Refresh (MonoBehaviour mb) {
			bool live = mb.enabled && mb.gameObject.activeSelf && !mb.destroyed;
			if (live != mb.live) {
				mb.live = live;
				Call (mb, live ? "OnEnable" : "OnDisable", null, false);
			}
		}

		internal static void Step (Routine r) {
			bool more = false;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Console.Error.WriteLine (e);
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds delay = r.body.Current as WaitForSeconds;
			r.wait = delay != null ? delay.seconds : 0f;
		}

		internal static void Send (GameObject go, string method, object arg, bool hasArg, bool require) {
			bool found = false;
			if (go.activeSelf) {
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToArray ()) {
					found |= Call (mb, method, arg, hasArg);
				}
			}
			if (!found && require) {
				Console.Error.WriteLine ("SendMessage " + method + " has no receiver!");
			}
		}

		/// <summary>
		/// Calls the method by name, private ones too. With an argument the one-parameter overload
		/// that takes it is chosen (a GameObject fits a parameter of one of its component types);
		/// without, the one with no parameters. An exception is printed and the caller goes on.
		/// </summary>
		static bool Call (MonoBehaviour mb, string method, object arg, bool hasArg) {
			MethodInfo best = null;
			object[] args = null;
			int score = 0;
			foreach (MethodInfo m in mb.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (m.Name != method) {
					continue;
				}
				ParameterInfo[] ps = m.GetParameters ();
				object[] a = null;
				int s = 0;
				if (ps.Length == 0) {
					a = new object[0];
					s = hasArg ? 1 : 2;
				} else if (ps.Length == 1 && (a = Fit (ps [0].ParameterType, arg, hasArg)) != null) {
					s = hasArg ? 2 : 1;
				}
				if (s > score) {
					score = s;
					best = m;
					args = a;
				}
			}
			if (best == null) {
				return false;
			}
			try {
				best.Invoke (mb, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
			return true;
		}

		static object[] Fit (Type type, object arg, bool hasArg) {
			GameObject go = arg as GameObject;
			if (go != null && !type.IsInstanceOfType (arg)) {
				arg = go.components.Find (type.IsInstanceOfType);
			}
			if (hasArg ? type.IsInstanceOfType (arg) : !type.IsValueType) {
				return new object[] { arg };
			}
			return null;
		}
	}

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Dead (Object o) {
			return ReferenceEquals (o, null) || o.destroyed;
		}
		// As in Unity, a destroyed object equals null and is false as a bool.
		public static bool operator == (Object a, Object b) {
			return Dead (a) || Dead (b) ? Dead (a) && Dead (b) : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
		public static implicit operator bool (Object o) {
			return !Dead (o);
		}
		public override bool Equals (object o) {
			return ReferenceEquals (this, o);
		}
		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Engine.objects) {
				if (go.activeSelf) {
					foreach (Component c in go.components) {
						if (type.IsInstanceOfType (c)) {
							return c;
						}
					}
				}
			}
			return null;
		}

		public static void DontDestroyOnLoad (Object o) {
			GameObject go = o as GameObject;
			(go != null ? go : ((Component)o).gameObject).kept = true;
		}

		/// <summary>
		/// Here destruction takes effect at once and sends no OnDisable or OnDestroy, and a
		/// destroyed component stays in its object's list. Unity delays destruction to the end of
		/// the current update loop and sends those messages.
		/// </summary>
		public static void Destroy (Object o) {
			GameObject go = o as GameObject;
			if (go != null) {
				Engine.Kill (go);
			} else {
				o.destroyed = true;
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Sends OnEnable or OnDisable on a change (after the scene's build); an inactive object's
		/// coroutines stop.
		/// </summary>
		public void SetActive (bool value) {
			if (active == value) {
				return;
			}
			// Only this object changes here. In Unity, deactivating a parent also makes its
			// children inactive in the hierarchy and disables their scripts.
			active = value;
			if (!value) {
				Engine.routines.RemoveAll (r => r.owner.gameObject == this);
			}
			if (!Engine.building) {
				Engine.Wake (this);
			}
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && !Engine.building && active) {
				Engine.Wake (this);
			}
			return c;
		}

		public void SendMessage (string methodName) {
			Engine.Send (this, methodName, null, false, true);
		}

		public void SendMessage (string methodName, object value) {
			Engine.Send (this, methodName, value, true, true);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// This object's components of type T and those of its active children, at any depth.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> list = new List<T> ();
			foreach (GameObject go in Engine.objects) {
				for (Transform t = go.transform; t != null; t = t.parent) {
					if (t == transform) {
						if (go.activeSelf) {
							list.AddRange (go.components.OfType<T> ());
						}
						break;
					}
				}
			}
			return list.ToArray ();
		}
	}

	public class Transform : Component {
		/// <summary>
		/// This is a plain position that ignores parent. In Unity, moving a parent moves its
		/// children too.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent;
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awake) {
					Engine.Refresh (mb);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, live, started;

		/// <summary>
		/// Runs the routine to its first yield now; the rest follows frame by frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			// Returns nothing here, unlike Unity, which returns a Coroutine that StopCoroutine can
			// take.
			Engine.Routine r = new Engine.Routine ();
			r.owner = this;
			r.body = routine;
			Engine.routines.Add (r);
			Engine.Step (r);
		}

		public void StopAllCoroutines () {
			Engine.routines.RemoveAll (r => r.owner == this);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color black = new Color (0, 0, 0, 1);
		public static readonly Color white = new Color (1, 1, 1, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public class Sprite : Object {
	}

	public class AudioSource : Behaviour {
	}

	public class AudioListener : Behaviour {
	}

	public class Collider : Component {
	}

	public class WheelCollider : Collider {
		internal Collider ground;

		/// <summary>
		/// The contact is whatever Engine.Ground last set, not a physics query as in Unity, and
		/// only the hit's collider is filled.
		/// </summary>
		public bool GetGroundHit (out WheelHit hit) {
			hit = new WheelHit ();
			hit.collider = ground;
			return ground;
		}
	}

	public struct WheelHit {
		public Collider collider;
	}

	public class Collision {
		public Vector3 relativeVelocity;
		public Collider collider;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class SerializeField : Attribute {
	}

	public class RequireComponent : Attribute {
		public RequireComponent (Type type) {
		}
	}

	public enum KeyCode {
		None,
		Escape
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.held == key;
		}
	}

	public static class Handheld {
		public static void Vibrate () {
			Console.WriteLine ("vibrate");
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Application {
		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.quit = true;
		}

		/// <summary>
		/// The scene is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		public static void LoadLevel (string name) {
			Engine.pending = Engine.sceneIndexes [name];
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}

	/// <summary>
	/// Kept in playerprefs.txt in the working folder, one key=value a line, written by Save.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, int> ();
				if (File.Exists (file)) {
					foreach (string line in File.ReadAllLines (file)) {
						int eq = line.LastIndexOf ('=');
						prefs [line.Substring (0, eq)] = int.Parse (line.Substring (eq + 1));
					}
				}
			}
			return prefs;
		}

		public static int GetInt (string key) {
			return GetInt (key, 0);
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return Prefs ().TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Prefs () [key] = value;
		}

		public static bool HasKey (string key) {
			return Prefs ().ContainsKey (key);
		}

		public static void Save () {
			File.WriteAllLines (file, Prefs ().Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			Prefs ().Clear ();
			Save ();
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
		float fill = 1f;

		public float fillAmount { get { return fill; } set { fill = Math.Max (0f, Math.Min (1f, value)); } }
		/// <summary>
		/// This gives a plain Transform, while Unity's property gives a RectTransform.
		/// </summary>
		public Transform rectTransform { get { return transform; } }
	}

	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction ();
}
