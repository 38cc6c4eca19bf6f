using UnityEngine;

/// <summary>
/// The volcano's data for Down: its x position and y scale, taken in Start.
/// </summary>
public class huoshan : MonoBehaviour {
	[HideInInspector]
	public float pos_x;
	[HideInInspector]
	public float scale_y;

	void Start () {
		pos_x = transform.position.x;
		scale_y = transform.localScale.y;
	}
}
