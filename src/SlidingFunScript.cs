/*
 * Slider callback that shows one of two messages as the value nears 1; below 0.8 it leaves the
 * text as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlidingFunScript : MonoBehaviour {
    [SerializeField] private Slider slider;
    [SerializeField] private Text textBox;

	public void OnValueChanged () {
        if (slider.value > 0.8f && slider.value < 0.99)
            textBox.text = "Almost there...";
        else if (slider.value >= 0.99)
            textBox.text = "$9.99 for DLC";
	}
}
