/*
 * Revives the player after a game end, either by paying 100 gold from PlayerPrefs or through Vedio
 * with no cost. Continue moves the player to height 1.78, reactivates it and pushes it forward. It
 * then starts two coroutines: three seconds of the "wudi" flag on bird and the animator, and half
 * a second with unGravity set. Finally it sets the game state back to playing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class back : MonoBehaviour {
    public GameObject player;
    public static int firstEnd=0;
    GameObject playerEmpty;
    public static back _instance;
	// Use this for initialization
	void Awake () {
        _instance = this;
        // Resets the time scale to 1 because WaitForSeconds runs on scaled time, so a scale of 0
        // would keep the coroutines below from ever finishing.
        Time.timeScale=1;
        playerEmpty=player.transform.GetChild(0).gameObject;
    }
    public void Wudi(int time)
    {
        StartCoroutine(WudiFor(time));
    }

    IEnumerator WudiFor(float waitTime)
    {
		bird._instance.isWudi=true;
        player.GetComponent<Animator>().SetBool("wudi",true);
        yield return new WaitForSeconds(waitTime);
        player.GetComponent<Animator>().SetBool("wudi", false);
		bird._instance.isWudi=false;
    }

    public void ContinueClick()
    {
        // With less than 100 gold nothing is deducted, and the no-money panel is shown instead.
        if (PlayerPrefs.GetFloat("gold") >= 100)
        {
			bird._instance.transform.localScale=new Vector3(0.33f,0.21f,0.211f);
            float gold = PlayerPrefs.GetFloat("gold") - 100;
            PlayerPrefs.SetFloat("gold", gold);
            Continue();
        }
        else
        {
            nomoneyPanel.instance.Show();
        }

    }
    public void Vedio()
    {
        Continue();
    }
    public void Continue()
    {
        firstEnd=1;
        var a = player.transform.position;
        player.transform.position=new Vector3(a.x,1.78f,a.z);
        player.gameObject.SetActive(true);
        player.GetComponent<Rigidbody>().velocity = new Vector3(2, 0, 0);
        StartCoroutine(WudiFor(3));
		StartCoroutine(Wait(0.5f));
        gameMangers._instance.ChangeOilVolume(-30);
        gameMangers._instance.GameState=gameMangers.GAMESTATE_PLAYING;
        gameMangers._instance.ContinueImage.gameObject.SetActive(false);
    }

	IEnumerator Wait(float seconds){
		bird._instance.unGravity=true;
		yield return new WaitForSeconds (seconds);
		bird._instance.unGravity=false;
	}
}
