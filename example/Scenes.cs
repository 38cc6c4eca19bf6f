// The scenes, built in code (scene files are not written): the objects, names, tags and fields that the
// scripts look up or are given. Each builder runs inside SceneManager.LoadScene, which then switches the
// scene on.
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Yishimu;

public static class Scenes
{
	/// <summary>
	/// Keys are the names passed to SceneManager.LoadScene; Host loads "Main" unless its first
	/// argument names another scene.
	/// </summary>
	public static void Register ()
	{
		SceneManager.builders["Main"] = MainScene;
		SceneManager.builders["xinshou"] = XinshouScene;
	}

	/// <summary>
	/// An object built inactive, or under an inactive parent, is skipped by GameObject.Find and
	/// FindObjectsOfType. So Host's "down JumpButton" prints "JumpButton is not shown" until a
	/// script switches the button on.
	/// </summary>
	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y);
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Passing the RectTransform type to the constructor makes the transform a RectTransform, which
	/// the cast on return needs.
	/// </summary>
	static RectTransform Rect (string name, Transform parent, float y)
	{
		GameObject g = new GameObject (name, typeof (RectTransform));
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (0, y);
		return (RectTransform)g.transform;
	}

	/// <summary>
	/// With a key, the canvas's language broadcast later replaces the given text; without one, the
	/// given text stays.
	/// </summary>
	static Text Label (string name, Transform parent, string text = "", string key = null, bool active = true)
	{
		GameObject g = Obj (name, parent, active: active);
		if (key != null)
			g.AddComponent<UIText> ().key = key;
		Text label = g.AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Boxes are triggers unless told otherwise. Engine sends OnTriggerEnter when either box of a
	/// pair is a trigger and OnCollisionEnter only when neither is, so the plane meeting a bullet
	/// gets OnTriggerEnter.
	/// </summary>
	static GameObject Box (GameObject g, float width, float height, string tag, bool trigger = true)
	{
		g.tag = tag;
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = new Vector3 (width, height, 100);
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Engine reports a contact only when at least one of the two objects has a Rigidbody, so
	/// bullets and the player objects carry one; gravity starts off.
	/// </summary>
	static GameObject Body (GameObject g)
	{
		g.AddComponent<Rigidbody> ().useGravity = false;
		return g;
	}

	static AudioSource Sound (string name) => Obj (name).AddComponent<AudioSource> ();

	public static void MainScene ()
	{
		GameObject camera = Obj ("Main Camera", null, -5.8f, 1);
		AudioSource explosionSound = camera.AddComponent<AudioSource> ();
		backgroundFollow follow = camera.AddComponent<backgroundFollow> ();
		// The borders are children of the camera, so they keep their y offsets of 6 and -5.5 from
		// it as it moves.
		Box (Obj ("borderTop", camera.transform, 0, 6), 60, 1, "border");
		Box (Obj ("borderBottom", camera.transform, 0, -5.5f), 60, 1, "border");
		AudioSource fly = Sound ("flyMusic");
		GameObject bgm = Sound ("BGMPlayer").gameObject;
		// Prefabs are taken out of the scene: they are neither found nor woken, and only their
		// Instantiate copies, named with "(Clone)", run.
		GameObject explosion = Engine.Prefab (Obj ("explosion"));
		// Enemy.Fire sets the copy's Rigidbody velocity, so the bullet prefab needs Body.
		GameObject bullet = Engine.Prefab (Body (Box (Obj ("bullet"), 0.5f, 0.3f, "bullet")));

		// This is the only non-trigger box in this scene; its Player tag is what Host's Describe
		// reads.
		GameObject plane = Body (Box (Obj ("bird"), 3, 3, "Player", false));
		plane.transform.localScale = new Vector3 (0.33f, 0.21f, 0.211f);
		Obj ("playerEmpty", plane.transform);
		plane.AddComponent<AudioSource> ();
		plane.AddComponent<SpriteRenderer> ();
		plane.AddComponent<Animator> ();
		bird b = plane.AddComponent<bird> ();
		b.planeScrew = new GameObject[6];
		for (int i = 0; i < 6; i++)
			(b.planeScrew[i] = Obj ("planeScrew" + i, plane.transform, active: false)).AddComponent<rotate> ();
		b.planeSprite = new Sprite[5];
		b.audios = new AudioClip[5];
		for (int i = 0; i < 5; i++) {
			b.planeSprite[i] = new Sprite { name = "plane" + i };
			b.audios[i] = new AudioClip { name = "fly" + i };
		}
		b.explosionParticle = explosion;
		b.bombPrefab = Engine.Prefab (Box (Obj ("bomb"), 1, 1, "bomb"));
		b.oilPrefab = Engine.Prefab (Box (Obj ("oil"), 1, 1, "Oil"));
		b.breakEnemy = new Sprite { name = "breakEnemy" };
		b.background = follow;
		follow.player = plane.transform;

		b.bgs = new GameObject[3];
		// Segments start at x 0, 19 and 38. Each enemy sits at local (10, 3 + i), so while its
		// segment is a root it is at world (10, 3), (29, 4) and (48, 5).
		for (int i = 0; i < 3; i++) {
			GameObject bg = b.bgs[i] = Body (Obj ("bg" + i, null, 19 * i));
			plantFollow plant = bg.AddComponent<plantFollow> ();
			plant.speed = 0.5f;
			plant.bird = plane.transform;
			GameObject enemy = Obj ("enemy" + i, bg.transform, 10, 3 + i);
			enemy.AddComponent<Enemy> ().bullet = bullet;
			Obj ("sprite", enemy.transform).AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "enemy" };
			Obj ("redLight", enemy.transform);
			// Up.Awake stores itself in Up.up, so after the load Up.up holds bg2's Up, the last
			// one woken in build order.
			bg.AddComponent<Up> ().enemy = enemy;
		}
		GameObject volcano = Box (Obj ("volcano", null, 25), 2, 2, "wall");
		volcano.transform.localScale = new Vector3 (1, 3, 1);
		// Down is given the huoshan on the same object. huoshan reads x 25 and y scale 3 only in
		// its Start, so position and scale must be set here first.
		volcano.AddComponent<Down> ().hs = volcano.AddComponent<huoshan> ();
		Box (Obj ("change", null, 60, 1.78f), 1, 1, "change");
		Box (Obj ("empty", null, 64), 1, 20, "empty");

		// Both setting01 and gameMangers get this canvas, and its broadcast reaches the UIText
		// labels under it.
		GameObject canvas = Obj ("Canvas");
		Transform ui = canvas.transform;
		Text screenText = Label ("ScreenText", ui), goldText = Label ("goldText", ui);
		GameObject jump = Obj ("JumpButton", ui, active: false), run = Obj ("RunButton", ui, active: false);
		b.jumpButton = jump.AddComponent<JumpButton> ();
		b.RunButton = run.AddComponent<RunButton> ();
		b.TishImage = Obj ("TishImage", ui).AddComponent<Image> ();
		b.black = new[] { Rect ("blackTop", ui, 300), Rect ("blackBottom", ui, -300) };
		RectTransform fill = Rect ("fillParent", ui, 0);
		GameObject lastOil = Obj ("lastOil", fill);
		GameObject continueImage = Obj ("ContinueImage", ui, active: false);
		continueImage.AddComponent<endButton> ();
		// This label sits under the hidden ContinueImage, and BroadcastMessage skips inactive
		// objects, so a language change misses it while the image is hidden.
		Text continueText = Label ("continueText", continueImage.transform, "继续", "continue");

		GameObject endPage = Obj ("EndPage", ui);
		menu m = endPage.AddComponent<menu> ();
		m.nowScoreText = Label ("nowScoreText", endPage.transform);
		m.highScoreText = Label ("highScoreText", endPage.transform);
		Label ("restartText", endPage.transform, "重新开始", "restart");
		Label ("menuText", endPage.transform, "主菜单", "menu");
		m.JinggaoImage = Obj ("JinggaoImage", endPage.transform).AddComponent<Image> ();

		// The panel is built hidden; both menu and setting01 hold it.
		GameObject settingPanel = m.settingPanel = Obj ("SettingPanel", ui, active: false);
		Transform st = settingPanel.transform;
		setting01 s = settingPanel.AddComponent<setting01> ();
		s.DistanceText = Label ("DistanceText", st);
		s.times = Label ("times", st);
		s.difficultyPage = Obj ("difficultyPage", st, active: false);
		s.makeSure = Obj ("makeSure", st, active: false).AddComponent<Image> ();
		s.MusicSlider = Obj ("MusicSlider", st).AddComponent<Slider> ();
		s.BGMSlider = Obj ("BGMSlider", st).AddComponent<Slider> ();
		s.languageChangePanel = Obj ("languagePanel", st, active: false);
		s.canvas = canvas;
		s.bgmPlayer = bgm;
		// The panel is built active so that its Start runs, sets nomoneyPanel.instance and hides
		// it. Built hidden, Start would never run and instance would stay null.
		Obj ("nomoneyPanel", ui).AddComponent<nomoneyPanel> ();

		GameObject manager = Obj ("GameManager");
		AudioSource deathSound = manager.AddComponent<AudioSource> ();
		// These are the fly sound, the camera's explosion source and the manager's death source,
		// all handed to setting01.
		s.allSources = new[] { fly, explosionSound, deathSound };
		gameMangers g = manager.AddComponent<gameMangers> ();
		g.ScreenText = screenText;
		g.goldText = goldText;
		g.endPage = endPage;
		g.jumpButton = jump;
		g.runButton = run;
		g.BGMPlayer = bgm;
		g.LackMusic = Sound ("LackMusic").gameObject;
		g.ContinueImage = continueImage;
		g.explosion = explosion;
		g.canvas = canvas;
		g.fillParent = fill;
		g.menus = m;
		g.lastOil = lastOil;
		g.continueText = continueText;
		manager.AddComponent<back> ().player = plane;
	}

	/// <summary>
	/// Every tutorial bird is tagged Player and built active. FindGameObjectWithTag returns the
	/// first active one in build order, so Describe shows bird1 until it is hidden.
	/// </summary>
	static GameObject Bird (string name, float x, float y, float duration, params Vector3[] waypoints)
	{
		GameObject g = Obj (name, null, x, y);
		g.tag = "Player";
		g.AddComponent<Renderer> ();
		DOTweenPath path = g.AddComponent<DOTweenPath> ();
		path.waypoints = waypoints;
		path.duration = duration;
		return g;
	}

	public static void XinshouScene ()
	{
		GameObject camera = Obj ("Main Camera");
		camera.AddComponent<AudioSource> ();
		camera.AddComponent<xinshouFollow> ();
		Obj ("teachOil").AddComponent<teachOil> ();
		GameObject jumpText2 = Label ("JumpText2", null, "Tap to jump", active: false).gameObject;
		GameObject click2 = Obj ("Click2", active: false);
		GameObject tishi2 = Label ("tishi2", null, "Hold to run", active: false).gameObject;
		GameObject runButton = Obj ("runButton", active: false);
		runButton.AddComponent<NewRun> ().tishi2 = tishi2;
		GameObject tishi3 = Label ("tishi3", null, "Tap to climb", active: false).gameObject;
		GameObject jump3 = Obj ("jump3", active: false);
		GameObject tishi4 = Label ("tishi4", null, "Ready", active: false).gameObject;

		// Each path starts where the last one ended. A DOTweenPath runs from the object's position
		// through its waypoints, one equal share of the duration per leg, so bird3 spends 1 s on
		// each of its two legs.
		GameObject first = Bird ("bird1", -12, 0, 2, new Vector3 (-6, 1));
		GameObject b2 = Bird ("bird2", -6, 1, 2, new Vector3 (0, 2));
		GameObject b3 = Bird ("bird3", 0, 2, 2, new Vector3 (3, 3), new Vector3 (6, 2));
		// Only bird4 gets a body and a solid box. Its path through (10, 1) therefore meets the oil
		// trigger there, and both objects get OnTriggerEnter.
		GameObject b4 = Body (Box (Bird ("bird4", 6, 2, 3, new Vector3 (10, 1), new Vector3 (14, 1)), 1, 1, "Player", false));
		Box (Obj ("oil", null, 10, 1), 1, 1, "Oil").AddComponent<AudioSource> ();

		// Only bird1 starts by itself, in its Start on the first frame; the other birds wait for
		// DOPlay.
		first.GetComponent<DOTweenPath> ().autoPlay = true;
		first.GetComponent<DOTweenPath> ().onComplete = () => {
			first.SetActive (false);
			// b2 was built active, so this SetActive changes nothing; DOPlay starts its path.
			b2.SetActive (true);
			b2.GetComponent<DOTweenPath> ().DOPlay ();
		};
		bird2 two = b2.AddComponent<bird2> ();
		two.bird3 = b3;
		two.JumpText2 = jumpText2;
		two.Click2 = click2;
		// DOPlay reads onComplete when it is called, so these callbacks must be set before each
		// path plays.
		b2.GetComponent<DOTweenPath> ().onComplete = two.Complete;
		bird3 three = b3.AddComponent<bird3> ();
		three.runButton = runButton;
		three.tishi2 = tishi2;
		three.bird4 = b4;
		b3.GetComponent<DOTweenPath> ().onComplete = three.Complete;
		bird4 four = b4.AddComponent<bird4> ();
		four.tishi3 = tishi3;
		four.jump3 = jump3;
		four.tishi4 = tishi4;
		b4.GetComponent<DOTweenPath> ().onComplete = four.Complete;
		DOTweenAnimation climb = b4.AddComponent<DOTweenAnimation> ();
		climb.endValue = new Vector3 (20, 4);
		climb.duration = 2;
		// DOTweenAnimation has no Start, so the climb to (20, 4) runs only when DOPlay is called
		// on it.
		climb.onComplete = four.last;
	}
}
