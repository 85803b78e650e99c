using UnityEngine;

public class BubbleScript : MonoBehaviour {
	private Vector3 fullSize;			// used to increase and decrease bubble
	/// <summary>
	/// Static, so the controller can start the shrink without holding a reference to this bubble.
	/// </summary>
	public static bool decrease = false;
	private bool increase;				// runs inc method
	public int cost;					// cost of powerup
	public GameObject audioObj;			// have to have a primary non-bullet object play the sound
	public GameObject BPSub;			// have to have a primary non-bullet object run the BPSub class
	
	void Start () {
		fullSize = transform.localScale;
		transform.localScale = new Vector3(0,0,0);
	}
		
	void FixedUpdate () {
		if (increase)
		{
			if(transform.localScale.x < fullSize.x)
			{
				// Growth is multiplicative, so scale must start above zero; Activate seeds it at
				// 0.01 for this reason.
				transform.localScale *= 1.2f;	// increase bubble
			}
			else
			{
				increase = false;	// stop if bubble is full size
			}
		}

		if (decrease)
		{
			// Shrinking by 0.8 never reaches zero, so below 0.05 it snaps to zero and stops.
			if(transform.localScale.x > 0.05f)
			{
				transform.localScale *= 0.8f;	// decrease bubble
			}
			else
			{
				transform.localScale = new Vector3(0,0,0); // stop if bubble is too small
				decrease = false;
			}
		}
	}

	public void Activate ()
	{
		// The controller's bubble flag blocks buying a second bubble while one is active.
		if (ControllerScript.bubble == false && ControllerScript.bp >= cost)
		{
			if (ControllerScript.sound){
				audioObj.GetComponent<AudioSource>().Play();			// sound effect
			}

			increase = true;
			decrease = false;
			// Overwrites any shrink in progress; a nonzero seed is needed for the multiplicative
			// growth to work.
			transform.localScale = new Vector3(0.01f,0.01f,0.01f);		// start bubble
			ControllerScript.bubble = true;								// have bubble in effect that spawns
			ControllerScript.bp -= cost;								// lose points for ability

			SpawnBPSubScript.curText = "-" + cost.ToString();

			BPSub.GetComponent<SpawnBPSubScript>().Pressed();			// popup icon
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Ball"){
			// Entering and leaving the trigger switch speed, so a ball inside the bubble when it
			// shrinks away may stay at half speed.
			other.GetComponent<BallScript>().HalfSpeed();	// slow down balls inside bubble lower radius
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "Ball"){
			other.GetComponent<BallScript>().NormSpeed();	// speed balls up going out of bubble lower radius
		}
	}
}
