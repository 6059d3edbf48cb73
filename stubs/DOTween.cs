// Stand-in for DOTween, a tweening plug-in that no registry serves: tweens of a Transform's values,
// run on the engine stand-in's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public class Tween
	{
		public object id;
		public bool isPlaying = true;
		internal Component target;
		internal float duration, delay, time;
		// Called once the delay is over: reads the start value and gives back the setter for a
		// progress from 0 to 1.
		internal Func<Action<float>> begin;
		Action<float> apply;
		Action complete;

		public Tween SetDelay(float delay)
		{
			this.delay = delay;
			return this;
		}

		public Tween OnComplete(Action action)
		{
			complete = action;
			return this;
		}

		// True once the tween has ended.
		internal bool Step(float deltaTime)
		{
			if (!isPlaying)
				return false;
			time += deltaTime;
			if (time < delay)
				return false;
			apply = apply ?? begin();
			float t = duration > 0 ? Math.Min((time - delay) / duration, 1) : 1;
			apply(t);
			if (t < 1)
				return false;
			complete?.Invoke();
			return true;
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		// Plays the paused tweens with this id and tells how many.
		public static int Play(object id) => Play(t => id.Equals(t.id));

		internal static int Play(Func<Tween, bool> match)
		{
			var paused = tweens.Where(t => !t.isPlaying && match(t)).ToList();
			paused.ForEach(t => t.isPlaying = true);
			return paused.Count;
		}

		internal static Tween To(Component target, float duration, Func<Action<float>> begin)
		{
			var tween = new Tween { target = target, duration = duration, begin = begin };
			tweens.Add(tween);
			return tween;
		}

		internal static void Update(float deltaTime)
		{
			tweens.RemoveAll(t => t.target.Gone);
			foreach (var t in tweens.ToList())
				if (t.Step(deltaTime))
					tweens.Remove(t);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOMove(this Transform t, Vector3 to, float duration) =>
			DOTween.To(t, duration, () => { var from = t.position; return k => t.position = Vector3.Lerp(from, to, k); });

		public static Tween DOLocalMove(this Transform t, Vector3 to, float duration) =>
			DOTween.To(t, duration, () => { var from = t.localPosition; return k => t.localPosition = Vector3.Lerp(from, to, k); });

		public static Tween DOMoveX(this Transform t, float to, float duration) =>
			DOTween.To(t, duration, () => { var from = t.position.x; return k => t.position = new Vector3(Mathf.Lerp(from, to, k), t.position.y, t.position.z); });

		public static Tween DOMoveY(this Transform t, float to, float duration) =>
			DOTween.To(t, duration, () => { var from = t.position.y; return k => t.position = new Vector3(t.position.x, Mathf.Lerp(from, to, k), t.position.z); });

		public static Tween DOScale(this Transform t, Vector3 to, float duration) =>
			DOTween.To(t, duration, () => { var from = t.localScale; return k => t.localScale = Vector3.Lerp(from, to, k); });

		// Arcs up by the jump power as often as it jumps, and lands on the end value.
		public static Tween DOJump(this Transform t, Vector3 to, float jumpPower, int numJumps, float duration, bool snapping = false) =>
			DOTween.To(t, duration, () =>
			{
				var from = t.position;
				return k => t.position = Vector3.Lerp(from, to, k) + new Vector3(0, k < 1 ? jumpPower * Math.Abs(MathF.Sin(MathF.PI * k * numJumps)) : 0, 0);
			});

		// Shakes less and less, and ends on the scale it started from.
		public static Tween DOShakeScale(this Transform t, float duration, float strength, int vibrato, float randomness) =>
			DOTween.To(t, duration, () =>
			{
				var from = t.localScale;
				return k =>
				{
					float s = strength * (1 - k) * MathF.Sin(2 * MathF.PI * vibrato * k);
					t.localScale = from + new Vector3(s, s, s);
				};
			});

		public static int DOPlay(this Component target) => DOTween.Play(t => t.target == target);
	}
}
