using UnityEngine;
using UnityEngine.UI;

// code for energy points
public class BPScript : MonoBehaviour {
	private Text text;
	
	// Use this for initialization
	void Start () {
		text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the static every frame, so any change to ControllerScript.bp shows up on the next
		// frame without a callback.
		text.text = "BP: " + ControllerScript.bp.ToString ();
	}
}
