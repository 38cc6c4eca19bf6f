using UnityEngine;

namespace Yishimu
{
	/// <summary>
	/// Instance is the T in the scene, else a new object holding a new T.
	/// </summary>
	public class SingleTonMono<T> : MonoBehaviour where T : MonoBehaviour, new()
	{
		public static T Instance {
			get {
				T[] found = FindObjectsOfType<T> ();
				return found.Length > 0 ? found [0] : new GameObject (typeof (T).Name).AddComponent<T> ();
			}
		}
	}
}
