// Stand-in for iTween: a small working tween library. MoveTo, ScaleTo and RotateTo tween a position,
// scale or Euler rotation over scaled time with time or speed, delay, islocal, four eases, loop or
// pingPong, and send oncomplete when a tween that does not loop ends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeOutBounce, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float delay, duration, elapsed;
	bool running, local, backwards;
	Vector3 from, to;

	/// <summary>Pairs of key and value; keys are case-insensitive.</summary>
	public static Hashtable Hash (params object[] pairs)
	{
		var hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash [pairs [i]] = pairs [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }

	/// <summary>Ends every tween of the object where it stands.</summary>
	public static void Stop (GameObject target) { foreach (var t in Tweens (target)) Engine.Remove (t); }
	public static void Resume (GameObject target) { foreach (var t in Tweens (target)) t.enabled = true; }

	static iTween[] Tweens (GameObject target) { return target.parts.OfType<iTween> ().ToArray (); }

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (var old in Tweens (target).Where (t => t.kind == kind)) Engine.Remove (old);
		var tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number (args, "delay", 0);
		tween.local = args ["islocal"] is bool && (bool)args ["islocal"];
		if (tween.delay <= 0) tween.Begin ();
	}

	static float Number (Hashtable args, string key, float otherwise) { return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise; }

	/// <summary>The Euler angles a rotation tween last set, so the next one goes on from them and not from 0..360.</summary>
	static readonly Dictionary<Transform, KeyValuePair<Quaternion, Vector3>> eulers = new Dictionary<Transform, KeyValuePair<Quaternion, Vector3>> ();

	Quaternion Rotation { get { return local ? transform.localRotation : transform.rotation; } }

	Vector3 Value {
		get {
			if (kind == "scale") return transform.localScale;
			if (kind == "move") return local ? transform.localPosition : transform.position;
			KeyValuePair<Quaternion, Vector3> last;
			if (eulers.TryGetValue (transform, out last) && last.Key.Equals (Rotation)) return last.Value;
			return local ? transform.localEulerAngles : transform.eulerAngles;
		}
		set {
			if (kind == "scale") transform.localScale = value;
			else if (kind == "move" && local) transform.localPosition = value;
			else if (kind == "move") transform.position = value;
			else {
				if (local) transform.localEulerAngles = value;
				else transform.eulerAngles = value;
				eulers [transform] = new KeyValuePair<Quaternion, Vector3> (Rotation, value);
			}
		}
	}

	void Begin ()
	{
		running = true;
		from = to = Value;
		to.x = Number (args, "x", from.x);
		to.y = Number (args, "y", from.y);
		to.z = Number (args, "z", from.z);
		duration = args.ContainsKey ("speed") ? Vector3.Distance (from, to) / Number (args, "speed", 1) : Number (args, "time", 1);
		if (duration <= 0) {
			Value = to;
			End ();
		}
	}

	void Update ()
	{
		if (!running) {
			if ((delay -= Time.deltaTime) > 0) return;
			Begin ();
			if (!running || destroyed) return;
		}
		elapsed += Time.deltaTime;
		// Only a LoopType value is read; a looptype given as a string counts as none here, though
		// iTween itself accepts the string form.
		var loop = args ["looptype"] is LoopType ? (LoopType)args ["looptype"] : LoopType.none;
		if (loop == LoopType.none && elapsed >= duration) {
			Value = to;
			End ();
			return;
		}
		while (elapsed >= duration) {
			elapsed -= duration;
			backwards = loop == LoopType.pingPong && !backwards;
		}
		var t = elapsed / duration;
		Value = Vector3.Lerp (from, to, Ease (backwards ? 1 - t : t));
	}

	void End ()
	{
		Engine.Remove (this);
		var message = args ["oncomplete"] as string;
		if (message != null) ((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (message);
	}

	float Ease (float t)
	{
		// A missing easetype, or one given as a string, gives linear here, whereas iTween itself
		// accepts easetype strings and defaults to easeOutExpo.
		var ease = args ["easetype"] is EaseType ? (EaseType)args ["easetype"] : EaseType.linear;
		switch (ease) {
		case EaseType.easeOutBack:
			t -= 1;
			return t * t * (2.70158f * t + 1.70158f) + 1;
		case EaseType.easeOutBounce:
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		case EaseType.easeOutElastic:
			return t <= 0 || t >= 1 ? t : (float)(Math.Pow (2, -10 * t) * Math.Sin ((t - 0.075f) * 2 * Math.PI / 0.3f) + 1);
		default:
			return t;
		}
	}
}
