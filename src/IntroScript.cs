/*
 * After 3.5 seconds, fades an image in at one alpha per second; at five seconds it loads the
 * MainGame scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroScript : MonoBehaviour {
	private Image img;
	private Color color;
	private float alpha;
	private float timer = 3.5f;
	private float lvlTimer = 5f;
	
	void Start () {
		img = GetComponent<Image>();
	}
	
	// doesnt need update
	void FixedUpdate () {
		if (timer > 0)
		{
			timer -= Time.deltaTime;
		}
		else
		{
			color = img.color;
			// Alpha reaches 1 at about 4.5 seconds.
			alpha += Time.deltaTime;
			color.a = alpha;
			img.color = color;
		}

		if (lvlTimer > 0)
		{
			lvlTimer -= Time.deltaTime;
		}
		else
		{
			Application.LoadLevel("MainGame");
		}
	}
}
