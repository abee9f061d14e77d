/*
 * Drives a top-down 2D car with the arrow keys using Rigidbody2D forces, and reloads the current
 * scene when the car hits an object tagged Crashable fast enough. Crashes are detected in two
 * ways. Each frame a forward raycast looks for the Crashable layer, with a per-axis speed limit of
 * 3. Contact collisions use a lower limit of 2.5.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class DrivingScript : MonoBehaviour {
    private Rigidbody2D rb;
    [SerializeField] private float thrust = 20;
    [SerializeField] private float rotation = 0.2f;
	[SerializeField] private float oppThrust = 1;
	[SerializeField] private float dist = 7.0f;
    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody2D>();
    }
	
    // Update is called once per frame
	void Update() {
		int layerIndex = LayerMask.NameToLayer("Crashable");
		// Turns the layer index into a single-bit mask so the raycast only reports colliders on
		// that layer; for example, layer 8 gives 256.
		int layerBit = 1 << layerIndex;

		// Draws the same forward ray that the raycast below checks, so the Scene view shows its
		// reach.
		Debug.DrawLine ( transform.position, (transform.position + transform.up * dist) );

		RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up, dist, layerBit);

		if (hit && hit.collider.gameObject.tag == "Crashable") {
			Debug.Log (rb.velocity);
			// Each axis of velocity is tested separately, not the total speed, so a velocity of
			// (2.9, 2.9) does not crash even though its speed is about 4.1.
			if(System.Math.Abs(rb.velocity.y) > 3 || System.Math.Abs(rb.velocity.x) > 3){
				Debug.Log("crashed in front!");
				Crashed();
			}
		}
	}

	void FixedUpdate()
	{
		if (Input.GetKey (KeyCode.UpArrow)) {
			rb.AddForce (transform.up * thrust);
		}

		if (Input.GetKey (KeyCode.DownArrow)) 
		{
			rb.AddForce (-transform.up * thrust);
		}
			
		if (Input.GetKey (KeyCode.RightArrow)) {
			// Turning is scaled by forward speed, so a car at rest cannot turn and a reversing car
			// turns the opposite way.
			transform.Rotate (new Vector3 (0f, 0f, -rotation * ForwardSpeed ()));
			rb.AddForce (transform.right * ForwardSpeed () * oppThrust);
		}

		if (Input.GetKey (KeyCode.LeftArrow)) {
			transform.Rotate (new Vector3 (0f, 0f, rotation * ForwardSpeed ()));
			rb.AddForce (-transform.right * ForwardSpeed () * oppThrust);
		}
	}
	
	float ForwardSpeed(){
		// Signed speed along the car's facing: positive when moving forward, negative in reverse.
		return Vector2.Dot(rb.velocity, transform.up);
	}

	void OnCollisionEnter2D(Collision2D hit){
		if (hit.gameObject.tag == "Crashable") {
			Debug.Log (rb.velocity);
			Debug.Log ("Crashed!");
			if(System.Math.Abs(rb.velocity.y) > 2.5f || System.Math.Abs(rb.velocity.x) > 2.5f) {
				Crashed();
			} else {
				Debug.Log("Not fast enough to crash...");
			}
		}
    }

    void Crashed()
    {
		// Reloading the scene that is already loaded resets the car and the level to their
		// starting state.
		Application.LoadLevel(Application.loadedLevel);
	}

	void OnCollisionExit2D(Collision2D coll){
		Debug.Log ("exit");
	}
}
