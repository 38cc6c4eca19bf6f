using UnityEngine;

/// <summary>
/// The panel that tells the player the gold is short. Like menu, it hides itself on start.
/// </summary>
public class nomoneyPanel : MonoBehaviour {
	public static nomoneyPanel instance;

	void Start () {
		instance = this;
		gameObject.SetActive (false);
	}

	public void Show () {
		gameObject.SetActive (true);
	}
}
