/*
 * A singleton that persists across scenes and copies the flowchart's timeSpentInHouse integer into
 * timeInHouse on request.
 */
using UnityEngine;

using Fungus;

public class GameControl : Singleton<GameControl> {
	[SerializeField] public Flowchart theFlowChart;

	public int timeInHouse;

	void Awake () {
        DontDestroyOnLoad(transform.gameObject);
	}

	public void setTimeInHouse(){
		timeInHouse = theFlowChart.GetIntegerVariable ("timeSpentInHouse");
	}
}
