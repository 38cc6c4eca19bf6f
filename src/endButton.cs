/*
 * Records a death and moves the game to its end state when the player declines to continue.
 */
using UnityEngine;

public class endButton : MonoBehaviour {
	private int deadTimes;

	// Update is called once per frame
	void Update () {
	
	}
	public void endButtonClick(){
		deadTimes = PlayerPrefs.GetInt ("deadTimes", 0);
		PlayerPrefs.SetInt ("deadTimes", deadTimes + 1);
		gameMangers._instance.GameState = gameMangers.GAMESTATE_END;
		// Setting played makes gameMangers skip its one-time death effects, including its own
		// death-count increment.
		gameMangers._instance.played = true;
		gameMangers._instance.ContinueImage.gameObject.SetActive (false);
   }
}
