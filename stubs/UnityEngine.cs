// Stand-in for the Unity engine (namespace UnityEngine): a plain host that lets the scripts run.
// Objects, components, the frame loop, input, logging and the small value types; no renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine {

public class Object {
	public virtual string name { get; set; }
	internal bool destroyed;

	// A destroyed object compares equal to null, as in Unity.
	public static bool operator == (Object a, Object b) {
		return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals (a, b);
	}
	public static bool operator != (Object a, Object b) { return !(a == b); }
	public override bool Equals (object other) { return base.Equals (other); }
	public override int GetHashCode () { return base.GetHashCode (); }

	public static Object FindObjectOfType (Type type) {
		foreach (GameObject go in Engine.objects.Where (go => go.activeInHierarchy))
			foreach (Component c in go.GetComponents<Component> ())
				if (type.IsInstanceOfType (c)) return c;
		return null;
	}

	// Keeps the object's whole hierarchy across scene loads.
	public static void DontDestroyOnLoad (Object target) {
		GameObject go = target as GameObject ?? ((Component)target).gameObject;
		go.transform.root.gameObject.kept = true;
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public int layer;
	public bool activeSelf { get; private set; } = true;
	public Transform transform { get; private set; }
	internal bool kept;
	List<Component> components = new List<Component> ();

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.objects.Add (this);
	}

	public bool activeInHierarchy {
		get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	/// <summary>
	/// Sends no OnEnable or OnDisable, unlike Unity; a behaviour of an inactive object gets Awake
	/// and Start in the first frame it is active.
	/// </summary>
	public void SetActive (bool value) { activeSelf = value; }

	public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
	public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

	/// <summary>
	/// Unity runs Awake at once inside AddComponent on an active object; here Awake waits for the
	/// next Engine.Frame, in the same frame as Start.
	/// </summary>
	public T AddComponent<T> () where T : Component, new () {
		T component = new T { gameObject = this };
		components.Add (component);
		return component;
	}

	/// <summary>
	/// Only an exact name matches here, giving the first active object in creation order; Unity's
	/// Find also accepts a slash-separated path.
	/// </summary>
	public static GameObject Find (string name) {
		return Engine.objects.FirstOrDefault (go => go.activeInHierarchy && go.name == name);
	}

	public static GameObject FindGameObjectWithTag (string tag) {
		return Engine.objects.FirstOrDefault (go => go.activeInHierarchy && go.tag == tag);
	}

	internal void Destroy () {
		destroyed = true;
		foreach (Component c in components) c.destroyed = true;
		Engine.objects.Remove (this);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

	public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }

	// This object first, then each parent up to the root.
	public T GetComponentInParent<T> () {
		for (Transform t = transform; t != null; t = t.parent) {
			T found = t.GetComponent<T> ();
			if (found != null) return found;
		}
		return default;
	}
}

public class MonoBehaviour : Component {
	internal bool awake, started;
}

public class ScriptableObject : Object {
	public static T CreateInstance<T> () where T : ScriptableObject, new () { return new T (); }
}

public class Transform : Component {
	/// <summary>
	/// These are plain world values: moving a parent leaves its children where they are, unlike
	/// Unity, where children follow.
	/// </summary>
	public Vector3 position, eulerAngles;
	public Vector3 localScale = new Vector3 (1, 1, 1);
	public List<Transform> children = new List<Transform> ();
	Transform parentTransform;

	public Transform parent {
		get { return parentTransform; }
		set {
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
		}
	}

	public Transform root { get { return parent == null ? this : parent.root; } }

	// Facing from the z angle, as in 2D.
	public Vector3 up { get { float a = eulerAngles.z * Mathf.Deg2Rad; return new Vector3 (-(float)Math.Sin (a), (float)Math.Cos (a), 0); } }
	public Vector3 right { get { float a = eulerAngles.z * Mathf.Deg2Rad; return new Vector3 ((float)Math.Cos (a), (float)Math.Sin (a), 0); } }

	/// <summary>
	/// The angles are added with no wrapping, so eulerAngles can leave 0 to 360, unlike Unity,
	/// which reports them in that range.
	/// </summary>
	public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

	// Direct children only.
	public Transform Find (string name) { return children.FirstOrDefault (c => c.name == name); }
	public Transform FindChild (string name) { return Find (name); }
}

// The host's side: the loaded objects and the frame loop.
public static class Engine {
	public static List<GameObject> objects = new List<GameObject> ();

	// Runs one frame; true when a scene was loaded at its end.
	public static bool Frame () {
		// Every frame here lasts 0.02 s and runs FixedUpdate exactly once, before the physics
		// step. In Unity, deltaTime follows real time and FixedUpdate runs on its own clock, zero
		// or more times a frame.
		Time.deltaTime = 0.02f;
		Each (b => !b.awake && (b.awake = true), "Awake");
		Each (b => !b.started && (b.started = true), "Start");
		if (Input.GetMouseButtonDown (0) && Input.over != null && Input.over.GetComponent<Collider2D> () != null)
			Send (Input.over, "OnMouseDown");
		Each (b => b.started, "FixedUpdate");
		Physics2D.Step ();
		Each (b => b.started, "Update");
		return SceneManager.LoadPending ();
	}

	// Destroys every object, kept ones too, for a new run.
	public static void Reset () {
		foreach (GameObject go in objects.ToList ()) go.Destroy ();
	}

	// Sends a message to the behaviours of active objects that are ready for it.
	static void Each (Func<MonoBehaviour, bool> ready, string message) {
		foreach (MonoBehaviour b in objects.Where (go => go.activeInHierarchy).SelectMany (go => go.GetComponents<MonoBehaviour> ()).ToList ())
			if (b != null && b.gameObject.activeInHierarchy && ready (b))
				Send (b, message);
	}

