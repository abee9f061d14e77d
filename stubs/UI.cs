// Stand-in for Unity's UI (namespace UnityEngine.UI): the text, image and slider that the scripts
// read and set; nothing is drawn.
using System;

namespace UnityEngine.UI {

public class Text : MonoBehaviour {
	public string text = "";
}

public class Image : MonoBehaviour {
	public Sprite sprite;
}

public class Slider : MonoBehaviour {
	float current;
	// What the scene wires to the slider's value-changed event.
	public Action<float> onValueChanged;

	public float value {
		get { return current; }
		set {
			if (value == current) return;
			current = value;
			onValueChanged?.Invoke (value);
		}
	}
}
}
