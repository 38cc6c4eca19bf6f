// Replacement for the DOTween tweening library (DG.Tweening), written for the calls the game makes:
// position tweens with an ease and callbacks, and the DOTweenPath and DOTweenAnimation components.
// Tweens advance with the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback ();

	/// <summary>InBack backs off before moving; every other ease is linear here.</summary>
	public enum Ease { Linear, InBack }

	public class Tween
	{
		internal Transform target;
		internal bool local;
		internal float duration, elapsed;
		internal Ease ease;
		internal TweenCallback onPlay, onComplete;
		internal Func<Vector3, float, Vector3> at;
		bool started;
		Vector3 from;

		/// <summary>Moves the target one frame on; false once it has completed.</summary>
		internal bool Step (float dt)
		{
			if (target.gameObject.destroyed)
				return false;
			if (!started) {
				started = true;
				from = local ? target.localPosition : target.position;
				onPlay?.Invoke ();
			}
			elapsed += dt;
			bool done = elapsed + 1e-4f >= duration;
			float t = done ? 1 : elapsed / duration;
			if (ease == Ease.InBack)
				t = t * t * (2.70158f * t - 1.70158f);
			if (local)
				target.localPosition = at (from, t);
			else
				target.position = at (from, t);
			if (done)
				onComplete?.Invoke ();
			return !done;
		}
	}

	public class Tweener : Tween { }

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween> ();

		internal static Tweener To (Transform target, bool local, float duration, Func<Vector3, float, Vector3> at)
		{
			Tweener t = new Tweener { target = target, local = local, duration = duration, at = at };
			tweens.Add (t);
			return t;
		}

		internal static void Step (float dt)
		{
			foreach (Tween t in tweens.ToList ())
				if (tweens.Contains (t) && !t.Step (dt))
					tweens.Remove (t);
		}

		internal static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * t;
	}

	public static class TweenExtensions
	{
		public static Tweener DOMove (this Transform target, Vector3 endValue, float duration)
			=> DOTween.To (target, false, duration, (from, t) => DOTween.Lerp (from, endValue, t));

		public static Tweener DOMoveX (this Transform target, float endValue, float duration)
			=> DOTween.To (target, false, duration, (from, t) => new Vector3 (from.x + (endValue - from.x) * t, from.y, from.z));

		public static Tweener DOLocalMove (this Transform target, Vector3 endValue, float duration)
			=> DOTween.To (target, true, duration, (from, t) => DOTween.Lerp (from, endValue, t));

		public static T SetEase<T> (this T tween, Ease ease) where T : Tween
		{
			tween.ease = ease;
			return tween;
		}

		public static T OnPlay<T> (this T tween, TweenCallback action) where T : Tween
		{
			tween.onPlay = action;
			return tween;
		}

		public static T OnComplete<T> (this T tween, TweenCallback action) where T : Tween
		{
			tween.onComplete = action;
			return tween;
		}
	}

	/// <summary>Moves its object through the waypoints, a like share of the duration each, then calls onComplete
	/// (set by the scene, as the Inspector's event is).</summary>
	public class DOTweenPath : MonoBehaviour
	{
		public Vector3[] waypoints = new Vector3[0];
		public float duration = 1;
		public bool autoPlay;
		public TweenCallback onComplete;

		void Start ()
		{
			if (autoPlay)
				DOPlay ();
		}

		public void DOPlay () => DOTween.To (transform, false, duration, (from, t) => {
			Vector3[] points = new[] { from }.Concat (waypoints).ToArray ();
			float s = t * (points.Length - 1);
			int i = Math.Min ((int)s, points.Length - 2);
			return DOTween.Lerp (points[i], points[i + 1], s - i);
		}).OnComplete (onComplete);
	}

	/// <summary>Moves its object to endValue over the duration, then calls onComplete (set by the scene).</summary>
	public class DOTweenAnimation : MonoBehaviour
	{
		public Vector3 endValue;
		public float duration = 1;
		public TweenCallback onComplete;

		public void DOPlay () => transform.DOMove (endValue, duration).OnComplete (onComplete);
	}
}
