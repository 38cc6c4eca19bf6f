using UnityEngine;

/// <summary>
/// The tutorial's fuel, reached through oilTeach; it starts at 70 like the game's.
/// </summary>
public class teachOil : MonoBehaviour {
	public static teachOil oilTeach;
	public float oilValue = 70;

	void Awake () {
		oilTeach = this;
	}
}
