/*
 * When the player collides with this pipe, plays the hit clip and sets the shared game state to
 * its end value.
 */
using UnityEngine;

public class pipeUpOrDown : MonoBehaviour {
    //创建音频
    public AudioClip hit;
  
	void OnCollisionEnter (Collision other) {
        if (other.gameObject.tag == "Player")
        {
            //发出音频
            AudioSource.PlayClipAtPoint(hit, transform.position);
            //游戏状态为游戏结束状态
            gameMangers._instance.GameState = gameMangers.GAMESTATE_END;
        }
    }
}
