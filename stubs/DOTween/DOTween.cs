// Small working replacement for DOTween (DG.Tweening): tweens, sequences, eases and loops, run on
// game time by a driver behaviour that lives across scene loads. Only what the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening {

	public delegate void TweenCallback();

	public enum Ease { Linear, InQuad, OutQuad, OutCubic, OutQuint, OutBack }
	public enum LoopType { Restart, Incremental }
	public enum RotateMode { Fast }

	public abstract class Tween {
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onStart, onPlay, onComplete;
		internal float elapsed;
		internal bool started, killed;

		internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

		public void Kill() { killed = true; }

		internal abstract bool TargetDestroyed();
		internal virtual void Startup() {}
		internal abstract void Apply(int loop, float position);

		// Puts the tween at time t from its start; true once all its loops are done.
		internal bool Goto(float t) {
			if (!started) {
				started = true;
				Startup();
				onStart?.Invoke();
				onPlay?.Invoke();
			}
			bool done = t >= FullDuration;
			int loop = done ? loops - 1 : duration > 0 ? (int)(t / duration) : 0;
			Apply(loop, done ? duration : t - loop * duration);
			return done;
		}

		internal static float Eased(Ease ease, float t) {
			switch (ease) {
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return t * (2 - t);
				case Ease.OutCubic: t -= 1; return t * t * t + 1;
				case Ease.OutQuint: t -= 1; return t * t * t * t * t + 1;
				case Ease.OutBack: const float s = 1.70158f; t -= 1; return t * t * ((s + 1) * t + s) + 1;
				default: return t;
			}
		}
	}

	// Tweens a value given as floats from its value at start to its end value.
	public class Tweener : Tween {
		readonly Object target;
		readonly Func<float[]> get;
		readonly Action<float[]> set;
		readonly float[] end;
		float[] start, change;
		internal bool shortestAngles;
		internal float jumpPower;
		internal int jumps;

		internal Tweener(Object target, Func<float[]> get, Action<float[]> set, float[] end, float duration) {
			this.target = target;
			this.get = get;
			this.set = set;
			this.end = end;
			this.duration = duration;
			DOTween.Add(this);
		}

		internal override bool TargetDestroyed() { return (object)target != null && target == null; }

		internal override void Startup() {
			start = get();
			change = new float[end.Length];
			for (int i = 0; i < end.Length; i++) {
				change[i] = end[i] - start[i];
				if (shortestAngles) change[i] = ((change[i] % 360f) + 540f) % 360f - 180f;
			}
		}

		// Each loop restarts, or with Incremental goes on by the same change; the last step sets the exact end.
		internal override void Apply(int loop, float position) {
			float p = duration > 0 ? position / duration : 1;
			float e = p >= 1 ? 1 : Eased(ease, p);
			int from = loopType == LoopType.Incremental ? loop : 0;
			var v = new float[end.Length];
			for (int i = 0; i < v.Length; i++)
				v[i] = e == 1 && from == 0 && !shortestAngles ? end[i] : start[i] + change[i] * (from + e);
			if (jumps > 0) {
				float j = p * jumps % 1f;
				if (p < 1) v[1] += jumpPower * 4 * j * (1 - j);
			}
			set(v);
		}
	}

	public class Sequence : Tween {
		readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
		float lastStart;

		internal Sequence() {
			ease = Ease.Linear;
			DOTween.Add(this);
		}

		public Sequence Append(Tween t) {
			lastStart = duration;
			return Insert(duration, t);
		}

		public Sequence Join(Tween t) { return Insert(lastStart, t); }

		public Sequence AppendInterval(float interval) {
			lastStart = duration;
			duration += interval;
			return this;
		}

		Sequence Insert(float at, Tween t) {
			DOTween.active.Remove(t);
			items.Add(new KeyValuePair<float, Tween>(at, t));
			duration = Math.Max(duration, at + t.FullDuration);
			return this;
		}

		internal override bool TargetDestroyed() { return items.Exists(i => i.Value.TargetDestroyed()); }

		internal override void Apply(int loop, float position) {
			foreach (var item in items)
				if (position >= item.Key) item.Value.Goto(position - item.Key);
		}
	}

	public static class DOTween {
		internal static readonly List<Tween> active = new List<Tween>();
		static Driver driver;

		public static void Init() {
			if (driver != null) return;
			var go = new GameObject("[DOTween]");
			Object.DontDestroyOnLoad(go);
			driver = go.AddComponent<Driver>();
		}

		public static Sequence Sequence() { return new Sequence(); }

		public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration) {
			return new Tweener(null, () => ShortcutExtensions.F(getter()), v => setter(ShortcutExtensions.C(v)), ShortcutExtensions.F(endValue), duration);
		}

		internal static void Add(Tween t) {
			Init();
			active.Add(t);
		}

		// Advances every playing tween by the frame's time; a tween whose target is gone is killed without callbacks.
		internal class Driver : MonoBehaviour {
			void Update() {
				foreach (var t in active.ToArray()) {
					if (!t.killed && t.TargetDestroyed()) t.killed = true;
					if (t.killed) {
						active.Remove(t);
						continue;
					}
					t.elapsed += Time.deltaTime;
					if (t.Goto(t.elapsed)) {
						active.Remove(t);
						if (!t.killed) t.onComplete?.Invoke();
					}
				}
			}
		}
	}

	public static class TweenSettingsExtensions {
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween {
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class ShortcutExtensions {
		internal static float[] F(Vector3 v) { return new[] { v.x, v.y, v.z }; }
		internal static Vector3 V(float[] f) { return new Vector3(f[0], f[1], f[2]); }
		internal static float[] F(Color c) { return new[] { c.r, c.g, c.b, c.a }; }
		internal static Color C(float[] f) { return new Color(f[0], f[1], f[2], f[3]); }

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) {
			return new Tweener(target, () => F(target.localScale), v => target.localScale = V(v), F(endValue), duration);
		}

		/// <summary>
		/// The snapping argument is ignored in this stub. In DOTween, true rounds the tweened
		/// values to whole numbers.
		/// </summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) {
			return new Tweener(target, () => F(target.localPosition), v => target.localPosition = V(v), F(endValue), duration);
		}

		// Fast: each angle the short way round.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) {
			return new Tweener(target, () => F(target.rotation.eulerAngles), v => target.rotation = Quaternion.Euler(V(v)), F(endValue), duration) { shortestAngles = true };
		}

		/// <summary>
		/// The snapping argument is ignored here as well, unlike DOTween, which snaps the jump's
		/// values to whole numbers when it is true.
		/// </summary>
		public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) {
			return Jump(target, () => F(target.position), v => target.position = V(v), endValue, jumpPower, numJumps, duration);
		}

		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) {
			return Jump(target, () => F(target.localPosition), v => target.localPosition = V(v), endValue, jumpPower, numJumps, duration);
		}

		// A straight move with numJumps arcs of jumpPower over it.
		static Sequence Jump(Transform target, Func<float[]> get, Action<float[]> set, Vector3 endValue, float jumpPower, int numJumps, float duration) {
			var move = new Tweener(target, get, set, F(endValue), duration) { jumpPower = jumpPower, jumps = Math.Max(1, numJumps) }.SetEase(Ease.Linear);
			return DOTween.Sequence().Append(move);
		}

		public static Tweener DOColor(this Image target, Color endValue, float duration) {
			return new Tweener(target, () => F(target.color), v => target.color = C(v), F(endValue), duration);
		}
	}
}
