/*
 * Attaches single components to bare objects in the empty scene and checks each one on its own:
 * rolling and pickup counting, a tween, a click-started path, a camera that follows only on x, and
 * reading the date.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Classes from other versions, which no scene joins, each on objects of its own in an empty scene.</summary>
public class OtherVersionTests : Play
{
	/// <summary>
	/// Builds a named, tagged object whose only collider is a unit box, either trigger or solid.
	/// </summary>
	static BoxCollider Box (string name, string tag, bool trigger)
	{
		GameObject g = new GameObject (name) { tag = tag };
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.isTrigger = trigger;
		return box;
	}

	[Fact]
	public void PlayerRollsWithTheAxesAndCountsTriggerPickupsToAWin ()
	{
		Load ("empty");
		GameObject ball = Box ("ball", "Player", false).gameObject;
		Rigidbody body = ball.AddComponent<Rigidbody> ();
		body.useGravity = false;
		Player player = ball.AddComponent<Player> ();
		player.text = new GameObject ("count").AddComponent<Text> ();
		player.Wintext = new GameObject ("win");
		player.Wintext.SetActive (false);
		Run (0.02f);
		Input.axes["Horizontal"] = 1;
		// One frame at axis 1 adds 0.1 to the x speed.
		Run (0.02f);
		Assert.Equal (0.1f, body.velocity.x, 4);
		// The win object stays hidden through the first 16 trigger pickups and shows at the 17th.
		for (int i = 0; i < 17; i++) {
			Assert.False (player.Wintext.activeSelf);
			Box ("pickup", "PickUp", true).transform.position = ball.transform.position;
			Run (0.02f);
		}
		Assert.Equal ("17", player.text.text);
		Assert.True (player.Wintext.activeSelf);
		// A solid PickUp is removed too but is not counted, and no pickup is left.
		Box ("solid", "PickUp", false).transform.position = ball.transform.position;
		Run (0.02f);
		Assert.Null (GameObject.Find ("solid"));
		Assert.Null (GameObject.Find ("pickup"));
		Assert.Equal ("17", player.text.text);
	}

	[Fact]
	public void GameManangerTweensItsObjectToFour ()
	{
		Load ("empty");
		GameObject g = new GameObject ("tweened");
		g.AddComponent<Game_Mananger> ();
		// The tween starts below x 0 and ends at x 4 within 1.1 s.
		Run (0.3f);
		Assert.True (g.transform.position.x < 0);
		Run (0.8f);
		Assert.Equal (4, g.transform.position.x);
	}

	[Fact]
	public void OilPlaysItsPathOnALeftClick ()
	{
		Load ("empty");
		GameObject g = new GameObject ("oil");
		g.AddComponent<Oil> ();
		DOTweenPath path = g.AddComponent<DOTweenPath> ();
		path.waypoints = new[] { new Vector3 (3, 0) };
		// Nothing moves without a click; holding button 0 plays the path to its waypoint at x 3.
		Run (0.5f);
		Assert.Equal (0, g.transform.position.x);
		Input.mouseButtons.Add (0);
		Run (1.1f);
		Assert.Equal (3, g.transform.position.x);
	}

	[Fact]
	public void XinshouCameraFollowsThePlayersXOnly ()
	{
		Load ("empty");
		new GameObject ("ball") { tag = "Player" }.transform.position = new Vector3 (5, 3);
		GameObject camera = new GameObject ("camera");
		camera.transform.position = new Vector3 (0, 1, -10);
		camera.AddComponent<xinshouCamera> ();
		Run (0.02f);
		Assert.Equal ("(5.00, 1.00, -10.00)", camera.transform.position.ToString ());
	}

	[Fact]
	public void SignintoTakesTodaysYearAndDay ()
	{
		Load ("empty");
		new GameObject ("sign").AddComponent<Signinto> ();
		Assert.Equal (DateTime.Now.Year, Signinto.localTimeYear);
		Assert.Equal (DateTime.Now.DayOfYear, Signinto.localTimeDay);
	}
}
