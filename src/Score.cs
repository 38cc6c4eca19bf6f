/*
 * Places a scoring trigger at the x of whichever pipe, up or down, lies further right. When the
 * player leaves it, the trigger plays the sound and adds a point unless the game has ended.
 */
using UnityEngine;

public class Score : MonoBehaviour{
    //上下水管的触发状态
    public Transform up, down;
    //Score的触发状态
    private float triggerPosX;
 
	// Use this for initialization
	void Start () {
        //确定分数生成的方向最远是上水管还是下水管
        triggerPosX = up.position.x > down.position.x ? up.position.x : down.position.x;
        //获取分数出于X轴的位置
        transform.position = new Vector3(triggerPosX, 0, 0);
	}
    //触发状态执行小鸟与响声
    void OnTriggerExit(Collider other)
    {
        // Counting on exit means the point lands once the player has passed through.
        if (other.tag == "Player")
        {
            AudioSource audio = GetComponent<AudioSource>();
            //脚本记录的游戏状态不等于游戏结束状态并且响声播放
            if(gameMangers._instance.GameState!=gameMangers.GAMESTATE_END)
            {
                audio.Play();
                gameMangers._instance.score++;
            }
        }
    }
}
