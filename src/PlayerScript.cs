using UnityEngine;

public class PlayerScript : MonoBehaviour {
	public GameObject exp;
	public GameObject controller;

	void Start () {
	
	}

	// locate mouse and find orientation of the cannon that is performed below
	void Update () {
		if (TapAreaScript.look) {
			Vector3 dir = new Vector3 (0, 0, -1);									// direction vector that points out the screen (or into it)
			Vector3 mousePosition = Input.mousePosition;
			// The z value becomes the distance used by ScreenToWorldPoint.
			mousePosition.z = transform.position.z;
			Vector3 target = Camera.main.ScreenToWorldPoint (mousePosition);
			transform.LookAt (target, dir);


			// LookAt leaves the object turned about the screen axis; this keeps only z rotation
			// and flips it so the barrel faces the touch.
			transform.eulerAngles = new Vector3 (0, 0, -transform.eulerAngles.z - 180);		

		}
	}

	// handles collisions (ends the game)
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Ball") {

			Vector3 loc = other.gameObject.transform.position;		// particle effect so the player can see his mistake when he loses
			// Negative z places the effect nearer the camera than the playfield.
			loc.z = -2;												// z coord to make sure particles appear in front
			Instantiate (exp, loc, Quaternion.identity);
			Destroy (other.gameObject);
			// Spawning stops before GameOver runs, so the score is no longer counted.
			ControllerScript.gamePlay = false;

			if(ControllerScript.sound){
				GetComponent<AudioSource>().Play ();						// sound effect
			}
			controller.GetComponent<ControllerScript>().GameOver ();

		}
	}
}
