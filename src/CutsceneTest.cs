using UnityEngine;

public class CutsceneTest : MonoBehaviour {

	/// <summary>
	/// Seconds since the first mouse click on this object; it stays at zero until then, so no
	/// prompt appears before the click.
	/// </summary>
	private float timeCounter;				//time to count

	private bool runTime;					//to check if i need to run the timer (i chose to run timer on mouse click, but can change to on level start)
	private bool rightPressed;				//when right arrow is pressed, changes to true
	/// <summary>
	/// Each flag latches once its message has printed, so the message does not repeat every frame
	/// while the counter stays past that mark.
	/// </summary>
	private bool moreThan2, moreThan5, moreThan7;			//these 3 bools are to make the debug only print once
	private bool upPressed, downPressed;		//for the up down part

	// Use this for initialization
	void Start () {
		timeCounter = 0f;
		rightPressed = false;
		moreThan2 = false;
		moreThan5 = false;
		moreThan7 = false;
		upPressed = false;
		downPressed = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (runTime) {
			timeCounter += Time.deltaTime; 
		}

		//first button to press
		if (timeCounter > 2f && !moreThan2) {
			moreThan2 = true;
			Debug.Log ("PRESS RIGHT!");
		}
		// The right arrow only counts strictly between 2 and 5 seconds; a press at other times
		// does nothing.
		if (timeCounter >2f && timeCounter < 5f) {
			if (Input.GetKeyDown ("right")) {
				Debug.Log ("SHAKE IT");
				GetComponent<Animator> ().SetBool ("TestBoolean", true);		//animator part
				rightPressed = true;
			}
		} 
		//if true time counter passed 5 but right was not pressed
		if (timeCounter > 5f && !rightPressed && !moreThan5) {
			Debug.Log ("Y U SO SLOW?");
			moreThan5 = true;
		}


		//next part to press after right was pressed
		if (timeCounter > 7f && !moreThan7) {
			Debug.Log ("PRESS UP THEN DOWN");
			moreThan7 = true;
		}
		// Up only counts strictly between 7 and 10 seconds, and down only after up within that
		// same window.
		if (timeCounter > 7f && timeCounter < 10f) {
			if (Input.GetKeyDown ("up")) {
				Debug.Log ("OTHER WAY TOO");
				upPressed = true;
			} 
		}
		if (timeCounter > 7f && timeCounter < 10f && upPressed) {
			if(Input.GetKeyDown("down")){
				Debug.Log ("HEY MACARENA");
				downPressed = true;
				GetComponent<Animator> ().SetBool ("TestBoolean", false);		//animator part
				GetComponent<Animator> ().SetBool ("CircularGo", true);			//animator part
			}
		}
	}

	/// <summary>
	/// Needs a collider on this object for Unity to send mouse clicks.
	/// </summary>
	void OnMouseDown(){
		runTime = true;
		Debug.Log ("START");
	}
}
