// The scenes, in build order, set up in code as the editor's scene files would hold them.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Play {
	static void Register () {
		SceneManager.scenes.Clear ();
		SceneManager.scenes.Add (("Chat", Chat));
		SceneManager.scenes.Add (("Dialogue", Dialogue));
		SceneManager.scenes.Add (("Avatar", Avatar));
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

	static void Chat () {
		Make ("Intro").AddComponent<ShowDialogue> ();
		foreach (string who in new[] { "Alice", "Bob" })
			Make (who + "Dialogue", 0, 0, Make (who + "ChatBox")).AddComponent<Text> ();
	}

	static void Dialogue () {
		GameObject canvas = Make ("DialogueCanvas");
		canvas.AddComponent<DialogueSystem> ();
		canvas.AddComponent<ImportText> ();
		Make ("Dialogue_Text", 0, 0, canvas).AddComponent<Text> ();
		Make ("Character_Name", 0, 0, canvas).AddComponent<Text> ();
		Make ("Character_Portrait", 0, 0, canvas).AddComponent<Image> ();
		Make ("ChoiceCanvas");
		Make ("DialougeInfo").AddComponent<DialougeInfo> ().dialogueList = new[] {
			new DialougeInfo.DialogueTree { filename = "Scene1" },
			new DialougeInfo.DialogueTree { filename = "Scene2", ingameChoice = true } };
		NPCs ();
	}

	static void Avatar () {
		GameObject canvas = Make ("DialogueCanvas");
		canvas.AddComponent<DialogueCanvasScript> ();
		Make ("NPCName", 0, 0, canvas).AddComponent<Text> ();
		Make ("NPCAvatar", 0, 0, canvas).AddComponent<Image> ();
		NPCs ();
	}

	// Alice (0) and Bob (1), each with three placeholder sprites.
	static void NPCs () {
		Make ("NPCInfo").AddComponent<NPCInfo> ().npcList = new[] { NPC ("Alice"), NPC ("Bob") };
	}

	static NPCInfo.NPCCharacter NPC (string name) {
		return new NPCInfo.NPCCharacter { name = name, defaultAvatar = new Sprite { name = name + "Default" },
			excitedAvatar = new Sprite { name = name + "Excited" }, sadAvatar = new Sprite { name = name + "Sad" } };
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
