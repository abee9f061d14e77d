// Stand-in for DOTween (namespace DG.Tweening): linear tweens of transforms and values, yoyo
// loops and sequences, advanced each frame by an updater object kept across scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {

public enum LoopType { Yoyo }
public enum LogBehaviour { ErrorsOnly }

public class Tween {
	internal float duration, elapsed;
	internal int loops = 1;
	internal bool yoyo;
	internal UnityEngine.Object target;
	internal Action<float> setAt;		// sets the value at a fraction of one loop
	internal Action makeRelative;

	public Tween SetRelative () { makeRelative (); return this; }
	public Tween SetLoops (int loops, LoopType loopType) { this.loops = loops; yoyo = loopType == LoopType.Yoyo; return this; }
	public float Duration () { return duration; }

	// Sets the value at a time into the tween; true once every loop has played.
	internal bool Goto (float time) {
		bool done = loops >= 0 && time >= duration * loops;
		int loop = done ? loops - 1 : (int)(time / duration);
		float fraction = done ? 1 : time / duration - loop;
		setAt (yoyo && loop % 2 == 1 ? 1 - fraction : fraction);
		return done;
	}
}

public class Sequence : Tween {
	List<(float at, Tween tween)> parts = new List<(float at, Tween tween)> ();
	float lastAppended;

	public Sequence () {
		setAt = fraction => {
			foreach ((float at, Tween tween) in parts) tween.Goto (Math.Max (0, fraction * duration - at));
		};
	}

	public Sequence Append (Tween tween) { lastAppended = duration; return Insert (duration, tween); }
	public Sequence Join (Tween tween) { return Insert (lastAppended, tween); }

	// From now on the tween is driven by this sequence only.
	public Sequence Insert (float atPosition, Tween tween) {
		DOTween.Playing.Remove (tween);
		parts.Add ((atPosition, tween));
		duration = Math.Max (duration, atPosition + tween.duration * tween.loops);
		return this;
	}
}

public static class DOTween {
	static DOTweenUpdater updater;

	internal static List<Tween> Playing {
		get {
			if (updater == null) {
				updater = new GameObject ("[DOTween]").AddComponent<DOTweenUpdater> ();
				UnityEngine.Object.DontDestroyOnLoad (updater);
			}
			return updater.tweens;
		}
	}

	public static void Init (bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

	public static Sequence Sequence () {
		Sequence sequence = new Sequence ();
		Playing.Add (sequence);
		return sequence;
	}

	// From the value at creation to endValue.
	public static Tween To (Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) {
		Vector3 start = getter (), end = endValue;
		Tween tween = new Tween { duration = duration, setAt = f => setter (start + (end - start) * f) };
		tween.makeRelative = () => end = start + endValue;
		Playing.Add (tween);
		return tween;
	}
}

public class DOTweenUpdater : MonoBehaviour {
	internal List<Tween> tweens = new List<Tween> ();

	// Tweens of destroyed objects stop.
	void Update () {
		foreach (Tween tween in tweens.ToList ()) {
			tween.elapsed += Time.deltaTime;
			if (!ReferenceEquals (tween.target, null) && tween.target == null || tween.Goto (tween.elapsed))
				tweens.Remove (tween);
		}
	}
}

public static class ShortcutExtensions {
	public static Tween DOMove (this Transform target, Vector3 endValue, float duration) {
		return Axes (target, endValue, duration, 7, () => target.position, v => target.position = v);
	}
	public static Tween DOMoveX (this Transform target, float endValue, float duration) {
		return Axes (target, new Vector3 (endValue, 0, 0), duration, 1, () => target.position, v => target.position = v);
	}
	public static Tween DOMoveY (this Transform target, float endValue, float duration) {
		return Axes (target, new Vector3 (0, endValue, 0), duration, 2, () => target.position, v => target.position = v);
	}
	public static Tween DORotate (this Transform target, Vector3 endValue, float duration) {
		return Axes (target, endValue, duration, 7, () => target.eulerAngles, v => target.eulerAngles = v);
	}
	public static Tween DOScaleY (this Transform target, float endValue, float duration) {
		return Axes (target, new Vector3 (0, endValue, 0), duration, 2, () => target.localScale, v => target.localScale = v);
	}

	// Tweens only the axes in mask (x 1, y 2, z 4), so tweens of other axes can run beside it.
	static Tween Axes (Transform target, Vector3 endValue, float duration, int mask, Func<Vector3> get, Action<Vector3> set) {
		Tween tween = DOTween.To (get, v => {
			Vector3 now = get ();
			set (new Vector3 ((mask & 1) > 0 ? v.x : now.x, (mask & 2) > 0 ? v.y : now.y, (mask & 4) > 0 ? v.z : now.z));
		}, endValue, duration);
		tween.target = target;
		return tween;
	}
}
}
