/*
 * A button that flips the shared music flag and swaps its on/off sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicScript : MonoBehaviour {
	public Sprite onImage;
	public Sprite offImage;
	public GameObject controller;
	private Image img;


	void Start () {
		img = GetComponent<Image>();
		if (ControllerScript.music == true) {
			img.sprite = onImage;
		} else {
			img.sprite = offImage;
		}
	}

	public void Pressed()
	{
		ControllerScript.music = !ControllerScript.music;
		if (ControllerScript.music == true){
			img.sprite = onImage;
			// Music plays only when sound is also on, matching the check in the sound button.
			if (ControllerScript.sound == true){
				controller.GetComponent<ControllerScript>().PlayMusic();
			}
		} else {
			img.sprite = offImage;
			controller.GetComponent<ControllerScript>().PauseMusic();
		}
	}
}
