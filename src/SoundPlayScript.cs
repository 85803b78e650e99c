/*
 * Plays its own AudioSource on press, if present and sound is on.
 */
using UnityEngine;

public class SoundPlayScript : MonoBehaviour {

	public void Pressed()
	{
		AudioSource temp = GetComponent<AudioSource> ();
		if (temp != null) {
			if (ControllerScript.sound) {
				temp.Play ();
			}
		}
	}
}
