using UnityEngine;
using UnityEngine.UI;

public class BPSubScript : MonoBehaviour {
	private Text txt;			// text for popup
	private Color color;		// used for fading
	public float time = 3f;		// total time
	private float timer;		// current time
	private Vector2 max;		// for UI stuff
	private Vector2 min;		// also UI stuff
	private RectTransform myPos;// used for UI
	
	// Use this for initialization
	void Start () {
		txt = GetComponent<Text> ();
		// The text comes from a static set just before spawning, so the caller must set curText
		// before calling Pressed.
		txt.text = SpawnBPSubScript.curText;		// whats currently inside curText

		timer = time;
		color = txt.color;
		myPos = ((RectTransform)GetComponent ("RectTransform"));	// way to get UI
		max = myPos.anchorMax;
		min = myPos.anchorMin;

		// Zero size delta makes the rect fill exactly the box between its anchors, so moving the
		// anchors moves the text.
		myPos.sizeDelta = new Vector2 (0, 0);
		myPos.localScale = new Vector3 (1, 1, 1);
	}
	
	void FixedUpdate () {
		if(timer > 0)
		{
			// Both anchors shift by the same amount so the box keeps its height while it slides
			// down.
			max.y -= Time.deltaTime * 0.01f;	// move text downward based off time
			min.y -= Time.deltaTime * 0.01f;
			myPos.anchorMax = max;				// have to change both values due to scaling
			myPos.anchorMin = min;

			// At 0.35 per second the alpha drops from 1 to about 0 over the default 3 seconds.
			color.a -= Time.deltaTime * 0.35f;	// fade 
			txt.color = color;

			timer -= Time.deltaTime;
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
