// The start: does Unity's part for the game's scripts. It loads a scene (built in code by Scenes), runs
// frames at 50 a second and hands the player's input, a line each from standard input, to the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static void Main (string[] args)
	{
		Scenes.Register ();
		SceneManager.LoadScene (args.Length > 0 ? args[0] : "Main");
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			Do (line);
			Console.WriteLine (Describe ());
		}
	}

	/// <summary>One input line: wait S, down NAME, up NAME, click NAME METHOD, key K.</summary>
	public static void Do (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length < 2)
			return;
		switch (words[0]) {
		case "wait":
			Engine.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
			return;
		case "key":
			Input.keys.Add (Enum.Parse<KeyCode> (words[1]));
			return;
		}
		GameObject target = GameObject.Find (words[1]);
		if (target == null)
			Console.WriteLine (words[1] + " is not shown");
		else if (words[0] == "down")
			target.GetComponent<IPointerDownHandler> ()?.OnPointerDown (new PointerEventData ());
		else if (words[0] == "up")
			target.GetComponent<IPointerUpHandler> ()?.OnPointerUp (new PointerEventData ());
		else if (words[0] == "click" && words.Length > 2)
			target.SendMessage (words[2]);
	}

	/// <summary>The scene's name, the shown texts and the position of the object tagged Player.</summary>
	public static string Describe ()
	{
		var lines = new List<string> { "scene: " + SceneManager.GetActiveScene ().name };
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text> ())
			lines.Add (text.gameObject.name + ": " + text.text);
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		lines.Add ("Player: " + (player == null ? "none" : player.transform.position.ToString ()));
		return string.Join ("\n", lines);
	}
}
