// Stand-in for iTween: MoveTo and ScaleFrom move an object over simulated time, then send `oncomplete` (with `oncompleteparams`) to `oncompletetarget`.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInSine }

	enum Kind { Move, Scale }

	Kind kind;
	Hashtable args;
	bool islocal;
	Vector3 from, to;
	float time = 1f, delayLeft, elapsed;
	bool running;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves the object to "position" (a point or a Transform's place), local when "islocal".</summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		Launch(target, args, Kind.Move);
	}

	/// <summary>Sets the object's scale to "scale" (or its scale with "x", "y", "z" replaced) and grows it back.</summary>
	public static void ScaleFrom (GameObject target, Hashtable args) {
		iTween tween = Launch(target, args, Kind.Scale);
		Vector3 start = target.transform.localScale;
		if (args.Contains("scale")) start = (Vector3)args["scale"];
		else {
			if (args.Contains("x")) start.x = Number(args["x"]);
			if (args.Contains("y")) start.y = Number(args["y"]);
			if (args.Contains("z")) start.z = Number(args["z"]);
		}
		tween.to = target.transform.localScale;
		tween.from = start;
		target.transform.localScale = start;
	}

	static iTween Launch (GameObject target, Hashtable args, Kind kind) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.islocal = args.Contains("islocal") && (bool)args["islocal"];
		if (args.Contains("time")) tween.time = Number(args["time"]);
		if (args.Contains("delay")) tween.delayLeft = Number(args["delay"]);
		return tween;
	}

	static float Number (object value) {
		return Convert.ToSingle(value);
	}

	void Update () {
		float dt = Time.deltaTime;
		if (delayLeft > 0f) {
			delayLeft -= dt;
			if (delayLeft > 0f) return;
			dt = -delayLeft;
		}
		if (!running) Begin();

		elapsed += dt;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(Vector3.LerpUnclamped(from, to, Ease(t)));
		if (t < 1f) return;

		Destroy(this);
		if (!args.Contains("oncomplete")) return;
		GameObject receiver = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
	}

	// A newer tween of the same kind on the same object takes over from an older one.
	void Begin () {
		running = true;
		foreach (iTween other in GetComponentsInChildren<iTween>(true))
			if (other != this && other.gameObject == gameObject && other.kind == kind && other.running) Destroy(other);
		if (kind != Kind.Move) return;
		from = islocal ? transform.localPosition : transform.position;
		object place = args["position"];
		to = place is Transform ? (islocal ? ((Transform)place).localPosition : ((Transform)place).position) : (Vector3)place;
	}

	void Apply (Vector3 value) {
		if (kind == Kind.Scale) transform.localScale = value;
		else if (islocal) transform.localPosition = value;
		else transform.position = value;
	}

	float Ease (float t) {
		if (args.Contains("easetype") && (EaseType)args["easetype"] == EaseType.easeInSine)
			return 1f - (float)Math.Cos(t * Math.PI / 2);
		// With no ease type given, it slows down towards the end (exponential ease-out).
		return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
	}
}
