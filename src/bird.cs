/*
 * Controls the player's plane for one run. Awake slides the plane in from the left, and the
 * tween's completion calls getLife, which moves gameMangers to the playing state. While playing,
 * Update turns horizontal position into the score, spawns oil and bomb pickups ahead of the plane
 * on timers, and handles the flip-gravity effect. Trigger contacts add oil, toggle the flip
 * effect, roll a random bomb effect (shrink, grow, area blast or dash), or send gameMangers to the
 * continue or end state. The flags run and isWudi are shared between Update, the trigger handler
 * and the dash and size coroutines, which set and clear them on timers.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class bird : MonoBehaviour {

	public static bird _instance;
	public GameObject[] bgs;
	[HideInInspector]
	public bool run;
	private float times=0;		//吃油计时
	private float bombTime=0;		//扔炸弹计时
	private float oilValue;
	[HideInInspector]
	public bool change;				//吃到颠倒药丸
	[HideInInspector]
	public bool unGravity;			//无重力
	public RunButton RunButton;
	public JumpButton jumpButton;
	private float distance;			//距离
	private float scoredistance;	//计分距离
	public Image TishImage;
	private BoxCollider box;		//角色碰撞体
	private GameObject playerEmpty; //角色空子物体
	private int firstEnd = 0;			//是否是续命后的游戏
	private AudioSource explosion;
	private int birdType;			//角色类型

	public GameObject[] planeScrew; 	//螺旋桨
	public Sprite[] planeSprite;		//角色图像
	[HideInInspector]
	public bool isWudi;				//无敌转换

	public GameObject explosionParticle;	//爆炸特效
	public AudioClip[] audios;				//音乐组
	private AudioSource flySource;
	public GameObject bombPrefab;		//炸弹预制体
	public GameObject oilPrefab;		//油预制体
	public Sprite breakEnemy;			//炸弹碰撞到敌人后生成的新图片
	public backgroundFollow background;  //背景脚本
	public RectTransform[] black;		//黑边
	private bool explosions=true;
	private Coroutine sizeRoutine;		//正在进行的大小变化
	private Coroutine dashRoutine;		//正在进行的冲刺

	void Awake () {
		_instance = this;

		// The plane starts far off to the left and is tweened to x = -8 over 4.2 s. Only when the
		// tween completes does getLife start play.
		transform.position = new Vector3 (-38.5f, 1.78f, -1);
		transform.DOMove (new Vector3 (-8, 1.79f, -1), 4.2f).OnComplete(getLife);

		// The black bars start sliding at 3.8 s and finish at 4.6 s, which is 0.4 s after play
		// begins.
		Invoke ("Mask", 3.8f);

		playerEmpty = transform.GetChild (0).gameObject;

		flySource = GetComponent<AudioSource> ();
		// The explosion sound plays from the Main Camera's AudioSource, so it is still heard after
		// the plane is hidden.
		explosion = GameObject.Find ("Main Camera").GetComponent<AudioSource> ();
		TishImage.gameObject.SetActive (false);
	}

	void Start () {
		//开启全部敌人的无敌
		back._instance.Wudi (6);
		// The stored plane type, default 0, indexes audios, planeSprite and planeScrew, so those
		// arrays must have an entry for every type that can be stored.
		birdType = PlayerPrefs.GetInt ("birdType",0);

		flySource.clip = audios [birdType];
		flySource.Play ();
		switch (birdType) {
		case 0:
			GetComponent<SpriteRenderer> ().sprite = planeSprite [0];
			planeScrew [0].SetActive (true);
			break;
		case 1:
			GetComponent<SpriteRenderer> ().sprite = planeSprite [1];
			planeScrew [1].SetActive (true);
			break;
		case 2:
			GetComponent<SpriteRenderer> ().sprite = planeSprite [2];
			planeScrew [2].SetActive (true);
			break;
		case 3:
			GetComponent<SpriteRenderer> ().sprite = planeSprite [3];
			planeScrew [3].SetActive (true);
			break;
		case 4:
			GetComponent<SpriteRenderer> ().sprite = planeSprite [4];
			planeScrew [4].SetActive (true);
			// Type 4 turns on two propeller objects, indices 4 and 5, so planeScrew needs at least
			// six entries.
			planeScrew [5].SetActive (true);
			break;

		}
		firstEnd = 0;
		oilValue = gameMangers._instance.GetOilVolume ();
		times = 0;
		bombTime = 0;
	}
	void Update () {
		// The A key turns on invincibility and nothing here turns it off again. Only the end of
		// DashFor, back's WudiFor or SizeChange clears it.
		if (Input.GetKeyDown(KeyCode.A)) {
			isWudi = true;
		}
		if (gameMangers._instance.GameState == gameMangers.GAMESTATE_PLAYING) {
			//计算距离
			distance = transform.position.x + 8;
			if (distance < 0) {
				distance = 0;
			}
			// The score is ten times the distance past x = -8, truncated. For example, x = 4.35
			// gives a distance of 12.35 and a score of 123. Positions left of -8 score 0.
			gameMangers._instance.score = (int)(distance * 10);
		
			//扔油计时
			times += Time.deltaTime;

			//扔炸弹计时
			bombTime += Time.deltaTime;

			// A timer only resets once it passes its limit. So an oil pickup appears about every
			// 10 s and a bomb about every 14 s, each placed 14 to 20 units ahead of the plane at a
			// height from 0 to 6.
			if (times > 10) {
				times = 0;
				float planeX = transform.position.x;
				Instantiate (oilPrefab, new Vector3 (UnityEngine.Random.Range (planeX+14, planeX+20), UnityEngine.Random.Range (0, 6), 0), Quaternion.identity);
			}
			//14秒扔炸弹
			if (bombTime >14 )
			{
				bombTime = 0;
				float planeX = transform.position.x;
				Instantiate (bombPrefab, new Vector3 (UnityEngine.Random.Range (planeX+14, planeX+20), UnityEngine.Random.Range (0, 6), 0), Quaternion.identity);
			}

			// While a dash is running (run true), none of the gravity handling runs, so the dash's
			// fixed velocity and zero gravity are left alone.
			if (!run) {
				//更改重力所用代码
				if (change && !RunButton.RunButtonDown) {
					// With the flip effect on and the run button released, gravity is off and an
					// upward force of 5 is added every frame, so the plane keeps rising.
					GetComponent<Rigidbody> ().useGravity = false;
					GetComponent<Rigidbody> ().AddForce (0, 5, 0);
				} else if (!change && !RunButton.RunButtonDown && !unGravity) {
					GetComponent<Rigidbody> ().useGravity = true;
				}

				if (change) {
					TishImage.gameObject.SetActive (true);
				} else {
					TishImage.gameObject.SetActive (false);
				}
			} else {
				//在无敌开始时游戏暂停，所以取消按钮的接通
				RunButton.isDown = false;
			}
		}
	}
	void Mask()
	{
		black [0].DOLocalMove (new Vector3 (0, 594, 0), 0.8f);
		black [1].DOLocalMove (new Vector3 (0, -594, 0), 0.8f);
	}
	/// <summary>
	/// Called from the entry tween's OnComplete. It starts play by showing the buttons and giving
	/// the plane gravity and a forward speed of 2.
	/// </summary>
	public void getLife()
	{
		gameMangers._instance.GameState = gameMangers.GAMESTATE_PLAYING;
		jumpButton.gameObject.SetActive (true);
		RunButton.gameObject.SetActive (true);
		GetComponent<Rigidbody> ().useGravity = true;
		GetComponent<Rigidbody> ().velocity = new Vector3 (2, 0, 0);
		background.start = true;
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Oil") {
			// The argument is subtracted, so -50 adds 50 oil. gameMangers caps the result at 100,
			// so 70 becomes 100 rather than 120.
			gameMangers._instance.ChangeOilVolume (-50);
			Destroy (other.gameObject);

		} else if (other.tag == "change") {
			change = true;

	
		} else if (other.tag == "empty") {
			change = false;
		

		} else if (other.tag == "border") {
			// back.firstEnd decides whether a continue is still available. It is a different field
			// from the local firstEnd.
			if (back.firstEnd == 0) {
				gameMangers._instance.GameState = gameMangers.GAMESTATE_ISPCONTINUE;
			} else {
				gameMangers._instance.GameState = gameMangers.GAMESTATE_END;
			}
		} else if (other.tag == "bomb") {
			Destroy (other.gameObject);



			// The roll splits [0, 1] into quarters: shrink, grow, area blast, and a dash. A roll
			// of exactly 1 falls into the dash branch.
			float roll = UnityEngine.Random.Range (0, 1f);
			//大小变化的炸弹 
			if(roll<0.25f)
			{
				// An earlier SizeChange run is stopped, so it cannot reset scale and invincibility
				// in the middle of the new one.
				if (sizeRoutine != null) StopCoroutine (sizeRoutine);
				sizeRoutine = StartCoroutine (SizeChange (0));
			}else if(0.25<=roll&&roll<0.5){
				if (sizeRoutine != null) StopCoroutine (sizeRoutine);
				sizeRoutine = StartCoroutine (SizeChange (1));
			}else if(0.5<=roll&&roll<0.75){
				bomb ();
			}else if(0.75<=roll){
				if (dashRoutine != null) StopCoroutine (dashRoutine);
				// Clearing run before WhosYourDaddy lets the dash restart. The earlier
				// DashFor is stopped, so its timers cannot end the new dash early.
				run = false;
				WhosYourDaddy ();
			
			}

		}
		// Border contact ends the run even during invincibility. Bullets and walls only count when
		// isWudi is false.
		if (!isWudi) {
			
			if (other.tag == "bullet") {
			
				// A bullet that hits during invincibility is not destroyed and passes through.
				Destroy (other.gameObject);


				if (back.firstEnd == 0) {
					gameMangers._instance.GameState = gameMangers.GAMESTATE_ISPCONTINUE;
				} else {
					gameMangers._instance.GameState = gameMangers.GAMESTATE_END;
				}

			} else if (other.tag == "wall") {
			
				if (back.firstEnd == 0) {
					gameMangers._instance.GameState = gameMangers.GAMESTATE_ISPCONTINUE;
				} else {
					gameMangers._instance.GameState = gameMangers.GAMESTATE_END;
				}
			}
		}
	
	}
	//beomb炸弹爆炸所用函数
	void bomb()
	{
		//循环场景中的敌人
		print ("bomb");
		// Each element of bgs must have an Up component whose enemy is set. Enemies are disabled,
		// not removed, so inactive ones are skipped.
		for (int i = 0; i < bgs.Length; i++) {
			GameObject enemy = bgs [i].GetComponent<Up> ().enemy;

			//如果敌人的位置跟角色的当前位置的差值再 7.37和11.83的正负
			if (enemy.activeSelf) {
				// An enemy is hit when it lies from 7.37 units behind to 11.83 units ahead of the
				// plane on the x axis. Height is not checked.
				if (enemy.transform.position.x - transform.position.x < 11.83 & enemy.transform.position.x - transform.position.x > -7.37) {
				
					// Cancelling the enemy's pending Invoke calls stops its timed actions. The
					// enemy object itself stays active.
					enemy.GetComponent<Enemy>().CancelInvoke ();
					//将敌人的炸弹图片更改 
					enemy.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = breakEnemy;
					//把红灯隐藏
					enemy.transform.GetChild (1).gameObject.SetActive (false);

					//生成爆炸特效
					Destroy (Instantiate (explosionParticle, enemy.transform.position, Quaternion.identity), 2);
				} 
			}
		}
	}
	//调用此函数来告诉场景这个是续命游戏
	public void Change()
	{
		firstEnd = 1;
		Debug.Log (firstEnd);
	}
	public void berakSoundPlay()
	{
		// The explosion sound plays only on the first call for this plane. Every later call does
		// nothing because the flag is never set back to true.
		if (explosions) {

			explosion.Play ();
		}
		explosions = false;
	}

	/// <summary>
	/// Starts a dash: forward speed 8, no gravity, invincible, with the "wudi" animation. Setting
	/// run makes Update skip gravity handling and clear the run button.
	/// </summary>
	void WhosYourDaddy()
	{
		print ("wudi");
		RunButton.RunButtonDown = false;
		run = true;
		isWudi = true;
		GetComponent<Rigidbody> ().useGravity = false;
		GetComponent<Rigidbody> ().velocity = new Vector3 (8, 0, 0);
		GetComponent<Animator> ().SetBool ("wudi", true);
		// The handle is kept so a later dash bomb can stop this timer before it restores speed and
		// gravity.
		dashRoutine = StartCoroutine(DashFor(3));

	}
	IEnumerator DashFor(float  waitTime)
	{
		// For the 3 s of the dash, the run button component is disabled and the jump button is
		// hidden, so the player cannot change the motion.
		RunButton.enabled = false;
		gameMangers._instance.jumpButton.SetActive (false);
		yield return new WaitForSeconds (waitTime);
		run = false;
		GetComponent<Rigidbody> ().useGravity = true;
		GetComponent<Rigidbody> ().velocity = new Vector3 (2, 0, 0);
		RunButton.enabled = true;
		gameMangers._instance.jumpButton.SetActive (true);

		// Invincibility lasts 1.5 s after normal flight returns, 4.5 s in total from the start of
		// the dash.
		yield return new WaitForSeconds (1.5f);

		GetComponent<Animator> ().SetBool ("wudi", false);
		RunButton.RunButtonDown = false;
		isWudi = false;

	}
	/// <summary>
	/// Argument 0 shrinks the plane to 0.6 times the normal scale of (0.33, 0.21). Any other value
	/// grows it to 1.5 times. Either way the normal scale returns after 5 s.
	/// </summary>
	IEnumerator SizeChange(int i){
		print ("sizeChange");
		if (i == 0) {
			transform.localScale = new Vector3 (0.198f, 0.126f, 0.211f);
		} else {
			//变大伪装
			transform.localScale = new Vector3 (0.495f, 0.315f, 0.211f);
			// When growing, the first second is invincible. The following 4 s at the large size
			// are not.
			isWudi = true;
			GetComponent<Animator> ().SetBool ("wudi", true);
			yield return new WaitForSeconds (1);
			GetComponent<Animator> ().SetBool ("wudi", false);
			isWudi = false;
		}
		// When shrinking, this wait is the whole 4 s at the small size. When growing, it follows
		// the 1 s invincible phase.
		yield return new WaitForSeconds (4);

		// Only the x and y scale change. z stays at 0.211 in every state.
		transform.localScale = new Vector3 (0.33f, 0.21f, 0.211f);

		// After shrinking, 1 s of invincibility follows the return to normal size.
		if (i == 0) {
			//伪装
			GetComponent<Animator> ().SetBool ("wudi", true);
			isWudi = true;
			yield return new WaitForSeconds (1);

			GetComponent<Animator> ().SetBool ("wudi", false);
			isWudi = false;
		}
	}
}
