// Stand-in for NGUI's tweens: TweenPosition, TweenScale and TweenAlpha move one value of their object from `from` to `to`; TweenColor, TweenRotation and TweenTransform are only declared by the code.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.zero;

	protected override void OnUpdate (float t) {
		transform.localPosition = Vector3.LerpUnclamped(from, to, t);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate (float t) {
		transform.localScale = Vector3.LerpUnclamped(from, to, t);
	}
}

/// <summary>Fades the widget on its object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate (float t) {
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = from + (to - from) * t;
	}
}

// The code only declares fields of the three types below and never plays one, so they tween nothing.
public class TweenColor : UITweener
{
	protected override void OnUpdate (float t) { }
}

public class TweenRotation : UITweener
{
	protected override void OnUpdate (float t) { }
}

public class TweenTransform : UITweener
{
	protected override void OnUpdate (float t) { }
}
