/*
 * Draws a line from this object to the nearest enemy while ControllerScript.tracker is on. Pressed
 * spends cost from the shared bp pool, turns the tracker on and sets trackCheck. Each Update then
 * picks the closest non-null enemy and moves the line's second point onto it. When nothing is
 * targeted or the tracker is off, that point moves to the origin.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class TrackerScript : MonoBehaviour {
	
	private LineRenderer line;
	private GameObject target;
	public GameObject audioObj;
	public GameObject BPSub;
	public int cost = 25;
	public static bool trackCheck = false;
	
	// Use this for initialization
	void Start () {
		line = GetComponent<LineRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		//if button is on
		if (ControllerScript.tracker) {

			//track enemies
			if (trackCheck) {
				// A target is re-chosen only while trackCheck is set; otherwise the last target is
				// kept.
				target = ClosestEnemy (ControllerScript.enemies);
			}

			//send line data
			if (target != null) {
				line.SetPosition (1, target.transform.position);
			} else {
				line.SetPosition (1, new Vector3 (0, 0, 0));
			}	
		} else {
			//turn off the laser
			line.SetPosition(1, new Vector3(0, 0, 0));
		}
	}

	//function to compare distances
	GameObject ClosestEnemy (List<GameObject> enemies) {
		float distance = Mathf.Infinity;
		Vector3 position = transform.position;
		GameObject closest = null;
		foreach (GameObject enemy in enemies)
		{
			if (enemy != null) {
				if (Vector3.Distance (position, enemy.transform.position) < distance) {
					distance = Vector3.Distance (position, enemy.transform.position);
					closest = enemy;
				}
			}
		}
		return closest;
	}
	
	//button pressed
	public void Pressed () {
		// Buying needs the tracker off and at least cost bp; for example, 30 bp with cost 25
		// leaves 5.
		if (!ControllerScript.tracker && ControllerScript.bp >= cost) {
			if (ControllerScript.sound) {
				audioObj.GetComponent<AudioSource> ().Play ();
			}
			ControllerScript.tracker = true;
			ControllerScript.bp -= cost;
			SpawnBPSubScript.curText = "-" + cost;
			//BP subtract
			BPSub.GetComponent<SpawnBPSubScript> ().Pressed ();
			trackCheck = true;
		}
	}
}
