using UnityEngine;

// class used to spawn the popup
public class SpawnBPSubScript : MonoBehaviour {
	public GameObject BPSub;					// prefab to spawn
	public Vector3 loc;							// where to spawn it
	public Canvas myCan;						// has to be put in a canvas
	/// <summary>
	/// Shared by every spawner; callers set it just before Pressed, which the new popup reads on
	/// Start.
	/// </summary>
	public static string curText = "-";			// keeps track of what has to be on the text
	
	public void Pressed()
	{
		var clone = Instantiate (BPSub, loc, Quaternion.identity) as GameObject;
		// Parented to the canvas because UI Text only renders inside one.
		clone.transform.SetParent (myCan.transform);				// spawn it in the canvas
	}
}
