/*
 * Expands and fades a sprite each physics step until it is destroyed.
 */
using UnityEngine;

public class CollectScript : MonoBehaviour {
	private Vector3 startSize;
	private Color color;
	
	void Start () {
		startSize = transform.localScale;
		color = GetComponent<SpriteRenderer>().color;
		Destroy (gameObject, 0.4f);
	}
	
	void FixedUpdate () {
		transform.localScale += startSize * Time.deltaTime * 30;
		// Alpha falls 5 per second, so it is invisible after 0.2 seconds.
		color.a -= Time.deltaTime * 5;
		GetComponent<SpriteRenderer>().color = color;
	}
}
