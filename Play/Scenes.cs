// The scenes, in build order, set up in code as the editor's scene files would hold them.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Fungus;

public static partial class Play {
	// The driving level asset, made once for the whole run and kept across scene loads.
	public static DrivingLevelHolder levelAsset;

	/// <summary>
	/// Start calls this on every run, after Engine.Reset. The order of the adds is the build order:
	/// House is scene 0, which Start loads when no scene is named. Application.loadedLevel indexes
	/// this list, which is how save finds the current scene's name.
	/// </summary>
	static void Register () {
		// LayerMask.layers is static and survives Engine.Reset, so the check keeps repeat runs
		// from adding the layer twice. With the eight entries the list starts with, the first add
		// gives it index 8, which NameToLayer returns for the wall in Driving.
		if (!LayerMask.layers.Contains ("Crashable")) LayerMask.layers.Add ("Crashable");
		// A ScriptableObject is not in Engine.objects, so SceneManager.Load never destroys it.
		// Every load of Driving wires this same instance until the next Start replaces it.
		levelAsset = ScriptableObject.CreateInstance<DrivingLevelHolder> ();
		// The level and exit names are the names of the objects Driving makes: DrivingLevel1,
		// ExitNorth and ExitSouth.
		DrivingLevelSerializable level = new DrivingLevelSerializable { drivingLevelName = "DrivingLevel1" };
		level.exitList.Add (new DrivingLevelSerializable.Exit { exitName = "ExitNorth" });
		level.exitList.Add (new DrivingLevelSerializable.Exit { exitName = "ExitSouth" });
		levelAsset.levelList.Add (level);
		// This list is static too, so without the clear each run would append another ten entries
		// behind the old ones.
		SceneManager.scenes.Clear ();
		SceneManager.scenes.Add (("House", House));
		SceneManager.scenes.Add (("Driving", Driving));
		SceneManager.scenes.Add (("Chat", Chat));
		SceneManager.scenes.Add (("Dialogue", Dialogue));
		SceneManager.scenes.Add (("Avatar", Avatar));
		SceneManager.scenes.Add (("Cutscene", Cutscene));
		SceneManager.scenes.Add (("Rhythm", Rhythm));
		SceneManager.scenes.Add (("Slider", Slider));
		SceneManager.scenes.Add (("Basics", Basics));
		SceneManager.scenes.Add (("Sequences", Sequences));
	}

	/// <summary>
	/// In this host, position is a plain world value that setting a parent does not alter, so x and
	/// y stay world coordinates even for a child, and z is always 0. The GameObject constructor
	/// adds the object to Engine.objects, so it takes part in the next frame.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// Sets a serialized field, private or public, as the inspector does.
	static void Wire (object target, string field, object value) {
		// Assign returns false when no field or property has that name, and Wire drops that
		// result, so a misspelled name sets nothing and prints nothing. GetField with NonPublic
		// does not see private fields declared in a base class. String values are converted to the
		// member's type; null and other objects are set as they are.
		Assign (target, field, value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}

	/// <summary>
	/// GameControl gets the flowchart by direct reference, and timeSpentInHouse starts at 0.
	/// </summary>
	static void House () {
		Flowchart flowchart = Make ("Flowchart").AddComponent<Flowchart> ();
		flowchart.SetIntegerVariable ("timeSpentInHouse", 0);
		Make ("GameControl").AddComponent<GameControl> ().theFlowChart = flowchart;
	}

	/// <summary>
	/// The car's box is 1 by 2. Against ExitNorth's 4 by 1 box at y 6, Overlaps needs |dy|·2 &lt; 3
	/// and |dx|·2 &lt; 5, so the car enters the trigger once its centre passes y 4.5 within x ±2.5.
	/// The wall at (10, 5) and the blocking object at (-10, 0) are solid, so touching either puts
	/// the car back and zeroes its velocity.
	/// </summary>
	static void Driving () {
		GameObject car = Make ("Car");
		car.tag = "Car";
		car.AddComponent<Rigidbody2D> ();
		car.AddComponent<BoxCollider2D> ().size = new Vector2 (1, 2);
		car.AddComponent<DrivingScript> ();
		GameObject camera = Make ("Camera");
		camera.transform.position = new Vector3 (0, 0, -10);
		CameraFollow follow = camera.AddComponent<CameraFollow> ();
		follow.minX = follow.minY = -50;
		follow.maxX = follow.maxY = 50;
		GameObject level = Make ("DrivingLevel1");
		Wire (level.AddComponent<LevelControl> (), "levelHolder", levelAsset);
		Exit (level, "ExitNorth", 6, "nextScene", "Chat");
		Exit (level, "ExitSouth", -6, "crashCar", null);
		GameObject wall = Make ("Wall", 10, 5);
		wall.tag = "Crashable";
		// After Register the layer is 8, so a raycast mask must include 1 << 8 for
		// Physics2D.Raycast to hit this wall.
		wall.layer = LayerMask.NameToLayer ("Crashable");
		wall.AddComponent<BoxCollider2D> ().size = new Vector2 (4, 1);
		GameObject blocking = Make ("BlockingObject", -10, 0);
		blocking.AddComponent<BoxCollider2D> ().size = new Vector2 (4, 4);
		blocking.AddComponent<BlockingObjectScript> ();
	}

	// A half-transparent trigger across the road.
	static void Exit (GameObject level, string name, float y, string type, string nextScene) {
		// The exit is parented to the level so Show lists it under DrivingLevel1; its y is still a
		// world y, as Make sets it.
		GameObject exit = Make (name, 0, y, level);
		SpriteRenderer sprite = exit.AddComponent<SpriteRenderer> ();
		sprite.sprite = new Sprite { name = "Exit" };
		sprite.color = new Color (1, 1, 1, 0.5f);
		BoxCollider2D box = exit.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (4, 1);
		box.isTrigger = true;
		ExitObjectScript script = exit.AddComponent<ExitObjectScript> ();
		// The type and next scene arrive as strings and go through Convert to the field's type.
		// ExitSouth's null next scene is set as null, without conversion.
		Wire (script, "exitType", type);
		Wire (script, "nextSceneName", nextScene);
		// This sprite has only a name, which Show prints when a renderer holds it.
		Wire (script, "notPassableSprite", new Sprite { name = "Blocked" });
	}

	/// <summary>
	/// For each name, the chat box is made first as the argument, and its dialogue text object
	/// becomes its child; for example, AliceDialogue sits under AliceChatBox.
	/// </summary>
	static void Chat () {
		Make ("Intro").AddComponent<ShowDialogue> ();
		foreach (string who in new[] { "Alice", "Bob" })
			Make (who + "Dialogue", 0, 0, Make (who + "ChatBox")).AddComponent<Text> ();
	}

	/// <summary>
	/// The text, name and portrait objects are direct children of DialogueCanvas, which is what a
	/// Transform.Find on the canvas reaches. ChoiceCanvas is an empty top-level object.
	/// </summary>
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
		// Each sprite name joins the NPC's name and a mood, for example "BobSad", which is what
		// Show prints for an image holding it.
		return new NPCInfo.NPCCharacter { name = name, defaultAvatar = new Sprite { name = name + "Default" },
			excitedAvatar = new Sprite { name = name + "Excited" }, sadAvatar = new Sprite { name = name + "Sad" } };
	}

