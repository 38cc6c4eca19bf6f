// Stand-in for Unity's UI, scene and event system namespaces (UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.EventSystems): components that keep their values, and scene loading through builders
// that the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : MonoBehaviour { }

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>The host's builder for each scene it can load; another name loads an empty scene.</summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static string active = "";

		public static Scene GetActiveScene () => new Scene { name = active };

		public static void LoadScene (string sceneName)
		{
			active = sceneName;
			Engine.Load (builders.TryGetValue (sceneName, out Action build) ? build : null);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit (PointerEventData eventData);
	}
}
