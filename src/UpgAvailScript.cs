/*
 * Pulses an icon between its starting scale and 10% larger while the upgrade selected by upg is
 * on: 1 checks bubble, 2 checks tracker, and any other value checks slowTime. When that upgrade is
 * off, the icon shrinks to zero scale.
 */
using UnityEngine;

public class UpgAvailScript : MonoBehaviour {
	
	private Vector3 normSize;
	private Vector3 bigSize;
	private int dir = 1;
	public int upg = 1;
	
	//find the large and the small size
	void Awake () {
		normSize = transform.localScale;
		bigSize = normSize * 1.1f;	
	}
	
	void Update () {
		
		bool available;
		
		//bubbles
		if (upg == 1) {
			if (ControllerScript.bubble) {
				available = true;
			} else {
				available = false;
			}

		} else if (upg == 2) { 
			
			//tracker
			if (ControllerScript.tracker) {
				available = true;
			} else {
				available = false;
			}

		} else { 
			
			//slow time
			if (ControllerScript.slowTime) {
				available = true;
			} else {
				available = false;
			}
		}
		
		if (available) {
			// Clamping first brings a scale left at zero back to normal size once the upgrade
			// turns on.
			if (transform.localScale.x > bigSize.x) {
				transform.localScale = bigSize;
			} else if (transform.localScale.x < normSize.x) {
				transform.localScale = normSize;
			}

			//beat effect
			if (dir == 1) {
				if (transform.localScale.x < bigSize.x) {
					// Growth scales with timeScale, so at timeScale 1 a scale of 1.0 reaches 1.1
					// in about 20 frames.
					transform.localScale += Time.timeScale * 0.005f * new Vector3 (1, 1, 1);
				} else {
					dir *= -1;
				}
			} else {
				if (transform.localScale.x > normSize.x) {
					transform.localScale -= Time.timeScale * 0.005f * new Vector3 (1, 1, 1);
				} else {
					dir *= -1;
				}
			}
		} else {
			transform.localScale = new Vector3 (0, 0, 0);
		}
	}
}
