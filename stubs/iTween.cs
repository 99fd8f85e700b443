/*
 * Stand-in for the iTween plug-in: a tween is a component on the object it moves, run frame by
 * frame with the keys the scripts pass (x, y, z, time, easetype, islocal, looptype, ignoretimescale,
 * oncomplete, oncompletetarget), read whatever their case. A new tween replaces a running one of the
 * same kind on the same object.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	Vector3 from, to;
	float elapsed;
	bool stopped;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "move", args, true); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args, false); }

	static void Launch(GameObject target, string kind, Hashtable args, bool fromGiven)
	{
		foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) { old.stopped = true; Destroy(old); }
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		Vector3 now = tween.Value, given = new Vector3(Number(args, "x", now.x), Number(args, "y", now.y), Number(args, "z", now.z));
		tween.from = fromGiven ? given : now;
		tween.to = fromGiven ? now : given;
		tween.Value = tween.from;
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool Local { get { return kind != "move" || (args.ContainsKey("islocal") && (bool)args["islocal"]); } }

	Vector3 Value {
		get { return kind == "scale" ? transform.localScale : kind == "rotate" ? transform.localEulerAngles : Local ? transform.localPosition : transform.position; }
		set {
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.localEulerAngles = value;
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		if (stopped) return;
		float time = Number(args, "time", 1);
		elapsed += args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"] ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		float eased = Ease((args["easetype"] as string ?? "easeOutExpo").ToLowerInvariant(), t);
		Value = from + (to - from) * eased;
		if (t < 1) return;
		if (args["looptype"] as string == "loop") elapsed = 0;
		else Destroy(this);
		if (args.ContainsKey("oncomplete"))
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"]);
	}

	static float Ease(string type, float t)
	{
		if (type == "linear") return t;
		if (type != "easeoutbounce") return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
