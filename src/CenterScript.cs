using UnityEngine;

public class CenterScript : MonoBehaviour {
	public GameObject collect;				// sound effect
	public GameObject audioObj;				// can also be used for vibration
	public int benchmark1;					// currently used to vibe at score milestones
	public int benchmark2;
	public int benchmark3;


	void OnTriggerEnter2D(Collider2D other)
	{
		// Every ball reaching the centre gives one energy point and is removed from the tracked
		// list before being destroyed.
		if (other.gameObject.tag == "Ball") {

			// incrementings
			ControllerScript.bp++;		// more energy
			Instantiate (collect, other.transform.position, Quaternion.identity);	// particle effect
			ControllerScript.enemies.Remove(other.gameObject);
			TrackerScript.trackCheck = true;

			// vibration
			if(ControllerScript.gamemode == 0)
			{
				// Milestones are checked by exact equality just after the increment, so each one
				// fires only when bp passes through that value.
				if (ControllerScript.bp == benchmark1 || ControllerScript.bp == benchmark2 || ControllerScript.bp == benchmark3)
				{
					if (ControllerScript.sound){
						audioObj.GetComponent<AudioSource>().Play();
					}
				}
				else if (ControllerScript.sound){
					// Random pitch between 2 and 3 keeps repeated pickups from sounding identical.
					GetComponent<AudioSource>().pitch = UnityEngine.Random.Range (2.0f, 3.0f);	// vary sound for more fun
					GetComponent<AudioSource>().Play ();						// normal sound effect
				}
			}
			else if (ControllerScript.sound){
				GetComponent<AudioSource>().pitch = UnityEngine.Random.Range (2.0f, 3.0f);
				GetComponent<AudioSource>().Play ();
			}

			Destroy (other.gameObject);
		}
	}
}
