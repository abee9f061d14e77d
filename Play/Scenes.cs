// The scenes, in build order, set up in code as the editor's scene files would hold them.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Play {
	static void Register () {
		SceneManager.scenes.Clear ();
		SceneManager.scenes.Add (("Basics", Basics));
		SceneManager.scenes.Add (("Sequences", Sequences));
	}

	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// Sets a serialized field, private or public, as the inspector does.
	static void Wire (object target, string field, object value) {
		Assign (target, field, value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}

	static void Basics () {
		Basics basics = Make ("Basics").AddComponent<Basics> ();
		basics.cubeA = Make ("CubeA").transform;
		basics.cubeB = Make ("CubeB", 3, 0).transform;
	}

	static void Sequences () {
		Make ("Sequences").AddComponent<Sequences> ().target = Make ("Target").transform;
	}
}
