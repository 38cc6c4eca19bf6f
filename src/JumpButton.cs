using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On press, while playing and with oil left, the plane gets an upward speed of 5 and spends 10 oil.
/// </summary>
public class JumpButton : MonoBehaviour, IPointerDownHandler {

	public void OnPointerDown (PointerEventData eventData) {
		if (gameMangers._instance.GameState == gameMangers.GAMESTATE_PLAYING && gameMangers._instance.GetOilVolume () > 0) {
			Rigidbody rd = bird._instance.GetComponent<Rigidbody> ();
			rd.velocity = new Vector3 (rd.velocity.x, 5, rd.velocity.z);
			gameMangers._instance.ChangeOilVolume (10);
		}
	}
}
