using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// The spin is time-based at 1000 degrees per second, scaled by deltaTime in FixedUpdate.
		transform.Rotate (0.0f, 1000.0f * Time.deltaTime, 0.0f);

	}
}
