// Stand-in for the Unity engine (UnityEngine): a plain scene of objects and components with the
// life cycle, messages, saved preferences, input and frames that the game's scripts use. It draws
// nothing; a host builds the scene and drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Scripts see the scene only through these classes, while the host adds objects, calls
	/// Engine.Frame once per frame and Engine.Reset between runs; all of this state is static and
	/// shared.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Clones a GameObject with its components and children; materials stay shared.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Unity also clones a component passed here and applies the rotation; this stub casts
			// to GameObject and ignores rotation.
			GameObject copy = ((GameObject)original).Clone(null);
			copy.name += "(Clone)";
			Engine.roots.Add(copy.transform);
			copy.transform.position = position;
			copy.Sync();
			return copy;
		}

		/// <summary>
		/// A component goes at once; a GameObject at the end of the frame.
		/// </summary>
		public static void Destroy (Object o) {
			// Unity defers a component's removal to the end of the frame too; here it leaves the
			// list at once.
			Component c = o as Component;
			if (c != null) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else {
				Engine.doomed.Add((GameObject)o);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.roots.Add(transform);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find (string name) {
			return Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive (bool value) {
			active = value;
			Sync();
		}

		public T AddComponent<T> () where T : Component, new() { return (T)Add(new T()); }

		public Component AddComponent (string className) {
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
			return Add((Component)Activator.CreateInstance(type));
		}

		Component Add (Component c) {
			c.gameObject = this;
			components.Add(c);
			Sync();
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T> () {
			if (!activeInHierarchy) {
				return default(T);
			}
			T mine = GetComponent<T>();
			return mine != null ? mine : transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// Calls the named method, private ones too, on each component; inactive objects get nothing.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			// A component lacking the method is skipped silently, whereas Unity's SendMessage logs
			// an error by default.
			if (activeInHierarchy) {
				foreach (Component c in components.ToArray()) {
					c.Call(methodName, value);
				}
			}
		}

		public void BroadcastMessage (string methodName, object value = null) {
			SendMessage(methodName, value);
			foreach (Transform t in transform.children.ToArray()) {
				t.gameObject.BroadcastMessage(methodName, value);
			}
		}

		internal GameObject Clone (Transform parent) {
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform = (Transform)copy.components[0];
			copy.transform.parentTransform = parent;
			copy.transform.children = transform.children.Select(t => t.gameObject.Clone(copy.transform).transform).ToList();
			return copy;
		}

		/// <summary>
		/// Brings each script below this object in line with whether it is now active: Awake once,
		/// then OnEnable or OnDisable.
		/// </summary>
		internal void Sync () {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				b.Sync();
			}
			foreach (Transform t in transform.children.ToArray()) {
				t.gameObject.Sync();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T>(); }
		public void BroadcastMessage (string methodName) { gameObject.BroadcastMessage(methodName); }

		internal Component CopyTo (GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			MonoBehaviour b = copy as MonoBehaviour;
			if (b != null) {
				b.awoken = b.live = b.started = false;
			}
			return copy;
		}

		internal void Call (string methodName, object value = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				// Unity logs an exception thrown by a script and goes on.
				Console.WriteLine(e.InnerException);
			}
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// In Unity setting enabled calls OnEnable or OnDisable at once; here it is a plain field,
		/// noticed only at the next Sync.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started;

		public static void print (object message) { Console.WriteLine(message); }

		/// <summary>
		/// Runs the routine to its first yield now, then a step each frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			// Yielded values such as WaitForSeconds are ignored, one step runs per frame, and the
			// routine goes on after its object is deactivated or destroyed; Unity honours both.
			if (routine.MoveNext()) {
				Engine.routines.Add(routine);
			}
		}

		internal void Sync () {
			bool on = gameObject.activeInHierarchy;
			if (on && !awoken) {
				awoken = true;
				Call("Awake");
			}
			if (on && enabled && !live) {
				live = true;
				Call("OnEnable");
			} else if (!(on && enabled) && live) {
				live = false;
				Call("OnDisable");
			}
		}
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		Vector3 angles;

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public IEnumerator GetEnumerator () { return children.GetEnumerator(); }

		public Vector3 position {
			// Parent rotation and scale are ignored, unlike Unity; only offsets add.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Kept within 0 to 360, as Unity reads angles back.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap (float angle) { return (angle % 360 + 360) % 360; }

		/// <summary>
		/// Setting it keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				Siblings().Remove(this);
				parentTransform = value;
				Siblings().Add(this);
				position = keep;
				gameObject.Sync();
			}
		}

		internal List<Transform> Siblings () { return parentTransform == null ? Engine.roots : parentTransform.children; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		/// <summary>
		/// Unity clamps t to 0 to 1; here a negative t extrapolates.
		/// </summary>
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return t >= 1 ? b : a + (b - a) * t; }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color from, Color to, float t) {
			// A negative t is not clamped, unlike Unity.
			return t >= 1 ? to : new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public static implicit operator Color32 (Color c) {
			// Channels are not clamped to 0 to 1 first, unlike Unity.
			return new Color32((byte)Math.Round(c.r * 255), (byte)Math.Round(c.g * 255), (byte)Math.Round(c.b * 255), (byte)Math.Round(c.a * 255));
		}

		/// <summary>
		/// Unity prints the float channels; this prints bytes.
		/// </summary>
		public override string ToString () { return ((Color32)this).ToString(); }
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public override string ToString () { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public class Material : Object {
		public Color color;
	}

	public class Sprite : Object { }

	public class Texture : Object { }

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component {
		public string text;
		public int fontSize;
		public Color color;
	}

	public class Camera : Behaviour {
		public Color backgroundColor;

		/// <summary>
		/// The camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			// Unity skips disabled cameras; this checks only the tag and active object.
			get { return Engine.Objects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	/// <summary>
	/// Saved preferences, kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T> (string key, T defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt (string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString (string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.keyDown == key; }
	}

	public static class Time {
		public static float deltaTime, time;
	}

	/// <summary>
	/// The host's side of the engine: the scene in order, frames and a fresh start. No script calls it.
	/// </summary>
	public static class Engine {
		internal static List<Transform> roots = new List<Transform>();
		internal static List<IEnumerator> routines = new List<IEnumerator>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static KeyCode? keyDown;

		/// <summary>
		/// Every object in scene order, inactive ones included.
		/// </summary>
		public static List<GameObject> Objects () {
			List<GameObject> all = new List<GameObject>();
			foreach (Transform root in roots) {
				Walk(root, all);
			}
			return all;
		}

		static void Walk (Transform t, List<GameObject> all) {
			all.Add(t.gameObject);
			foreach (Transform child in t.children) {
				Walk(child, all);
			}
		}

		/// <summary>
		/// One frame: Start where it is due, Update, coroutines, then the objects destroyed in it go.
		/// The key, if any, is down during this frame.
		/// </summary>
		public static void Frame (float seconds, KeyCode? key = null) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			keyDown = key;
			List<MonoBehaviour> running = Objects().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(Running).ToList();
			foreach (MonoBehaviour b in running.Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in running.Where(Running)) {
				b.Call("Update");
			}
			foreach (IEnumerator routine in routines.ToArray()) {
				if (!routine.MoveNext()) {
					routines.Remove(routine);
				}
			}
			foreach (GameObject g in doomed) {
				g.destroyed = true;
				g.Sync();
				g.transform.Siblings().Remove(g.transform);
			}
			doomed.Clear();
			keyDown = null;
		}

		static bool Running (MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		public static void Reset () {
			roots.Clear();
			routines.Clear();
			doomed.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
		}
	}
}
