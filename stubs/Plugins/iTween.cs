// Stand-in for iTween (a Unity tweening plug-in, not available here): MoveTo, ScaleTo, RotateTo, ColorTo driven by a Hash, run over game time by an iTween component on the target.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {

	/// <summary>
	/// Only six of iTween's curves are listed; an easetype string that names another curve, such as
	/// easeInQuad, leaves the default curve in this stub, whereas iTween applies it.
	/// </summary>
	public enum EaseType {
		linear,
		easeInBounce,
		easeOutBounce,
		easeInOutBounce,
		easeOutBack,
		easeInOutBack
	}

	// One running tween: its kind ("move", "scale", "rotate", "color"), span and curve.
	string kind;
	float duration;
	float elapsed;
	EaseType? ease; // null: iTween's default curve (ease-out expo)
	bool local;
	Vector3 from, to;
	List<Color> alphaFrom = new List<Color> ();
	List<object> alphaTargets = new List<object> (); // SpriteRenderer or Material
	float alphaTo;
	bool stopped;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h [args [i]] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		MoveTo (target, Hash ("position", position, "time", time));
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		args = Fix (args);
		bool isLocal = args.ContainsKey ("islocal") && Convert.ToBoolean (args ["islocal"]);
		Transform t = target.transform;
		Vector3 start = isLocal ? t.localPosition : t.position;
		Vector3 end = start;
		if (args.ContainsKey ("position"))
			end = Vec (args ["position"], tr => tr.position);
		end = Axes (args, end);
		Launch (target, "move", args, isLocal, start, end);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		args = Fix (args);
		Vector3 start = target.transform.localScale;
		Vector3 end = start;
		if (args.ContainsKey ("scale"))
			end = Vec (args ["scale"], tr => tr.localScale);
		end = Axes (args, end);
		Launch (target, "scale", args, false, start, end);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		args = Fix (args);
		Vector3 start = target.transform.eulerAngles;
		Vector3 end = start;
		if (args.ContainsKey ("rotation"))
			end = Vec (args ["rotation"], tr => tr.eulerAngles);
		end = Axes (args, end);
		Launch (target, "rotate", args, false, start, end);
	}

	// Only the alpha ("a") is tweened, on the object's and its children's renderers.
	public static void ColorTo (GameObject target, Hashtable args)
	{
		args = Fix (args);
		// A call that gives only "color", "r", "g" or "b" does nothing in this stub, whereas
		// iTween tweens those channels too.
		if (!args.ContainsKey ("a"))
			return;
		iTween tw = Launch (target, "color", args, false, Vector3.zero, Vector3.zero, false);
		tw.alphaTo = Convert.ToSingle (args ["a"]);
		tw.CollectRenderers (target.transform);
		tw.Begin ();
	}

	static Hashtable Fix (Hashtable args)
	{
		// Hash() already ignores case; a plain Hashtable from elsewhere is copied into one that does.
		Hashtable h = new Hashtable (StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args)
			h [e.Key] = e.Value;
		return h;
	}

	static Vector3 Vec (object v, Func<Transform, Vector3> fromTransform)
	{
		if (v is Transform)
			return fromTransform ((Transform)v);
		if (v is GameObject)
			return fromTransform (((GameObject)v).transform);
		return (Vector3)v;
	}

	static Vector3 Axes (Hashtable args, Vector3 v)
	{
		if (args.ContainsKey ("x")) v.x = Convert.ToSingle (args ["x"]);
		if (args.ContainsKey ("y")) v.y = Convert.ToSingle (args ["y"]);
		if (args.ContainsKey ("z")) v.z = Convert.ToSingle (args ["z"]);
		return v;
	}

	static iTween Launch (GameObject target, string kind, Hashtable args, bool isLocal, Vector3 start, Vector3 end, bool begin = true)
	{
		// A new tween of the same kind replaces the running one on that object.
		foreach (iTween old in target.GetComponents<iTween> ()) {
			if (old.kind == kind && !old.stopped) {
				old.stopped = true;
				Destroy (old);
			}
		}
		iTween tw = target.AddComponent<iTween> ();
		tw.kind = kind;
		tw.local = isLocal;
		tw.from = start;
		tw.to = end;
		// Only "time" and "easetype" are read here; "delay", "speed", "oncomplete", "looptype" and
		// the other keys iTween honours are ignored, so a callback passed in the Hash never runs.
		tw.duration = args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : 1f;
		if (args.ContainsKey ("easetype")) {
			object e = args ["easetype"];
			if (e is EaseType)
				tw.ease = (EaseType)e;
			else {
				EaseType parsed;
				if (Enum.TryParse (e.ToString (), true, out parsed))
					tw.ease = parsed;
			}
		}
		if (begin)
			tw.Begin ();
		return tw;
	}

	void Begin ()
	{
		// A zero-length tween lands at once.
		if (duration <= 0f)
			Finish ();
	}

	void CollectRenderers (Transform t)
	{
		SpriteRenderer sr = t.GetComponent<SpriteRenderer> ();
		if (sr != null) {
			alphaTargets.Add (sr);
			alphaFrom.Add (sr.color);
		} else {
			Renderer r = t.GetComponent<Renderer> ();
			if (r != null && r.material != null) {
				alphaTargets.Add (r.material);
				alphaFrom.Add (r.material.color);
			}
		}
		for (int i = 0; i < t.childCount; i++)
			CollectRenderers (t.GetChild (i));
	}

	void Update ()
	{
		if (stopped)
			return;
		elapsed += Time.deltaTime;
		if (elapsed >= duration) {
			Finish ();
			return;
		}
		Apply (Curve (ease, elapsed / duration));
	}

	void Finish ()
	{
		Apply (1f);
		stopped = true;
		Destroy (this);
	}

	void Apply (float k)
	{
		Vector3 v = new Vector3 (from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
		switch (kind) {
		case "move":
			if (local)
				transform.localPosition = v;
			else
				transform.position = v;
			break;
		case "scale":
			transform.localScale = v;
			break;
		case "rotate":
			transform.eulerAngles = v;
			break;
		case "color":
			for (int i = 0; i < alphaTargets.Count; i++) {
				Color c = alphaFrom [i];
				float a = c.a + (alphaTo - c.a) * k;
				object target = alphaTargets [i];
				if (target is SpriteRenderer) {
					SpriteRenderer sr = (SpriteRenderer)target;
					if (sr == null) continue; // destroyed meanwhile
					Color cur = sr.color;
					cur.a = a;
					sr.color = cur;
				} else {
					Material m = (Material)target;
					Color cur = m.color;
					cur.a = a;
					m.color = cur;
				}
			}
			break;
		}
	}

	// Eases t in [0,1] to the curve's progress (may overshoot for the "back" curves).
	static float Curve (EaseType? e, float t)
	{
		if (e == null)
			return t >= 1f ? 1f : 1f - (float)Math.Pow (2, -10 * t);
		switch (e.Value) {
		case EaseType.easeInBounce:
			return 1f - BounceOut (1f - t);
		case EaseType.easeOutBounce:
			return BounceOut (t);
		case EaseType.easeInOutBounce:
			return t < 0.5f ? (1f - BounceOut (1f - 2f * t)) * 0.5f : (1f + BounceOut (2f * t - 1f)) * 0.5f;
		case EaseType.easeOutBack: {
				const float s = 1.70158f;
				float u = t - 1f;
				return 1f + u * u * ((s + 1f) * u + s);
			}
		case EaseType.easeInOutBack: {
				const float s = 1.70158f * 1.525f;
				float u = 2f * t;
				if (u < 1f)
					return 0.5f * u * u * ((s + 1f) * u - s);
				u -= 2f;
				return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
			}
		default:
			return t;
		}
	}

	static float BounceOut (float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1f / d)
			return n * t * t;
		if (t < 2f / d) {
			t -= 1.5f / d;
			return n * t * t + 0.75f;
		}
		if (t < 2.5f / d) {
			t -= 2.25f / d;
			return n * t * t + 0.9375f;
		}
		t -= 2.625f / d;
		return n * t * t + 0.984375f;
	}
}
