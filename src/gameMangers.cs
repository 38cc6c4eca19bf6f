/*
 * Holds the shared game state, the oil level and the HUD for the main scene. Other scripts read
 * and write GameState directly. Every frame, Update redraws the gold, oil and score displays and
 * applies the continue or end screen for the current state. One-time death effects are guarded by
 * the firstDead and played flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Yishimu;

public class gameMangers : MonoBehaviour {
	/// <summary>
	/// The states are plain ints. Any script can write GameState, and Update responds to a new
	/// value within the same frame.
	/// </summary>
	public static int GAMESTATE_MENU = 0;
	public static int GAMESTATE_PLAYING = 1;
	public static int GAMESTATE_END = 2;
	public static int GAMESTATE_ISPCONTINUE = 3;

	public int GameState = GAMESTATE_MENU;

	public Transform fristBg;
	public static gameMangers _instance;
	[HideInInspector]
	public float score;
	/// <summary>
	/// The oil level starts at 70 each time the scene loads. Only ChangeOilVolume changes it, and
	/// that method caps it at 100.
	/// </summary>
	private float OilVolume = 70;
	private GameObject bird;
	public Text ScreenText;
	public GameObject endPage;
	public Slider Oil;
	public GameObject jumpButton;
	public GameObject runButton;
	[HideInInspector]
	public bool played;
	public Text goldText;
	public GameObject BGMPlayer;   //挂下  游戏的背景音乐

	public GameObject LackMusic;
	private bool lackMusicPlayed;
	//记录死亡次数
	private int deadTimes;

	private Rigidbody rd;

	public GameObject ContinueImage;

	//续命判断
	private bool firstDead;

	public float fristScore;

	public GameObject explosion; //爆炸预制体

	//关于语言切换的主画布
	public GameObject canvas; 

	public GameObject[] slidedrFlii;

	//油尾层的转换
	public RectTransform fillParent;

	public menu menus;

	//最后一格油
	public GameObject lastOil;

	//战车的文字
	public Text continueText;

	void Awake ()
	{
		fristScore = 0;



		_instance = this;
		// The Player object is looked up once here. Later frames deactivate it, and a tag search
		// does not find inactive objects.
		bird = GameObject.FindGameObjectWithTag ("Player");
		played = false;

		firstDead = false;
		GameState = GAMESTATE_MENU;
		rd = GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ();

		//语言切换
		if (PlayerPrefs.GetInt ("language") == 0) {
			SingleTonMono<LanguageManager>.Instance.loadLanguage ("Chinese");
			continueText.fontSize = 40;
		} else {
			SingleTonMono<LanguageManager>.Instance.loadLanguage ("English");
			continueText.fontSize = 60;
		}

		//播放多国语言绑定了方法的画布
		canvas.BroadcastMessage("UITextChangeLanguage");


	
	}

	// Use this for initialization
	void Start ()
	{

		//引擎轰鸣的音
		GameObject.Find ("flyMusic").GetComponent<AudioSource> ().Play ();

		AudioSource[] audios;
		audios = FindObjectsOfType<AudioSource> ();

		// Every AudioSource gets MusicValue and the "pause" mute flag. The BGM player is
		// reassigned BGMValue on each pass, so its volume ends as BGMValue even if the loop also
		// set it to MusicValue.
		foreach (var a in audios) {
			a.volume = PlayerPrefs.GetFloat ("MusicValue", 1);
			BGMPlayer.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("BGMValue", 1);

			a.mute = PlayerPrefs.GetInt ("pause") == 1;

		}
	}


	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.GetInt ("language") == 0) {
			goldText.text = "金币:" + PlayerPrefs.GetFloat ("gold").ToString ();
		} else {
			goldText.text = "gold:" + PlayerPrefs.GetFloat ("gold").ToString ();
		}





		//获取死亡次数
		deadTimes = PlayerPrefs.GetInt ("deadTimes", 0);
		NewSlider ();
		// lackMusicPlayed makes the low-oil sound play only once per scene.
		if (OilVolume <= 0 && !lackMusicPlayed) {
			lackMusicPlayed = true;
			LackMusic.GetComponent<AudioSource> ().Play ();
		}
		if (PlayerPrefs.GetInt ("language") == 0) {
			ScreenText.text = "飞行距离:" + score;
		} else {
			ScreenText.text = "score:" + score;
		}

	
		// The continue state is re-applied every frame. firstDead makes the sound, score save and
		// explosion run only once per scene.
		if (GameState == GAMESTATE_ISPCONTINUE) {
			if (!firstDead) {
				//死亡音乐的播放引用
				GetComponent<AudioSource>().Play();
				menus.UpdateScore (score);

			
				Instantiate (explosion, bird.transform.position, Quaternion.identity);

				// The score at the first death is kept, so menu.UpdateScore can later pay gold
				// only for distance flown after a continue.
				fristScore = score;
			}
			bird.gameObject.SetActive (false);
			firstDead = true;
			bird.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			bird.GetComponent<Rigidbody> ().useGravity = false;
			ContinueImage.gameObject.SetActive (true);	
		}


		if (GameState == GAMESTATE_END) {
			if (!played) {
				//死亡音乐的播放引用
				GetComponent<AudioSource>().Play();
				menus.UpdateScore (score);

				Instantiate (explosion, bird.transform.position, Quaternion.identity);

				//次数增加
				PlayerPrefs.SetInt ("deadTimes", deadTimes + 1);
			}

			GameObject.Find ("flyMusic").GetComponent<AudioSource> ().Stop (); //关闭飞机的声音 
			played = true;
			bird.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			bird.GetComponent<Rigidbody> ().useGravity = false;

			//关闭战车
			bird.gameObject.SetActive (false);	
			jumpButton.SetActive (false);
			runButton.SetActive (false);
			endPage.SetActive (true);
		}

	}

	//改变Oil值
	public void ChangeOilVolume (float consumption = 0)
	{
		// The argument is subtracted, so a negative value adds oil. Only the upper bound of 100 is
		// applied.
		OilVolume -= consumption;
		if (OilVolume > 100) {
			OilVolume = 100;
		}
	}

	//获取油量
	public float GetOilVolume ()
	{
		return OilVolume;
	}

	private void NewSlider(){
		// Example: 70 oil gives floor(21.7) - 1 = 20 cells, which places the fill at y = -552.3 +
		// 240 = -312.3. Full oil gives 30 cells and y = -192.3.
		int cells = (int)Math.Floor (OilVolume * 0.31)-1;

		fillParent.localPosition = new Vector3 (0, -552.3f + 12f * cells, 0);

		// The final oil segment is hidden once oil falls below 3.223.
		if (OilVolume < 3.223f) {
			lastOil.SetActive (false);
		} else {
			lastOil.SetActive (true);
		}
	}
}
