using UnityEngine;

public class BallScript : MonoBehaviour {
	public float speed = 2;
	private Vector3 myVelocity;

	// Use this for initialization
	void Start () {
		Vector3 center = new Vector3(0,0,0);			// center of screen
		// Balls always aim at the world origin, so spawn points must not be at the origin or the
		// direction has zero length.
		myVelocity = center - transform.position;		// direction vector
		myVelocity.Normalize();							// make it length of one
		GetComponent<Rigidbody2D>().velocity = myVelocity * speed;	// have object go in the direction

		// The enemies list must already exist, which ControllerScript.Start guarantees by creating
		// it.
		ControllerScript.enemies.Add(gameObject);		// contoller keeps track of all the balls
		TrackerScript.trackCheck = true;				// need tracker to update
	}

	public void HalfSpeed ()
	{
		// Velocity is recomputed from the stored direction rather than halved in place, so
		// repeated calls never stack.
		GetComponent<Rigidbody2D>().velocity = myVelocity * speed * 0.5f;		// make ball half speed
	}

	public void NormSpeed ()
	{
		GetComponent<Rigidbody2D>().velocity = myVelocity * speed;				// make ball full speed
	}
}
