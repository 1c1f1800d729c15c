// Replacement for DOTween (DG.Tweening): tweens ticked each frame by a hidden runner object, interpolated for real.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Only Linear and InOutSine exist here, and a tween eases Linear unless another ease is set;
	/// DOTween has many more eases and defaults to OutQuad.
	/// </summary>
	public enum Ease { Linear, InOutSine }
	public enum LoopType { Restart, Yoyo }
	public delegate void TweenCallback();
	public delegate T DOGetter<T>();
	public delegate void DOSetter<T>(T v);

	public class Tween
	{
		const float Eps = 1e-4f; // frame deltas summed in float fall a hair short of the duration
		internal object id;
		internal float delay, duration, elapsed, born;
		internal int loops = 1, loopsDone;
		internal LoopType loopType;
		internal Ease ease;
		internal bool unscaled, started, seen, killed, inSequence;
		internal TweenCallback onComplete;
		internal UnityEngine.Object target; // only Transform and Light targets are tracked
		internal Action begin;              // captures the start value
		internal Action<float> apply;       // sets the value at an eased 0..1 position

		internal virtual bool Dead() { return !ReferenceEquals(target, null) && target == null; }
		internal virtual void Begin() { if (begin != null) begin(); }
		internal virtual void Apply(float p) { if (apply != null) apply(p); }

		internal float Eased(float p)
		{
			p = Mathf.Clamp(p, 0f, 1f);
			return ease == Ease.InOutSine ? (1f - (float)Math.Cos(Math.PI * p)) / 2f : p;
		}

		// Advances by dt; false once finished.
		internal bool Tick(float dt)
		{
			if (!started) {
				delay -= dt;
				if (delay > 0) return true;
				dt = -delay;
				started = true;
				Begin();
			}
			elapsed += dt;
			while (duration > 0 && elapsed >= duration - Eps && (loops < 0 || loopsDone < loops - 1)) {
				elapsed -= duration;
				loopsDone++;
			}
			bool end = loops >= 0 && elapsed >= duration - Eps;
			float p = end || duration <= 0 ? 1f : elapsed / duration;
			if (loopType == LoopType.Yoyo && loopsDone % 2 == 1) p = 1f - p;
			Apply(Eased(p));
			if (end && onComplete != null) onComplete();
			return !end;
		}
	}

	public class Tweener : Tween { }

	public class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween>();

		public Sequence Append(Tween t)
		{
			t.inSequence = true;
			items.Add(t);
			duration += t.duration;
			return this;
		}

		internal override bool Dead() { return items.Exists(t => t.Dead()); }
		internal override void Begin() { }

		// Plays the items one after another: those passed end at 1, the current one in between.
		internal override void Apply(float p)
		{
			float time = p * duration, start = 0;
			foreach (Tween t in items) {
				if (!t.started) { t.started = true; t.Begin(); }
				t.Apply(t.Eased(t.duration > 0 ? (time - start) / t.duration : 1f));
				start += t.duration;
				if (time < start) break;
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T SetUpdate<T>(this T t, bool independentUpdate) where T : Tween { t.unscaled = independentUpdate; return t; }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}
	}

	// The hidden object whose Update ticks every tween.
	internal class DOTweenRunner : MonoBehaviour
	{
		static DOTweenRunner runner;
		static readonly List<Tween> tweens = new List<Tween>();

		internal static T Add<T>(T t) where T : Tween
		{
			if (runner == null) {
				// None yet, or destroyed (Host.Reset): the old tweens go with it.
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<DOTweenRunner>();
			}
			t.born = Time.time;
			tweens.Add(t);
			return t;
		}

		/// <summary>
		/// Only tweens whose id equals the argument are killed, and none are completed; DOTween's
		/// Kill also matches tweens by their target.
		/// </summary>
		internal static void Kill(object id)
		{
			foreach (Tween t in tweens)
				if (Equals(t.id, id)) t.killed = true;
			tweens.RemoveAll(t => t.killed);
		}

		void Update()
		{
			foreach (Tween t in tweens.ToArray()) {
				if (t.killed || t.inSequence || t.Dead()) {
					tweens.Remove(t);
					continue;
				}
				// A tween made earlier in this same frame starts on the next one.
				if (!t.seen && t.born == Time.time && Time.deltaTime > 0) continue;
				t.seen = true;
				if (!t.Tick(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)) tweens.Remove(t);
			}
		}
	}

	public static class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			float from = 0;
			return Make(duration, null, () => from = getter(), p => setter(from + (endValue - from) * p));
		}

		public static void Kill(object id) { DOTweenRunner.Kill(id); }

		public static Sequence Sequence() { return DOTweenRunner.Add(new Sequence()); }

		internal static Tweener Make(float duration, UnityEngine.Object target, Action begin, Action<float> apply)
		{
			return DOTweenRunner.Add(new Tweener { duration = duration, target = target, begin = begin, apply = apply });
		}

		internal static Color Lerp(Color a, Color b, float p)
		{
			return new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
		}
	}

	public static class DOVirtual
	{
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			return DOTweenRunner.Add(new Tween { duration = delay, unscaled = ignoreTimeScale, onComplete = callback });
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero;
			return DOTween.Make(duration, target, () => from = target.position,
				p => target.position = Vector3.Lerp(from, endValue, p));
		}

		// Each angle turns the short way round to the end rotation.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero, by = Vector3.zero;
			return DOTween.Make(duration, target, () => {
				from = target.eulerAngles;
				by = new Vector3(Turn(from.x, endValue.x), Turn(from.y, endValue.y), Turn(from.z, endValue.z));
			}, p => target.rotation = Quaternion.Euler(from + by * p));
		}

		static float Turn(float from, float to)
		{
			float d = (to - from) % 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}

		public static Tweener DOColor(this Material target, Color endValue, float duration)
		{
			Color from = Color.white;
			return DOTween.Make(duration, null, () => from = target.color,
				p => target.color = DOTween.Lerp(from, endValue, p));
		}

		public static Tweener DOColor(this Light target, Color endValue, float duration)
		{
			Color from = Color.white;
			return DOTween.Make(duration, target, () => from = target.color,
				p => target.color = DOTween.Lerp(from, endValue, p));
		}
	}
}