	// Calls the method of that name, private or public, as Unity's messages do.
	internal static void Send (Component target, string message, params object[] args) {
		MethodInfo method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null && method.GetParameters ().Length == args.Length)
			Invoke (target, method, args);
	}

	internal static void Send (GameObject target, string message, params object[] args) {
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour> ()) Send (b, message, args);
	}

	// A script's exception is printed and the frame goes on.
	public static void Invoke (object target, MethodInfo method, object[] args) {
		try { method.Invoke (target, args); }
		catch (TargetInvocationException e) { Debug.LogException (e.InnerException); }
	}
}

public static class Input {
	static HashSet<string> held = new HashSet<string> (), before = new HashSet<string> ();
	static bool click;
	internal static GameObject over;

	// The host sets the next frame's key held (null for none) and mouse click.
	public static void Set (string key, bool mouseClick = false, GameObject mouseOver = null) {
		before = held;
		held = key == null ? new HashSet<string> () : new HashSet<string> { key };
		click = mouseClick;
		over = mouseOver;
	}

	public static bool GetKeyDown (string name) { return held.Contains (name) && !before.Contains (name); }
	public static bool GetKey (KeyCode key) { return held.Contains (key.ToString ().Replace ("Arrow", "").ToLower ()); }
	public static bool GetMouseButtonDown (int button) { return button == 0 && click; }
}

public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

public static class Time {
	public static float deltaTime = 0.02f;
}

public static class Application {
	public static string dataPath = AppContext.BaseDirectory.TrimEnd ('/');
	public static int loadedLevel { get { return SceneManager.loaded; } }
	public static void LoadLevel (string name) { SceneManager.Request (SceneManager.scenes.FindIndex (s => s.name == name), name); }
	public static void LoadLevel (int index) { SceneManager.Request (index, index.ToString ()); }
}

public static class Debug {
	public static void Log (object message) { Console.WriteLine (message); }
	public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	public static void LogException (Exception exception) { Console.WriteLine (exception.GetType ().Name + ": " + exception.Message); }
	public static void DrawLine (Vector3 start, Vector3 end) { }
}

public static class Mathf {
	public const float Deg2Rad = (float)Math.PI / 180;
	public static float Abs (float f) { return Math.Abs (f); }
	public static float Clamp (float value, float min, float max) { return Math.Min (Math.Max (value, min), max); }
	public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp (t, 0, 1); }
}

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
	public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
	public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	public static float Dot (Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
	public override string ToString () { return Vector3.Format (x, y); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	public override string ToString () { return Format (x, y, z); }

	// Unity's "(x.x, y.y, z.z)", with no "-0.0".
	internal static string Format (params float[] axes) {
		return "(" + string.Join (", ", axes.Select (a => (Math.Round (a, 1) + 0).ToString ("F1", CultureInfo.InvariantCulture))) + ")";
	}
}

public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct Color32 {
	public byte r, g, b, a;
	public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
}

// A blank placeholder for art: only its name.
public class Sprite : Object { }

public class TextAsset : Object {
	public string text;
}

// A built player's Resources: the folder that the build copies next to the program.
public static class Resources {
	public static T Load<T> (string path) where T : TextAsset, new () {
		string file = Application.dataPath + "/Resources/" + path + ".txt";
		// This reads a plain .txt file from a Resources folder beside the program. Unity loads
		// from assets built into the player and also takes other text extensions such as .json or
		// .bytes.
		if (!System.IO.File.Exists (file)) return null;
		return new T { text = System.IO.File.ReadAllText (file) };
	}
}

public class SpriteRenderer : Component {
	public Sprite sprite;
	public Color color = new Color (1, 1, 1, 1);
}

public class Animator : Component {
	public Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
	public void SetBool (string name, bool value) { parameters [name] = value; }
	/// <summary>
	/// The trigger stays true until ResetTrigger, unlike Unity's Animator, which clears a trigger
	/// when a transition consumes it.
	/// </summary>
	public void SetTrigger (string name) { parameters [name] = true; }
	public void ResetTrigger (string name) { parameters [name] = false; }
}

// Public fields, as Unity serializes them.
public static class JsonUtility {
	static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
	/// <summary>
	/// System.Text.Json with fields included also writes public properties and skips private
	/// [SerializeField] fields; Unity does the opposite on both counts.
	/// </summary>
	public static string ToJson (object obj) { return JsonSerializer.Serialize (obj, obj.GetType (), options); }
	public static T FromJson<T> (string json) { return JsonSerializer.Deserialize<T> (json, options); }
}

public class SerializeField : Attribute { }
public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
}

namespace UnityEngine.SceneManagement {

// The host's scenes in build order: a name and the code that sets it up.
public static class SceneManager {
	public static List<(string name, Action setup)> scenes = new List<(string name, Action setup)> ();
	public static int loaded;
	static int pending = -1;

	internal static void Request (int index, string name) {
		if (index < 0 || index >= scenes.Count)
			Debug.LogError ("Scene '" + name + "' couldn't be loaded because it is not in the build.");
		else
			pending = index;
	}

	internal static bool LoadPending () {
		if (pending < 0) return false;
		Load (pending);
		return true;
	}

	// Destroys every object not kept across loads, then sets up the scene.
	public static void Load (int index) {
		pending = -1;
		foreach (GameObject go in Engine.objects.Where (go => !go.transform.root.gameObject.kept).ToList ())
			go.Destroy ();
		loaded = index;
		scenes [index].setup ();
	}
}
}
