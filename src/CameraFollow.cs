using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	// A smooth camera that only follows the player if it gets to a certain distance away.

	public float xMargin = 1f;		// Distance in the x axis the player can move before the camera follows.
	/// <summary>
	/// Used as a Lerp factor times the frame time, so at 8 and 0.02 seconds the camera covers 16%
	/// of the gap each step.
	/// </summary>
	public float xSmooth = 8f;		// How smoothly the camera catches up with it's target movement in the x axis.
	public float yMargin = 1f;		// Distance in the y axis the player can move before the camera follows.
	public float ySmooth = 8f;		// How smoothly the camera catches up with it's target movement in the y axis.
	/// <summary>
	/// The clamp needs min at or below max on each axis.
	/// </summary>
	public float maxX, minX, maxY, minY;	// The maximum X, and Y values the camera can have.
	private Transform car;

    /// <summary>
    /// A car tagged "Car" has to exist when this wakes, or FindGameObjectWithTag returns null and
    /// reading transform throws.
    /// </summary>
    void Awake ()
    {
		// Setting up the reference.

		car = GameObject.FindGameObjectWithTag("Car").transform;

    }

    bool CheckXMargin ()
    {
		// Returns true if the distance between the camera and the player in the x axis is greater than the x margin.
		return Mathf.Abs(transform.position.x - car.position.x) > xMargin;
    }

	bool CheckYMargin ()
	{
		// Returns true if the distance between the camera and the player in the y axis is greater than the y margin.
		return Mathf.Abs(transform.position.y - car.position.y) > yMargin;
	}

    /// <summary>
    /// Runs in FixedUpdate, so Time.deltaTime here is the fixed step.
    /// </summary>
    void FixedUpdate ()
    {
		// Only follow while there is a car to follow.
		if (car != null)
			TrackPlayer ();
    }

	void TrackPlayer ()
	{
		// By default the target x and y coordinates of the camera are it's current x and y coordinates.
		float targetX = transform.position.x;
		float targetY = transform.position.y;

		// If the player has moved beyond the x margin...
		if(CheckXMargin())
			// ... the target x coordinate should be a Lerp between the camera's current x position and the player's current x position.
            targetX = Mathf.Lerp(transform.position.x, car.position.x, xSmooth * Time.deltaTime);

		// If the player has moved beyond the y margin...
		if(CheckYMargin())
			// ... the target y coordinate should be a Lerp between the camera's current y position and the player's current y position.
			targetY = Mathf.Lerp(transform.position.y, car.position.y, ySmooth * Time.deltaTime);

		// The target x and y coordinates should not be larger than the maximum or smaller than the minimum.
		targetX = Mathf.Clamp(targetX, minX, maxX);
		targetY = Mathf.Clamp(targetY, minY, maxY);

		// Set the camera's position to the target position with the same z component.
		transform.position = new Vector3(targetX, targetY, transform.position.z);
	}
}
