// Stand-in for Unity's value types, statics and plain components (Vector3, Time, Input, Random,
// PlayerPrefs, Debug, Application, Resources, Rigidbody, BoxCollider, AudioSource, Renderer, Animator):
// components keep their values; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public class HideInInspectorAttribute : Attribute { }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)Engine.now;
		public static float timeScale = 1;
	}

	/// <summary>What the host sets for one frame.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static readonly HashSet<int> mouseButtons = new HashSet<int> ();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetKeyDown (KeyCode key) => keys.Contains (key);
		public static bool GetMouseButtonDown (int button) => mouseButtons.Contains (button);
		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float v) ? v : 0;

		internal static void Clear ()
		{
			keys.Clear ();
			mouseButtons.Clear ();
			axes.Clear ();
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed) => random = new System.Random (seed);
		/// <summary>
		/// The float overload never returns max, since NextDouble stays below 1; Unity's float
		/// Range can return max.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
		public static int Range (int min, int max) => random.Next (min, max);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) => prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) => prefs.TryGetValue (key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static void SetFloat (string key, float value) => prefs[key] = value;
		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		/// <summary>Set by Quit; the host ends its run.</summary>
		public static bool quitting;

		public static void Quit () => quitting = true;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Loads text files from the Resources folder beside the program.</summary>
	public static class Resources
	{
		public static T Load<T> (string path) where T : Object
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			// Only .txt files are found, and each becomes a TextAsset, so any other T makes the
			// cast throw; Unity gives null for a missing asset or for one of another type.
			return File.Exists (file) ? (T)(Object)new TextAsset { name = path, text = File.ReadAllText (file) } : null;
		}
	}

	public class Sprite : Object { }

	public class AudioClip : Object
	{
		/// <summary>
		/// A clip lasts one second unless this is set, where Unity reports the length of the clip's
		/// audio.
		/// </summary>
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop is called; Unity clears it when the clip ends.
		/// </summary>
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;

		/// <summary>As Unity does: a one-shot object playing the clip, destroyed when it has played.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			GameObject g = new GameObject ("One shot audio");
			g.transform.position = position;
			AudioSource source = g.AddComponent<AudioSource> ();
			source.clip = clip;
			source.Play ();
			Object.Destroy (g, clip == null ? 0 : clip.length);
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public void SetTextureOffset (string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset (string name) => offsets.TryGetValue (name, out Vector2 v) ? v : new Vector2 ();
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out bool v) && v;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		/// <summary>
		/// Velocity changes at once by force times deltaTime, and mass is ignored; Unity's default
		/// force mode applies force over mass at the next physics step.
		/// </summary>
		public void AddForce (Vector3 force) => velocity += force * Time.deltaTime;
		public void AddForce (float x, float y, float z) => AddForce (new Vector3 (x, y, z));
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box of size times the object's scale, around its position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal bool Overlaps (BoxCollider other)
		{
			Vector3 a = transform.position, b = other.transform.position, s = transform.localScale, t = other.transform.localScale;
			return Math.Abs (a.x - b.x) * 2 < Math.Abs (size.x * s.x) + Math.Abs (other.size.x * t.x)
				&& Math.Abs (a.y - b.y) * 2 < Math.Abs (size.y * s.y) + Math.Abs (other.size.y * t.y)
				&& Math.Abs (a.z - b.z) * 2 < Math.Abs (size.z * s.z) + Math.Abs (other.size.z * t.z);
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}
}
