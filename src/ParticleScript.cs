using UnityEngine;

// class for particles
public class ParticleScript : MonoBehaviour {
	public float delay;

	// Use this for initialization
	void Start () {
		// Delay is set per prefab in the inspector.
		Destroy (gameObject, delay);
	}
}
