// Stand-in for the Unity engine's objects and player loop (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform, RectTransform) and for the physics step: enough to run the game's scripts
// frame by frame as Unity does; nothing is drawn. Engine is the host's handle on the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal Object Copy () => (Object)MemberwiseClone ();

		/// <summary>
		/// Only a GameObject original works here, and the rotation argument is ignored; Unity also
		/// accepts a Component and applies the rotation.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Clone (null);
			copy.transform.position = position;
			copy.inScene = true;
			Engine.roots.Add (copy);
			Engine.Activate (copy);
			return (T)(Object)copy;
		}

		public static void Destroy (Object obj, float t = 0) => Engine.destroying.Add ((obj, Engine.now + t));

		public static T[] FindObjectsOfType<T> () => Engine.All ().SelectMany (g => g.components.OfType<T> ()).ToArray ();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool inScene;

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : inScene);
		public GameObject gameObject => this;

		public GameObject (string name = "New Game Object", params Type[] components) : this (name, components.Contains (typeof (RectTransform)))
		{
			inScene = true;
			Engine.roots.Add (this);
		}

		GameObject (string name, bool rect)
		{
			this.name = name;
			transform = rect ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject g = new GameObject (name + (parent == null ? "(Clone)" : ""), transform is RectTransform) { tag = tag, activeSelf = activeSelf };
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components.Where (c => !(c is Transform))) {
				Component k = (Component)c.Copy ();
				k.gameObject = g;
				g.components.Add (k);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone (g.transform);
			return g;
		}

		/// <summary>
		/// Switching off here drops coroutines but calls no OnDisable, which Unity calls on each
		/// enabled behaviour.
		/// </summary>
		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (value)
				Engine.Activate (this);
			else
				Engine.coroutines.RemoveAll (c => !c.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			if (c is MonoBehaviour b && activeInHierarchy && !Engine.loading)
				Engine.Wake (b);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
			=> Engine.Receive (new[] { this }, methodName, options);

		public void BroadcastMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
			=> Engine.Receive (Engine.Tree (this).Where (g => g.activeInHierarchy), methodName, options);

		/// <summary>
		/// Matches the exact name only; Unity also takes a path with slashes.
		/// </summary>
		public static GameObject Find (string name) => Engine.All ().FirstOrDefault (g => g.name == name);

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.All ().FirstOrDefault (g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wake;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print (object message) => Debug.Log (message);

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (c);
			Engine.Resume (c);
			return c;
		}

		public void StopCoroutine (Coroutine routine) => Engine.coroutines.Remove (routine);

		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0);

		public void InvokeRepeating (string methodName, float time, float repeatRate)
			=> Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, time = Engine.now + time, repeat = repeatRate });

		public void CancelInvoke () => Engine.invokes.RemoveAll (i => i.owner == this);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Vector3 euler;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		// Setting the parent keeps the local position (the builders set positions afterwards).
		public Transform parent {
			get => parentTransform;
			// Unity's parent setter keeps the world position instead.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				else
					Engine.roots.Remove (gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				else if (gameObject.inScene)
					Engine.roots.Add (gameObject);
			}
		}

		/// <summary>
		/// Parent scale and rotation are ignored here, unlike Unity, so a child of the scaled plane
		/// sits at its unscaled offset.
		/// </summary>
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>
		/// A negative angle keeps its sign after % 360 (-90 stays -90), while Unity reads back 0 to
		/// 360.
		/// </summary>
		public Vector3 eulerAngles { get => euler; set => euler = new Vector3 (value.x % 360, value.y % 360, value.z % 360); }

		public void Rotate (float xAngle, float yAngle, float zAngle) => eulerAngles = euler + new Vector3 (xAngle, yAngle, zAngle);

		public Transform GetChild (int index) => children[index];
	}

	public class RectTransform : Transform { }

	/// <summary>The host's handle on the player loop: scene loading, one frame, and what runs in it.</summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		const double epsilon = 1e-4;
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		internal static List<(Object obj, double time)> destroying = new List<(Object, double)> ();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		internal static bool loading;
		internal static double now;
		static int frame;

		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double time;
			internal float repeat;
		}

		/// <summary>Takes an object built by the host out of the scene, as a prefab asset.</summary>
		public static GameObject Prefab (GameObject g)
		{
			roots.Remove (g);
			g.inScene = false;
			return g;
		}

		/// <summary>Destroys the scene's objects, builds the next one inactive, then switches it on.</summary>
		public static void Load (Action build)
		{
			roots.ToList ().ForEach (DestroyNow);
			coroutines.Clear ();
			invokes.Clear ();
			destroying.Clear ();
			touching.Clear ();
			DG.Tweening.DOTween.tweens.Clear ();
			loading = true;
			try {
				build?.Invoke ();
			} finally {
				loading = false;
			}
			roots.ToList ().ForEach (Activate);
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / frameTime); i > 0; i--)
				Frame ();
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && Runs (b)) {
					b.started = true;
					Call (b, "Start");
				}
			Each ("FixedUpdate");
			Physics ();
			Each ("Update");
			foreach (Invocation i in invokes.ToList ())
				if (invokes.Contains (i) && now + epsilon >= i.time) {
					if (i.repeat > 0)
						i.time += i.repeat;
					else
						invokes.Remove (i);
					Call (i.owner, i.method);
				}
			foreach (Coroutine c in coroutines.ToList ())
				if (coroutines.Contains (c) && c.frame < frame && now + epsilon >= c.wake)
					Resume (c);
			Each ("LateUpdate");
			DG.Tweening.DOTween.Step (Time.deltaTime);
			foreach (var d in destroying.ToList ())
				if (now + epsilon >= d.time) {
					destroying.Remove (d);
					DestroyNow (d.obj);
				}
			Input.Clear ();
		}

		internal static IEnumerable<GameObject> Tree (GameObject g) => new[] { g }.Concat (g.transform.children.ToList ().SelectMany (c => Tree (c.gameObject)));

		internal static List<GameObject> All () => roots.ToList ().SelectMany (Tree).Where (g => g.activeInHierarchy).ToList ();

		static List<MonoBehaviour> Behaviours () => All ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		static bool Runs (MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

		static void Each (string method)
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && Runs (b))
					Call (b, method);
		}

		internal static void Activate (GameObject g)
		{
			if (loading || !g.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
				Wake (b);
			foreach (Transform child in g.transform.children.ToList ())
				Activate (child.gameObject);
		}

		internal static void Wake (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy)
				Call (b, "OnEnable");
		}

		/// <summary>Calls the named method, private too, as Unity's messages do; an exception is logged.</summary>
		internal static bool Call (MonoBehaviour b, string name, params object[] args)
		{
			var key = (b.GetType (), name, args.Length);
			if (!methods.TryGetValue (key, out MethodInfo m))
				methods[key] = m = key.Item1.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == args.Length);
			if (m == null)
				return false;
			try {
				m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}

		internal static void Receive (IEnumerable<GameObject> objects, string name, SendMessageOptions options, params object[] args)
		{
			bool received = false;
			foreach (GameObject g in objects.ToList ())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
					received |= Call (b, name, args);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + name + " has no receiver!");
		}

		internal static void Resume (Coroutine c)
		{
			c.frame = frame;
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e);
				more = false;
			}
			if (more)
				c.wake = now + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
			else
				coroutines.Remove (c);
		}

		/// <summary>
		/// No OnDisable or OnDestroy is called, unlike Unity.
		/// </summary>
		static void DestroyNow (Object o)
		{
			if (o is Component component) {
				component.gameObject.components.Remove (component);
				component.destroyed = true;
			} else if (o is GameObject g && !g.destroyed) {
				g.transform.parent = null;
				roots.Remove (g);
				foreach (GameObject x in Tree (g).ToList ()) {
					x.destroyed = true;
					x.components.ForEach (k => k.destroyed = true);
				}
			}
			coroutines.RemoveAll (c => c.owner.destroyed);
			invokes.RemoveAll (i => i.owner.destroyed);
		}

		/// <summary>Rigidbody motion (gravity, velocity), then box contacts with the enter and exit messages.</summary>
		static void Physics ()
		{
			// Solid boxes pass through each other, and no Stay message or collision Exit is sent;
			// Unity pushes bodies apart and sends them.
			float dt = Time.deltaTime;
			List<GameObject> live = All ();
			foreach (Rigidbody r in live.SelectMany (g => g.components.OfType<Rigidbody> ())) {
				if (r.useGravity)
					r.velocity.y -= 9.81f * dt;
				r.transform.position += r.velocity * dt;
			}
			List<BoxCollider> boxes = live.SelectMany (g => g.components.OfType<BoxCollider> ()).ToList ();
			var overlapping = new List<(Collider, Collider)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && (boxes[i].GetComponent<Rigidbody> () != null || boxes[j].GetComponent<Rigidbody> () != null) && boxes[i].Overlaps (boxes[j]))
						overlapping.Add ((boxes[i], boxes[j]));
			bool Had (List<(Collider, Collider)> list, (Collider a, Collider b) p) => list.Contains (p) || list.Contains ((p.b, p.a));
			var before = touching;
			touching = overlapping;
			foreach (var (a, b) in overlapping.Where (p => !Had (before, p)))
				if (a.isTrigger || b.isTrigger) {
					Send (a, "OnTriggerEnter", b);
					Send (b, "OnTriggerEnter", a);
				} else {
					Send (a, "OnCollisionEnter", new Collision { collider = b });
					Send (b, "OnCollisionEnter", new Collision { collider = a });
				}
			foreach (var (a, b) in before.Where (p => !Had (overlapping, p)))
				if ((a.isTrigger || b.isTrigger) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) {
					Send (a, "OnTriggerExit", b);
					Send (b, "OnTriggerExit", a);
				}
		}

		static void Send (Collider to, string name, object arg) => Receive (new[] { to.gameObject }, name, SendMessageOptions.DontRequireReceiver, arg);
	}
}
