/*
 * Drives the Main scene through Play's Load and Run and through Host.Do commands, and checks how
 * the plane, the game manager, pickups, enemies, menus and saved preferences respond. The
 * shortcuts reach the plane and the manager through their static _instance fields. Each test
 * starts with a Load that rebuilds the scene, wipes PlayerPrefs and reseeds Random with 1, so runs
 * repeat. Playing brings a test to the hand-over of control, Level stops the plane from falling,
 * Touch puts a prefab on the plane, and Bomb forces one of the bomb rolls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainTests : Play
{
	static bird Plane => bird._instance;
	static gameMangers Game => gameMangers._instance;
	static Rigidbody Body => Plane.GetComponent<Rigidbody> ();
	static int State => Game.GameState;
	static float Gold => PlayerPrefs.GetFloat ("gold");
	static string Shown (string name) => Find (name).GetComponent<Text> ().text;

	static void Playing ()
	{
		Load ("Main");
		// 4.2 s after loading, the entrance is over: the plane flies at x -8 and the state is
		// playing.
		Run (4.2f);
	}

	/// <summary>Keeps the plane flying level at y 1.78, so that a test can outlast a fall.</summary>
	static void Level ()
	{
		// Turning off both the plane's unGravity switch and the body's gravity, then setting an x
		// speed of 2 with no y speed, holds the plane at one height.
		Plane.unGravity = true;
		Body.useGravity = false;
		Body.velocity = new Vector3 (2, 0, 0);
		Plane.transform.position = new Vector3 (Plane.transform.position.x, 1.78f, -1);
	}

	static void Touch (GameObject prefab)
	{
		// The copy appears on the plane, so its collider overlaps at once; one 0.02 s frame lets
		// the game react before the test checks.
		Object.Instantiate (prefab, Plane.transform.position, Quaternion.identity);
		Run (0.02f);
	}

	/// <summary>Touches a bomb with the random roll falling in [low, high).</summary>
	static void Bomb (float low, float high)
	{
		// Tries seeds 1, 2, 3 and so on until the first float a seed gives lies in [low, high),
		// then reseeds so that the next float draw repeats that roll. The interval must not be
		// empty, or the search never ends. The tests read the quarters of [0, 1) as shrink, grow,
		// blast and dash.
		int seed = 0;
		float roll;
		do {
			Random.InitState (++seed);
			roll = Random.Range (0, 1f);
		} while (roll < low || roll >= high);
		Random.InitState (seed);
		Touch (Plane.bombPrefab);
	}

	static void Crash ()
	{
		// Without Level the plane falls; 1.5 s brings the first crash, which offers a continue
		// instead of ending the game.
		Run (1.5f);
		Assert.Equal (gameMangers.GAMESTATE_ISPCONTINUE, State);
	}

	[Fact]
	public void FlyInHandsOverControlAndStaysInvincibleForSixSeconds ()
	{
		Load ("Main");
		Assert.Equal (-38.5f, Plane.transform.position.x);
		Run (3.78f);
		Assert.Equal (300, Find ("blackTop").transform.localPosition.y);
		Assert.Equal (gameMangers.GAMESTATE_MENU, State);
		Run (0.42f);
		Assert.Equal (-8, Plane.transform.position.x, 3);
		Assert.Equal (gameMangers.GAMESTATE_PLAYING, State);
		Assert.NotNull (Find ("JumpButton"));
		Assert.NotNull (Find ("RunButton"));
		Assert.True (Body.useGravity);
		Assert.Equal (2, Body.velocity.x);
		Level ();
		Run (0.5f);
		// Half a second into play, both black bars are out at ±594 and the camera leads the plane
		// by 2.2.
		Assert.Equal (594, Find ("blackTop").transform.localPosition.y);
		Assert.Equal (-594, Find ("blackBottom").transform.localPosition.y);
		Assert.Equal (Plane.transform.position.x + 2.2f, Find ("Main Camera").transform.position.x, 3);
		// Invincibility lasts six seconds from loading: at 4.2 + 0.5 + 1.28 = 5.98 s it still
		// holds, and at 6.04 s it is over.
		Run (1.28f);
		Assert.True (Plane.isWudi);
		Run (0.06f);
		Assert.False (Plane.isWudi);
	}

	[Fact]
	public void HudShowsDistanceGoldAndOilInTheChosenLanguage ()
	{
		Playing ();
		Level ();
		Run (1);
		// Ten points per unit past x -8: a plane at x -6.5 scores 15.
		Assert.Equal ((int)((Plane.transform.position.x + 8) * 10), Game.score);
		Assert.Equal ("飞行距离:" + Game.score, Shown ("ScreenText"));
		Assert.Equal ("金币:0", Shown ("goldText"));
		Assert.Equal (-552.3f + 12 * 20, Find ("fillParent").transform.localPosition.y, 3);
		Assert.NotNull (Find ("lastOil"));
		// ChangeOilVolume subtracts: 70 - 66.8 leaves 3.2, which moves the gauge down to -564.3
		// and removes lastOil.
		Game.ChangeOilVolume (66.8f);
		PlayerPrefs.SetInt ("language", 1);
		Run (0.02f);
		Assert.Equal (-552.3f - 12, Find ("fillParent").transform.localPosition.y, 3);
		Assert.Null (Find ("lastOil"));
		Assert.Equal ("score:" + Game.score, Shown ("ScreenText"));
		Assert.Equal ("gold:0", Shown ("goldText"));
	}

	[Fact]
	public void JumpLiftsThePlaneForTenOilUnlessTheTankIsEmpty ()
	{
		Playing ();
		Host.Do ("down JumpButton");
		Assert.Equal (5, Body.velocity.y);
		Assert.Equal (60, Game.GetOilVolume ());
		// With the tank emptied and a fall under way, a jump leaves the velocity unchanged.
		Game.ChangeOilVolume (60);
		Run (0.1f);
		float fall = Body.velocity.y;
		Host.Do ("down JumpButton");
		Assert.Equal (fall, Body.velocity.y);
		Assert.Equal (0, Game.GetOilVolume ());
	}

	[Fact]
	public void HoldingRunFliesLevelAtEightForEightOilASecond ()
	{
		Playing ();
		Host.Do ("down RunButton");
		Run (0.02f);
		// The baselines are taken once Run has taken hold, so the next second measures its cost
		// alone: 8 oil.
		float y = Plane.transform.position.y, oil = Game.GetOilVolume ();
		Run (1);
		Assert.Equal (8, Body.velocity.x);
		Assert.Equal (y, Plane.transform.position.y, 3);
		Assert.False (Body.useGravity);
		Assert.Equal (oil - 8, Game.GetOilVolume (), 2);
		Host.Do ("up RunButton");
		Run (0.04f);
		Assert.Equal (2, Body.velocity.x);
		Assert.True (Body.useGravity);
		Host.Do ("down RunButton");
		Run (0.02f);
		// Taking away 100 oil, at least a full tank, releases the held button by itself and drops
		// the speed back to 2.
		Game.ChangeOilVolume (100);
		Run (0.02f);
		Assert.False (Plane.RunButton.RunButtonDown);
		Assert.Equal (2, Body.velocity.x);
	}

	[Fact]
	public void OilCansComeEveryTenSecondsAndAddFiftyUpToAHundred ()
	{
		Playing ();
		Level ();
		Assert.Equal (70, Game.GetOilVolume ());
		// The first can is spawned between 9.9 and 10.1 s after control, 13.5 to 20 units ahead of
		// the plane.
		Run (9.9f);
		Assert.Null (Find ("oil(Clone)"));
		Run (0.2f);
		Assert.InRange (Find ("oil(Clone)").transform.position.x - Plane.transform.position.x, 13.5f, 20);
		Game.ChangeOilVolume (30);
		Touch (Plane.oilPrefab);
		Assert.Equal (90, Game.GetOilVolume ());
		Touch (Plane.oilPrefab);
		Assert.Equal (100, Game.GetOilVolume ());
		Assert.Single (Object.FindObjectsOfType<BoxCollider> (), c => c.tag == "Oil");
		// An empty tank starts LackMusic; after Stop it stays silent, so it is not restarted while
		// the tank stays empty.
		Game.ChangeOilVolume (100);
		Run (0.02f);
		AudioSource lack = Find ("LackMusic").GetComponent<AudioSource> ();
		Assert.True (lack.isPlaying);
		lack.Stop ();
		Run (0.1f);
		Assert.False (lack.isPlaying);
	}

	[Fact]
	public void BombsComeEveryFourteenSecondsAndShrinkOrGrowThePlane ()
	{
		Playing ();
		Level ();
		Run (14.1f);
		Assert.InRange (Find ("bomb(Clone)").transform.position.x - Plane.transform.position.x, 13.5f, 20);
		// A roll under 0.25 shrinks the plane to 0.33 × 0.6 = 0.198 without invincibility; 4 s
		// later it is back at 0.33 and invincible until about a second after that.
		Bomb (0, 0.25f);
		Assert.Equal (0.198f, Plane.transform.localScale.x);
		Assert.False (Plane.isWudi);
		Run (4);
		Assert.Equal (0.33f, Plane.transform.localScale.x);
		Assert.True (Plane.isWudi);
		Run (1.02f);
		Assert.False (Plane.isWudi);
		// A roll in [0.25, 0.5) grows the plane to 0.33 × 1.5 = 0.495 with about a second of
		// invincibility; the size is gone by 5.02 s.
		Bomb (0.25f, 0.5f);
		Assert.Equal (0.495f, Plane.transform.localScale.x);
		Assert.True (Plane.isWudi);
		Run (1.02f);
		Assert.False (Plane.isWudi);
		Run (4);
		Assert.Equal (0.33f, Plane.transform.localScale.x);
	}

	[Fact]
	public void BlastBreaksTheEnemiesNearThePlaneAndSilencesThem ()
	{
		Playing ();
		Level ();
		Transform near = Find ("enemy0").transform, far = Find ("enemy1").transform;
		// The plane is put 5 units before enemy0, near enough for the blast to break it but not
		// enemy1.
		Plane.transform.position = new Vector3 (near.position.x - 5, 1.78f, -1);
		Bomb (0.5f, 0.75f);
		Assert.Equal ("breakEnemy", near.GetChild (0).GetComponent<SpriteRenderer> ().sprite.name);
		Assert.False (near.GetChild (1).gameObject.activeSelf);
		Assert.Equal ("enemy", far.GetChild (0).GetComponent<SpriteRenderer> ().sprite.name);
		Assert.True (far.GetChild (1).gameObject.activeSelf);
		// Clearing the bullets in flight means any bullet found 2.1 s later was fired since then;
		// its height tells which enemy fired it.
		foreach (BoxCollider bullet in Object.FindObjectsOfType<BoxCollider> ().Where (c => c.tag == "bullet"))
			Object.Destroy (bullet.gameObject);
		Run (2.1f);
		var bullets = Object.FindObjectsOfType<BoxCollider> ().Where (c => c.tag == "bullet").ToList ();
		Assert.DoesNotContain (bullets, b => b.transform.position.y == near.position.y);
		Assert.Contains (bullets, b => b.transform.position.y == far.position.y);
	}

	[Fact]
	public void DashFliesAtEightForThreeSecondsWithTheControlsOff ()
	{
		Playing ();
		Level ();
		// Running 2 s first takes the clock past the start's six seconds, so any invincibility
		// seen after the dash comes from the dash.
		Run (2);
		Bomb (0.75f, 1);
		Assert.Equal (8, Body.velocity.x);
		Assert.False (Body.useGravity);
		Assert.False (Plane.RunButton.enabled);
		Assert.Null (Find ("JumpButton"));
		Run (3);
		Assert.Equal (2, Body.velocity.x);
		Assert.True (Body.useGravity);
		Assert.True (Plane.RunButton.enabled);
		Assert.NotNull (Find ("JumpButton"));
		Assert.True (Plane.isWudi);
		Level ();
		Run (1.5f);
		Assert.False (Plane.isWudi);
	}

	[Fact]
	public void GravityPillLiftsThePlaneUntilTheEmptyMark ()
	{
		Playing ();
		Level ();
		// Moving the scene's change object onto the plane starts the lift; moving empty there ends
		// it.
		Find ("change").transform.position = Plane.transform.position;
		Run (0.5f);
		Assert.True (Body.velocity.y > 0);
		Assert.NotNull (Find ("TishImage"));
		Find ("empty").transform.position = Plane.transform.position;
		Run (0.02f);
		Assert.False (Plane.change);
		Assert.Null (Find ("TishImage"));
	}

	[Fact]
	public void FirstCrashOffersAContinueAndTheNextEndsTheGame ()
	{
		Playing ();
		Crash ();
		Run (0.02f);
		Assert.True (Find ("GameManager").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (Game.score, PlayerPrefs.GetFloat ("score"));
		Assert.Equal (Game.score, Game.fristScore);
		Assert.NotNull (Find ("explosion(Clone)"));
		Assert.NotNull (Find ("ContinueImage"));
		Assert.Null (Find ("bird"));
		float gold = Gold;
		Host.Do ("click GameManager Vedio");
		Assert.Equal (gameMangers.GAMESTATE_PLAYING, State);
		Assert.Equal (gold, Gold);
		// 3.1 s waits out the invincibility the continue gave; a second crash skips the offer and
		// ends the game.
		Run (3.1f);
		Touch (Find ("enemy0").GetComponent<Enemy> ().bullet);
		Run (0.02f);
		Assert.Equal (gameMangers.GAMESTATE_END, State);
		Assert.Equal (1, PlayerPrefs.GetInt ("deadTimes"));
		Assert.NotNull (Find ("EndPage"));
		Assert.Null (Find ("JumpButton"));
		Assert.Null (Find ("RunButton"));
	}

	[Fact]
	public void WhileInvincibleBulletsAndWallsPassButTheBorderDoesNot ()
	{
		Playing ();
		Level ();
		Touch (Find ("enemy0").GetComponent<Enemy> ().bullet);
		Transform wall = Find ("volcano").transform;
		wall.position = Plane.transform.position;
		Run (0.02f);
		Assert.Equal (gameMangers.GAMESTATE_PLAYING, State);
		// The volcano is parked ahead while the clock passes six seconds from loading; put back on
		// the plane, it then causes the first crash.
		wall.position = new Vector3 (25, 0);
		Run (2);
		wall.position = Plane.transform.position;
		Run (0.02f);
		Assert.Equal (gameMangers.GAMESTATE_ISPCONTINUE, State);
		Host.Do ("click GameManager Vedio");
		Assert.True (Plane.isWudi);
		// borderBottom ends the game despite the invincibility the continue has just given.
		Plane.transform.position = Find ("borderBottom").transform.position;
		Run (0.02f);
		Assert.Equal (gameMangers.GAMESTATE_END, State);
	}

	[Fact]
	public void ContinueCostsAHundredGoldOrShowsTheNoMoneyPanel ()
	{
		Playing ();
		Crash ();
		PlayerPrefs.SetFloat ("gold", 50);
		Host.Do ("click GameManager ContinueClick");
		Assert.NotNull (Find ("nomoneyPanel"));
		Assert.Equal (50, Gold);
		Assert.Equal (gameMangers.GAMESTATE_ISPCONTINUE, State);
		PlayerPrefs.SetFloat ("gold", 150);
		float oil = Game.GetOilVolume ();
		// 150 - 100 leaves 50 gold; the plane returns at y 1.78 with 30 more oil and is
		// invincible.
		Host.Do ("click GameManager ContinueClick");
		Assert.Equal (50, Gold);
		Assert.Equal (gameMangers.GAMESTATE_PLAYING, State);
		Assert.Equal (1.78f, Plane.transform.position.y);
		Assert.Equal (oil + 30, Game.GetOilVolume ());
		Assert.Null (Find ("ContinueImage"));
		Assert.True (Plane.isWudi);
		Host.Do ("down RunButton");
		Run (3.02f);
		Assert.False (Plane.isWudi);
	}

	[Fact]
	public void DecliningTheContinueEndsTheGameWithOneDeath ()
	{
		Playing ();
		Crash ();
		Host.Do ("click ContinueImage endButtonClick");
		Run (0.1f);
		Assert.Equal (gameMangers.GAMESTATE_END, State);
		Assert.Equal (1, PlayerPrefs.GetInt ("deadTimes"));
		Assert.NotNull (Find ("EndPage"));
		Assert.Null (Find ("ContinueImage"));
	}

	[Fact]
	public void EndPageKeepsTheBestScoreTheDistanceAndTheGold ()
	{
		Playing ();
		// UpdateScore shows the best and latest scores, adds each score to the saved distance (200
		// + 100 = 300) and pays a tenth of that as gold.
		Game.menus.UpdateScore (200);
		Game.menus.UpdateScore (100);
		Assert.Equal ("200", Game.menus.highScoreText.text);
		Assert.Equal ("100", Game.menus.nowScoreText.text);
		Assert.Equal (300, PlayerPrefs.GetFloat ("distance"));
		Assert.Equal (30, Gold);
		// The later steps fit a tenth of the score less fristScore once firstEnd is 1, at
		// difficulty 0 (120 - 50 = 70 gives 7), while difficulty 1 pays 10 for 70 points either
		// way.
		Up.up.difficulty = 1;
		Game.menus.UpdateScore (70);
		Assert.Equal (40, Gold);
		back.firstEnd = 1;
		Game.fristScore = 50;
		Game.menus.UpdateScore (120);
		Assert.Equal (50, Gold);
		Up.up.difficulty = 0;
		Game.menus.UpdateScore (120);
		Assert.Equal (57, Gold);
	}

	[Fact]
	public void EndPageRestartsGoesToTheMenuQuitsAndOpensTheSettings ()
	{
		Playing ();
		Crash ();
		Host.Do ("click ContinueImage endButtonClick");
		Run (0.1f);
		Host.Do ("click EndPage OpenSetting");
		Assert.NotNull (Find ("SettingPanel"));
		Host.Do ("click EndPage Quit");
		Assert.True (Application.quitting);
		back.firstEnd = 1;
		Host.Do ("click EndPage Restart");
		Assert.Equal ("Main", SceneManager.GetActiveScene ().name);
		Assert.Equal (0, back.firstEnd);
		Assert.Equal (-38.5f, Plane.transform.position.x);
		Assert.Equal (gameMangers.GAMESTATE_MENU, State);
		Game.menus.Menu ();
		Assert.Equal ("Start", SceneManager.GetActiveScene ().name);
		Assert.Null (Find ("GameManager"));
	}

	[Fact]
	public void SettingsShowTheRecordsStoreTheVolumesAndReset ()
	{
		Playing ();
		PlayerPrefs.SetFloat ("distance", 123);
		PlayerPrefs.SetInt ("deadTimes", 4);
		PlayerPrefs.SetFloat ("score", 99);
		Game.menus.OpenSetting ();
		Assert.Equal ("123 ", Shown ("DistanceText"));
		Assert.Equal ("4", Shown ("times"));
		Run (0.02f);
		setting01 settings = Find ("SettingPanel").GetComponent<setting01> ();
		// A slider's value is read only when its handler is clicked; the music handler changes
		// MusicValue and flyMusic and leaves BGMPlayer at 1.
		settings.MusicSlider.value = 0.3f;
		Host.Do ("click SettingPanel ChangeMusicVolume");
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("MusicValue"));
		Assert.Equal (0.3f, Find ("flyMusic").GetComponent<AudioSource> ().volume);
		Assert.Equal (1f, Find ("BGMPlayer").GetComponent<AudioSource> ().volume);
		settings.BGMSlider.value = 0.6f;
		Host.Do ("click SettingPanel ChangeBGMVolume");
		Assert.Equal (0.6f, PlayerPrefs.GetFloat ("BGMValue"));
		Assert.Equal (0.6f, Find ("BGMPlayer").GetComponent<AudioSource> ().volume);
		// CloseSure dismisses the confirmation and keeps the records; CleanValue zeroes score,
		// distance and deadTimes and refreshes the texts.
		Host.Do ("click SettingPanel MakeSure");
		Host.Do ("click SettingPanel CloseSure");
		Assert.Null (Find ("makeSure"));
		Assert.Equal (99, PlayerPrefs.GetFloat ("score"));
		Host.Do ("click SettingPanel MakeSure");
		Host.Do ("click SettingPanel CleanValue");
		Assert.Null (Find ("makeSure"));
		Assert.Equal (0, PlayerPrefs.GetFloat ("score") + PlayerPrefs.GetFloat ("distance") + PlayerPrefs.GetInt ("deadTimes"));
		Assert.Equal ("0 ", Shown ("DistanceText"));
		Assert.Equal ("0", Shown ("times"));
		Host.Do ("click SettingPanel Difficulty");
		Assert.NotNull (Find ("difficultyPage"));
	}

	[Fact]
	public void LanguageChoiceReloadsTheTextsAndLastsIntoTheNextGame ()
	{
		Playing ();
		Crash ();
		Host.Do ("click ContinueImage endButtonClick");
		Run (0.1f);
		Assert.Equal ("重新开始", Shown ("restartText"));
		Host.Do ("click EndPage OpenSetting");
		Host.Do ("click SettingPanel OpenLanguagePanel");
		Host.Do ("click SettingPanel CloseLanguagePanel");
		Assert.Null (Find ("languagePanel"));
		Host.Do ("click SettingPanel OpenLanguagePanel");
		Host.Do ("click SettingPanel English");
		Assert.Null (Find ("languagePanel"));
		Assert.Equal ("Restart", Shown ("restartText"));
		Run (0.02f);
		Assert.StartsWith ("score:", Shown ("ScreenText"));
		// Restart goes through Host.Do rather than Play.Load, so PlayerPrefs keep the language
		// choice into the new round.
		Host.Do ("click EndPage Restart");
		Run (0.02f);
		Assert.StartsWith ("score:", Shown ("ScreenText"));
		Assert.Equal (60, Game.continueText.fontSize);
		Game.menus.settingPanel.GetComponent<setting01> ().Chinese ();
		Run (0.02f);
		Assert.StartsWith ("飞行距离:", Shown ("ScreenText"));
	}

	[Fact]
	public void PlantsMoveWhilePlayingAndLeapAheadTheVolcanoStandsAndThePropellerSpins ()
	{
		Load ("Main");
		// Before control, the plant already drifts at 0.5, and the volcano stands at local (25,
		// -4.5) with a height scale between 1 and 4.
		Run (0.1f);
		Rigidbody plant = Find ("bg0").GetComponent<Rigidbody> ();
		Assert.Equal (0.5f, plant.velocity.x);
		Transform volcano = Find ("volcano").transform;
		Assert.InRange (volcano.localScale.y, 1, 4);
		Assert.Equal ("(25.00, -4.50, 0.00)", volcano.localPosition.ToString ());
		float angle = Find ("planeScrew0").transform.eulerAngles.y;
		Run (0.02f);
		Assert.Equal (angle + 20, Find ("planeScrew0").transform.eulerAngles.y, 3);
		Assert.Null (Find ("planeScrew1"));
		Run (4.2f);
		float x = plant.transform.position.x;
		// With the plane 17.5 past the plant, the plant leaps to 57.01 past its old x.
		Plane.transform.position = new Vector3 (x + 17.5f, 1.78f, -1);
		Run (0.02f);
		Assert.Equal (x + 57.01f, plant.transform.position.x, 3);
		Game.GameState = gameMangers.GAMESTATE_END;
		Run (0.02f);
		Assert.Equal (0, plant.velocity.x);
	}

	/// <summary>
	/// Builds a box 1 wide and height tall at the plane's y of 1.78; its AudioSource's isPlaying
	/// shows whether the game sounded it.
	/// </summary>
	static GameObject Obstacle (string name, float x, float height, bool trigger)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, 1.78f);
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = new Vector3 (1, height, 1);
		box.isTrigger = trigger;
		g.AddComponent<AudioSource> ();
		return g;
	}

	[Fact]
	public void PipeGapScoresWhenThePlaneLeavesItButNotAfterTheEnd ()
	{
		Load ("Main");
		Transform up = new GameObject ("up").transform, down = new GameObject ("down").transform;
		up.position = new Vector3 (-30, 5);
		down.position = new Vector3 (-29.5f, -3);
		Score gap = Obstacle ("gap", 0, 20, true).AddComponent<Score> ();
		gap.up = up;
		gap.down = down;
		Score late = Obstacle ("late", 0, 20, true).AddComponent<Score> ();
		late.up = late.down = new GameObject ("lateUp").transform;
		late.up.position = new Vector3 (-20, 5);
		// The Score component moves its gap to (-29.5, 0) and adds one point as the plane passes.
		Run (1.8f);
		Assert.Equal ("(-29.50, 0.00, 0.00)", gap.transform.position.ToString ());
		Assert.Equal (1, Game.score);
		Assert.True (gap.GetComponent<AudioSource> ().isPlaying);
		// With the manager off and the state at end, passing late's marker at x -20 adds nothing
		// and plays no sound.
		Game.enabled = false;
		Game.GameState = gameMangers.GAMESTATE_END;
		Run (1);
		Assert.True (Plane.transform.position.x > -19);
		Assert.Equal (1, Game.score);
		Assert.False (late.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void TouchingAPipeEndsTheRoundWithItsClip ()
	{
		Load ("Main");
		// A solid pipeUpOrDown box ends the round outright, with no continue offer, and plays its
		// hit clip as a one-shot.
		Obstacle ("pipe", -30, 1, false).AddComponent<pipeUpOrDown> ().hit = new AudioClip { name = "hit" };
		Run (1.5f);
		Assert.Equal (gameMangers.GAMESTATE_END, State);
		Assert.Equal ("hit", Find ("One shot audio").GetComponent<AudioSource> ().clip.name);
	}
}
