using UnityEngine;
using UnityEngine.UI;

public class HighScoreScript : MonoBehaviour {
	private Text txt;
	public int mode;				// tells which highscore to use
	public GameObject controller;
	private ControllerScript script;

	// Use this for initialization
	void Start () {
		txt = GetComponent<Text>();	
		script = controller.GetComponent<ControllerScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		// stuff to check to avoid annoying warnings on console
		if (script.highscoreCan || script.gameOverCan) {
			if (mode == 0) {
				txt.text = PlayerPrefs.GetInt ("HighScore0").ToString ();
			} else if (mode == 1) {
				txt.text = PlayerPrefs.GetInt ("HighScore1").ToString ();
			} else {
				int big;
				if (PlayerPrefs.GetInt ("HighScore0") - PlayerPrefs.GetInt ("HighScore1") != 0) {
					// Difference divided by its own absolute value gives -1, 0 or 1, the sign of
					// which score is larger.
					big = (PlayerPrefs.GetInt ("HighScore0") - PlayerPrefs.GetInt ("HighScore1")) / Mathf.Abs (PlayerPrefs.GetInt ("HighScore0") - PlayerPrefs.GetInt ("HighScore1"));
				} else {
					big = 0;
				}
				string gameMode= string.Empty;
				switch (big) {
				case -1:
					// A higher mode 1 score counts as survival and a higher mode 0 score as
					// normal.
					gameMode = "SURVIVAL";
					break;
				case 1:
					gameMode = "NORMAL";
					break;
				case 0:
					gameMode = "N/A";
					break;
				}
				txt.text = "Your best game mode is\n" + gameMode;
			}
		}
	}
}