	static void Cutscene () {
		GameObject dancer = Make ("Dancer");
		dancer.AddComponent<CutsceneTest> ();
		// The 1 by 1 default box is what lets a click command reach the dancer: Engine.Frame sends
		// OnMouseDown only to an object with a Collider2D.
		dancer.AddComponent<BoxCollider2D> ();
		GameObject flowchart = Make ("Flowchart");
		flowchart.AddComponent<Flowchart> ();
		// This component sits beside the Flowchart, whose stub runs the Command components of its
		// own object in order. The animator it is given belongs to the dancer.
		ResetAnimTrigger reset = flowchart.AddComponent<ResetAnimTrigger> ();
		reset.animator = dancer.AddComponent<Animator> ();
		reset.parameterName = "Jump";
	}

	static void Rhythm () {
		Flowchart flowchart = Make ("RhythmFlowchart").AddComponent<Flowchart> ();
		flowchart.SetIntegerVariable ("totalStepCount", 0);
		flowchart.SetIntegerVariable ("stepCount", 0);
		RhythmStepIncrementer rhythm = Make ("Rhythm").AddComponent<RhythmStepIncrementer> ();
		rhythm.rhythmFlowchart = flowchart;
		// Bar and Shoe are empty objects at the origin, so any movement of them comes from the
		// script.
		rhythm.bar = Make ("Bar");
		rhythm.shoe = Make ("Shoe");
	}

	static void Slider () {
		Slider slider = Make ("Slider").AddComponent<Slider> ();
		SlidingFunScript fun = Make ("SlidingFun").AddComponent<SlidingFunScript> ();
		Wire (fun, "slider", slider);
		Wire (fun, "textBox", Make ("SliderText").AddComponent<Text> ());
		// The stub Slider calls onValueChanged only when the value really changes. For example,
		// "set Slider value 0.5" converts the text to 0.5, the setter fires and OnValueChanged
		// runs, while setting 0 first does nothing because the value already is 0.
		slider.onValueChanged += value => fun.OnValueChanged ();
	}

	static void Basics () {
		Basics basics = Make ("Basics").AddComponent<Basics> ();
		basics.cubeA = Make ("CubeA").transform;
		// CubeB starts 3 units to the right of CubeA, which is at the origin.
		basics.cubeB = Make ("CubeB", 3, 0).transform;
	}

	static void Sequences () {
		// The Target object is made in the same statement, so Sequences holds its transform before
		// the first frame sends Awake.
		Make ("Sequences").AddComponent<Sequences> ().target = Make ("Target").transform;
	}
}
