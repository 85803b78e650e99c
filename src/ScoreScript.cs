/*
 * Shows elapsed game time, rounded to whole seconds, in a Text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {
	private Text txt;
	
	void Start () {
		txt = GetComponent<Text>();	
	}
	
	void Update () {
		txt.text = "Time: " + Mathf.Round (ControllerScript.score).ToString ();
	}
}
