/*
 * A button that flips the shared sound flag and swaps its on/off sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundScript : MonoBehaviour {
	public Sprite onImage;
	public Sprite offImage;
	public GameObject controller;
	private Image img;

	// Use this for initialization
	void Start () {
		img = GetComponent<Image>();
		if (ControllerScript.sound == true) {
			img.sprite = onImage;
		} else {
			img.sprite = offImage;
		}
	}

	public void Pressed()
	{
		ControllerScript.sound = !ControllerScript.sound;
		if (ControllerScript.sound == true){
			img.sprite = onImage;
			// Turning sound back on resumes music only if the music flag is also on; turning it
			// off always pauses music.
			if (ControllerScript.music == true){
				controller.GetComponent<ControllerScript>().PlayMusic();
			}
		} else {
			img.sprite = offImage;
			controller.GetComponent<ControllerScript>().PauseMusic();
		}
	}
}
