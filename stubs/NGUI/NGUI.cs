// Stand-in for the NGUI kit: a label, SetActive, and tweens that run in unscaled time, as the kit's do while the game's time is stopped.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public static class NGUITools {
	public static void SetActive (GameObject go, bool state) => go.SetActive(state);
}

public abstract class UITweener : MonoBehaviour {
	public float duration, factor;

	protected abstract void Apply (float f);

	void Update () {
		factor = duration > 0 ? Mathf.Clamp(factor + Engine.realDelta / duration, 0, 1) : 1;
		Apply(factor);
		enabled = factor < 1;
	}

	protected static T Begin<T> (GameObject go, float duration) where T : UITweener, new() {
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0;
		tween.enabled = true;
		return tween;
	}
}

public class TweenAlpha : UITweener {
	public float from, to, alpha = 1;

	public static TweenAlpha Begin (GameObject go, float duration, float alpha) {
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.alpha;
		tween.to = alpha;
		return tween;
	}

	protected override void Apply (float f) => alpha = Mathf.Lerp(from, to, f);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos) {
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void Apply (float f) => transform.localPosition = from + (to - from) * f;
}
