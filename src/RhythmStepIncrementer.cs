using UnityEngine;

using Fungus;

public class RhythmStepIncrementer : MonoBehaviour {

    [SerializeField] public GameObject shoe;
    public GameObject bar;
    public Flowchart rhythmFlowchart;
    private float barY;

    /// <summary>
    /// Starting at 999 means the check below never counts a press as too soon; nothing here ever
    /// changes it.
    /// </summary>
    public float timeSinceLastPress = 999;

    void Start () {
        barY = bar.transform.position.y;
    }
	
	public void checkAndIncrement()
	{
		// The total goes up on every call, hit or miss.
		rhythmFlowchart.SetIntegerVariable("totalStepCount", rhythmFlowchart.GetIntegerVariable("totalStepCount") + 1);

		float PlayerDist = Mathf.Abs(shoe.transform.position.y - barY);

		// A press within 2 seconds of the last one, or more than 0.5 units from the bar's starting
		// Y, resets the streak to zero; otherwise the streak goes up by one.
		if(timeSinceLastPress < 2.000 || PlayerDist > 0.5) {
		
			rhythmFlowchart.SetIntegerVariable("stepCount", 0);

		} else {

			rhythmFlowchart.SetIntegerVariable("stepCount", rhythmFlowchart.GetIntegerVariable("stepCount") + 1);

		}
	}

}
