using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// While held, playing and with oil left, the plane flies level at x speed 8 and spends 8 oil a second.
/// On release or an empty tank the x speed goes back to 2, and bird turns gravity on again.
/// </summary>
public class RunButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	[HideInInspector]
	public bool isDown;
	[HideInInspector]
	public bool RunButtonDown;

	public void OnPointerDown (PointerEventData eventData) {
		isDown = true;
	}

	public void OnPointerUp (PointerEventData eventData) {
		isDown = false;
	}

	void Update () {
		Rigidbody rd = bird._instance.GetComponent<Rigidbody> ();
		if (isDown && gameMangers._instance.GameState == gameMangers.GAMESTATE_PLAYING && gameMangers._instance.GetOilVolume () > 0) {
			RunButtonDown = true;
			rd.useGravity = false;
			rd.velocity = new Vector3 (8, 0, 0);
			gameMangers._instance.ChangeOilVolume (8 * Time.deltaTime);
		} else if (RunButtonDown) {
			RunButtonDown = false;
			rd.velocity = new Vector3 (2, rd.velocity.y, 0);
		}
	}
}
