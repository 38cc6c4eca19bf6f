using UnityEngine;

/// <summary>
/// Sits on each background segment: the segment's enemy, and the difficulty (0 normal) set in the scene.
/// </summary>
public class Up : MonoBehaviour {
	public static Up up;
	public GameObject enemy;
	public int difficulty;

	void Awake () {
		up = this;
	}
}
