using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {
	private Text txt;
	
	void Start () {
		txt = GetComponent<Text>();	
	}
	
	void Update () {
		float num = ControllerScript.score;
		// Rounded the same way as the saved best, so the shown time matches the score that is
		// saved.
		num = Mathf.Round (num);
		string message = num.ToString ();
		txt.text = "Time: " + message;
	}
}
