using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Loads a scene from the example's builders, with no saved data, and runs its frames.</summary>
public abstract class Play
{
	protected static void Load (string scene)
	{
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		back.firstEnd = 0;
		Application.quitting = false;
		Random.InitState (1);
		SceneManager.LoadScene (scene);
	}

	protected static void Run (float seconds) => Engine.Run (seconds);

	protected static GameObject Find (string name) => GameObject.Find (name);
}
