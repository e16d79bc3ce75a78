// Stand-in for NGUI's UITweener and EventDelegate: a tween runs over simulated time in Update (delay, duration, easing, style) and, when a Once tween ends, disables itself and calls its finish callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, BounceIn }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;

	readonly List<EventDelegate.Callback> onFinished = new List<EventDelegate.Callback>();
	float factor;
	float direction = 1f;
	float delayLeft;
	bool begun;

	public void AddOnFinished (EventDelegate.Callback callback) {
		onFinished.Add(callback);
	}

	public void ResetToBeginning () {
		begun = false;
		factor = 0f;
		direction = 1f;
		Sample(0f);
	}

	public void PlayForward () {
		direction = 1f;
		enabled = true;
	}

	void Update () {
		float dt = Time.deltaTime;
		if (!begun) {
			begun = true;
			delayLeft = delay;
		}
		if (delayLeft > 0f) {
			delayLeft -= dt;
			if (delayLeft > 0f) return;
			dt = -delayLeft;
			delayLeft = 0f;
		}

		factor += direction * dt / Math.Max(duration, 0.0001f);
		if (style == Style.Loop && factor > 1f) factor -= (float)Math.Floor(factor);
		else if (style == Style.PingPong && (factor > 1f || factor < 0f)) {
			factor = factor > 1f ? 2f - factor : -factor;
			direction = -direction;
		}

		if (style == Style.Once && factor >= 1f) {
			factor = 1f;
			Sample(1f);
			enabled = false;
			foreach (EventDelegate.Callback callback in onFinished.ToArray()) callback();
			return;
		}
		Sample(factor);
	}

	void Sample (float t) {
		OnUpdate(Ease(Mathf.Clamp01(t)));
	}

	float Ease (float t) {
		switch (method) {
		case Method.EaseIn: return 1f - (float)Math.Sin(0.5 * Math.PI * (1f - t));
		case Method.EaseOut: return (float)Math.Sin(0.5 * Math.PI * t);
		case Method.BounceIn: return 1f - Bounce(1f - t);
		default: return t;
		}
	}

	// The usual bounce curve: falls to 1 and bounces three times on the way, each lower.
	static float Bounce (float t) {
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	/// <summary>Applies the tween's value at eased position t (0 = from, 1 = to).</summary>
	protected abstract void OnUpdate (float t);
}
