using UnityEngine;

public class NewHSScript : MonoBehaviour {
	public static bool vis = false;		// if it is visible or not
	public Vector3 normSize;
	public Vector3 smallSize;
	
	private int dir = -1;				// used to decide if the asset is getting bigger or smaller

	void Awake () {
		// Awake captures the scene size before any Update can hide it by setting the scale to
		// zero.
		normSize = transform.localScale;
		smallSize = normSize * 0.8f;
	}
	
	void Update () {
		if (vis)	
		{
			// Clamping first brings the scale back into range after it was zeroed while hidden.
			if(transform.localScale.x > normSize.x)
			{
				transform.localScale = normSize;
			}
			else if (transform.localScale.x < smallSize.x)
			{
				transform.localScale = smallSize;
			}

			// bobbing indicator
			if(dir == 1)
			{
				if (transform.localScale.x <  normSize.x)
				{
					// Grows at 0.25 units per second until it reaches normal size, then reverses.
					transform.localScale += Time.deltaTime * 0.25f * new Vector3(1,1,1);
				}
				else
				{
					dir *= -1;					// change direction
				}
			}
			else
			{
				if(transform.localScale.x > smallSize.x)
				{
					transform.localScale -= Time.deltaTime * 0.25f * new Vector3(1,1,1);
				}
				else
				{
					dir *= -1;					// change direction
				}
			}
		}
		else
		{
			transform.localScale = new Vector3 (0, 0, 0);		// make it small and hidden when off
		}
	}
}
