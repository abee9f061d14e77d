using UnityEngine;

public class BlockingObjectScript : MonoBehaviour
{

    void Start()
    {
		//if you stay in the house too long, alleyway will be activated
		if (Singleton<GameControl>.Instance != null) {

			// Runs only in Start, so the value read from GameControl at scene load decides it; a
			// value of 5 or more hides this object, 4 or less keeps it.
			if (Singleton<GameControl>.Instance.timeInHouse > 4) {		//If you stay in the house for 5 hours, the blocking object disappears
				Debug.Log ("Too long! Alleyway is activated!");
				gameObject.SetActive (false);
			}
		}
    }

}
