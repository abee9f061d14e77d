// The start: the host's part. It sets up the scenes in code (Scenes.cs), loads one and runs the
// typed commands from standard input, one a line, printing what the scripts log.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Fungus;

public static partial class Play {
	static void Main (string[] args) {
		Start (args.Length > 0 ? args [0] : null);
		string line;
		while ((line = Console.ReadLine ()) != null) Do (line);
	}

	// A new run: clears the engine, registers the scenes, then loads SCENE (scene 0 when null).
	public static void Start (string scene) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset ();
		SaveLoad.loadedGame = new Game ();
		Register ();
		int index = scene == null ? 0 : SceneManager.scenes.FindIndex (s => s.name == scene);
		if (index < 0) {
			Console.WriteLine ("No scene named " + scene);
			return;
		}
		SceneManager.Load (index);
		Engine.Frame ();
	}

	public static void Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		GameObject target = w.Length > 1 ? Engine.objects.FirstOrDefault (go => go.name == w [1]) : null;
		try {
			if (new[] { "call", "set", "move", "show" }.Contains (w [0]) && target == null || w [0] == "click" && w.Length > 1 && target == null) {
				Console.WriteLine ("No object named " + (w.Length > 1 ? w [1] : ""));
				return;
			}
			switch (w [0]) {
			case "wait": Frames (Seconds (w [1])); break;
			case "press": Frames (1, w [1]); break;
			case "hold": Frames (Seconds (w [2]), w [1]); break;
			case "click": Frames (1, null, true, target); break;
			case "call": Call (target, w [2], w.Skip (3).ToArray ()); Frames (1); break;
			case "set":
				if (!target.GetComponents<Component> ().Any (c => Assign (c, w [2], w [3], BindingFlags.Public | BindingFlags.Instance)))
					Console.WriteLine ("No member " + w [2] + " on " + w [1]);
				Frames (1);
				break;
			case "move":
				Vector3 p = target.transform.position;
				target.transform.position = new Vector3 (float.Parse (w [2]), float.Parse (w [3]), w.Length > 4 ? float.Parse (w [4]) : p.z);
				Frames (1);
				break;
			case "load": Application.LoadLevel (w [1]); Frames (1); break;
			case "save":
				SaveLoad.Save (new Game { savegameName = w [1], currScene = SceneManager.scenes [Application.loadedLevel].name });
				Frames (1);
				break;
			case "restore":
				SaveLoad.Load (w [1]);
				Console.WriteLine ("savegameName " + SaveLoad.loadedGame.savegameName + ", currScene " + SaveLoad.loadedGame.currScene);
				Frames (1);
				break;
			case "show": Show (target, ""); break;	// reads the scene and runs no frame
			default: Console.WriteLine ("Unknown command: " + w [0]); break;
			}
		} catch (Exception e) {
			Debug.LogException (e is TargetInvocationException ? e.InnerException : e);
		}
	}

	static int Seconds (string text) { return Math.Max (1, (int)Math.Round (float.Parse (text) / 0.02)); }

	// Runs n frames with key held (the first frame with the click); a scene loaded on the way
	// ends the command once it has started.
	static void Frames (int n, string key = null, bool click = false, GameObject over = null) {
		for (int i = 0; i < n; i++) {
			Input.Set (key, click && i == 0, over);
			if (Engine.Frame ()) {
				Input.Set (null);
				Engine.Frame ();
				break;
			}
		}
		Input.Set (null);
	}

	// What a UI button or a Fungus Invoke Method does.
	static void Call (GameObject target, string method, string[] args) {
		foreach (Component c in target.GetComponents<Component> ()) {
			MethodInfo m = c.GetType ().GetMethods ().FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
			if (m != null) {
				Engine.Invoke (c, m, m.GetParameters ().Select ((p, i) => Convert (args [i], p.ParameterType)).ToArray ());
				return;
			}
		}
		Console.WriteLine ("No method " + method + " on " + target.name);
	}

	// Sets a field or property, converting text to its type, as the inspector or a typed command does.
	static bool Assign (object target, string member, object value, BindingFlags flags) {
		FieldInfo field = target.GetType ().GetField (member, flags);
		PropertyInfo property = target.GetType ().GetProperty (member, flags);
		Type type = field?.FieldType ?? property?.PropertyType;
		if (type == null) return false;
		if (value is string text) value = Convert (text, type);
		if (field != null) field.SetValue (target, value);
		else property.SetValue (target, value);
		return true;
	}

	static object Convert (string text, Type type) {
		return type.IsEnum ? Enum.Parse (type, text) : System.Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}

	static void Show (GameObject go, string indent) {
		Transform t = go.transform;
		string line = indent + go.name + (go.activeSelf ? " active" : " inactive") + " position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale;
		foreach (Component c in go.GetComponents<Component> ())
			line += c switch {
				Text text => " text \"" + text.text + "\"",
				Image image => " sprite " + Name (image.sprite),
				SpriteRenderer r => " sprite " + Name (r.sprite) + " alpha " + r.color.a,
				Collider2D box => box.isTrigger ? " trigger" : " solid",
				Animator a => string.Concat (a.parameters.Select (p => " " + p.Key + "=" + p.Value)),
				Flowchart f => string.Concat (f.variables.Select (v => " " + v.Key + "=" + v.Value)),
				Command command => " command \"" + command.GetSummary () + "\"",
				Slider slider => " value " + slider.value,
				_ => ""
			};
		Console.WriteLine (line);
		foreach (Transform child in t.children) Show (child.gameObject, indent + "  ");
	}

	static string Name (UnityEngine.Object o) { return o == null ? "none" : o.name; }
}
