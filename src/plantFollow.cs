/*
 * Moves a background piece at a set speed during play and the menu state. Once the piece falls 17
 * units behind the plane, it is moved 57 units ahead so the background repeats.
 */
using UnityEngine;

public class plantFollow : MonoBehaviour
{


	public float speed;
	public Transform bird;
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		if (gameMangers._instance.GameState == gameMangers.GAMESTATE_PLAYING || gameMangers._instance.GameState == gameMangers.GAMESTATE_MENU) {
			GetComponent<Rigidbody> ().velocity = new Vector3 (speed, 0, 0);
		} else {
			GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		}
		//判断距离来改变背景图片
		if (transform.position.x - bird.transform.position.x < -17) {
			transform.position = new Vector3 (transform.position.x + 57, transform.position.y, transform.position.z);
		}
	}
}
