/*
 * Walks the xinshou tutorial through its steps with timed runs and Host.Do clicks. It checks the
 * hint objects, the fuel in teachOil.oilTeach, the birds' animated textures and the camera.
 * ToBird4 reaches the last bird 6.2 s after loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests : Play
{
	static float Fuel => teachOil.oilTeach.oilValue;

	static void ToBird4 ()
	{
		Load ("xinshou");
		Run (4.1f);
		Host.Do ("click bird2 Jump2");
		Run (2.1f);
		Host.Do ("click bird3 Bird4");
	}

	[Fact]
	public void StepsLeadFromTheFirstFlightToScene01 ()
	{
		Load ("xinshou");
		Run (4.1f);
		Assert.NotNull (Find ("Click2"));
		Assert.NotNull (Find ("JumpText2"));
		Host.Do ("click bird2 Jump2");
		Assert.Equal (60, Fuel);
		Run (0.02f);
		Assert.Null (Find ("bird2"));
		Assert.Null (Find ("Click2"));
		Run (2);
		Assert.NotNull (Find ("tishi2"));
		// tishi2 is still there 0.04 s after pressing and gone by 0.08 s.
		Host.Do ("down runButton");
		Run (0.04f);
		Assert.NotNull (Find ("tishi2"));
		Run (0.04f);
		Assert.Null (Find ("tishi2"));
		Host.Do ("click bird3 Bird4");
		Assert.Null (Find ("bird3"));
		Assert.Null (Find ("runButton"));
		Run (3.02f);
		Assert.NotNull (Find ("tishi3"));
		Assert.NotNull (Find ("jump3"));
		// Fuel holds steady until Down is clicked.
		float fuel = Fuel;
		Run (0.5f);
		Assert.Equal (fuel, Fuel);
		Host.Do ("click bird4 Down");
		Assert.Null (Find ("tishi3"));
		Run (1);
		Assert.True (Fuel < fuel);
		Assert.Null (Find ("tishi4"));
		Run (1.02f);
		Assert.Equal ("(20.00, 4.00, 0.00)", Find ("bird4").transform.position.ToString ());
		Assert.NotNull (Find ("tishi4"));
		Host.Do ("click bird4 load");
		Assert.Equal (2, PlayerPrefs.GetInt ("ii"));
		Assert.Equal ("01", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void Bird4BurnsEightFuelASecondAndAnOilCanAddsThirtyOnce ()
	{
		Load ("xinshou");
		Assert.Equal (70, Fuel);
		ToBird4 ();
		Run (1);
		// Fuel burns at eight a second, leaving 52 after 1 s; by 2 s a can has added 30 and gone,
		// and 60 - 23.2 + 30 at 2.9 s shows it counted once.
		Assert.Equal (60 - 8, Fuel, 1);
		Run (1);
		Assert.Equal (60 - 16 + 30, Fuel, 1);
		Assert.Null (Find ("oil"));
		Run (0.9f);
		Assert.Equal (60 - 23.2f + 30, Fuel, 1);
	}

	[Fact]
	public void BirdsStepTheirTextureAtTenFramesASecondUntilComplete ()
	{
		Load ("xinshou");
		Run (2.07f);
		Material texture = Find ("bird2").GetComponent<Renderer> ().material;
		var offsets = new List<float> ();
		for (int i = 0; i < 4; i++) {
			offsets.Add ((float)Math.Round (texture.GetTextureOffset ("_MainTex").x, 2));
			Run (0.1f);
		}
		// Samples 0.1 s apart cover 0, 0.33 and 0.67 in some order, and the fourth repeats the
		// first; later the offset is held.
		Assert.Equal (new[] { 0, 0.33f, 0.67f }, offsets.Take (3).OrderBy (x => x));
		Assert.Equal (offsets[0], offsets[3]);
		Run (2);
		float held = texture.GetTextureOffset ("_MainTex").x;
		Run (0.25f);
		Assert.Equal (held, texture.GetTextureOffset ("_MainTex").x);
	}

	[Fact]
	public void CameraFollowsTheBirdWithItsHeightClamped ()
	{
		Load ("xinshou");
		Run (0.02f);
		Assert.Equal ("(-6.00, -2.20, -92.75)", Find ("Main Camera").transform.position.ToString ());
		Run (4.1f);
		Assert.Equal ("(6.00, -1.00, -92.75)", Find ("Main Camera").transform.position.ToString ());
		// Moving the bird to (1, 5) puts the camera at x 7, six ahead, but only at y -0.2, with z
		// the same throughout.
		Find ("bird2").transform.position = new Vector3 (1, 5);
		Run (0.02f);
		Assert.Equal ("(7.00, -0.20, -92.75)", Find ("Main Camera").transform.position.ToString ());
	}
}
