// Stand-in for Holoville.HOTween (a Unity tweening plug-in, not available here): HOTween.To / Kill with TweenParms (position, localScale, rotation), run over game time by one runner object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween {

	public enum EaseType {
		Linear,
		EaseInOutBack
	}

	public class TweenEvent {
		public object[] parms;
	}

	public class TweenParms {
		internal List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>> ();
		internal EaseType? ease; // null: HOTween's default curve (ease-out quad)
		internal Action onComplete;
		internal Action<TweenEvent> onCompleteWithParms;
		internal object[] completeParms;

		public TweenParms Prop (string name, object value)
		{
			props.Add (new KeyValuePair<string, object> (name, value));
			return this;
		}

		public TweenParms Ease (EaseType easeType)
		{
			ease = easeType;
			return this;
		}

		public TweenParms OnComplete (Action callback)
		{
			onComplete = callback;
			onCompleteWithParms = null;
			return this;
		}

		public TweenParms OnComplete (Action<TweenEvent> callback, params object[] parms)
		{
			onCompleteWithParms = callback;
			completeParms = parms;
			onComplete = null;
			return this;
		}
	}

	public static class HOTween {
		public static void To (object target, float duration, TweenParms parms)
		{
			Transform t = target as Transform;
			if (t == null && target is Component)
				t = ((Component)target).transform;
			if (t == null && target is GameObject)
				t = ((GameObject)target).transform;
			// A target that is not a Transform, a Component or a GameObject is logged and skipped
			// in this stub, unlike HOTween, which tweens the named fields or properties of any
			// object; a Component target gets its transform tweened here, not its own members.
			if (t == null) {
				Debug.Log ("HOTween stand-in: only Transform targets are tweened");
				return;
			}
			Core.TweenRunner.Get ().Add (target, t, duration, parms);
		}

		public static void Kill (object target)
		{
			Core.TweenRunner r = Core.TweenRunner.Existing ();
			if (r != null)
				r.Kill (target);
		}
	}
}

namespace Holoville.HOTween.Core {

	// Runs every HOTween tween, on a kept object of its own, so a tween goes on while its target is
	// inactive (as HOTween's own manager does); a tween whose target is destroyed is dropped.
	public class TweenRunner : MonoBehaviour {
		class Tween {
			public object key;
			public Transform target;
			public float duration, elapsed;
			public TweenParms parms;
			public Vector3[] from;
		}

		static TweenRunner current;
		List<Tween> tweens = new List<Tween> ();

		internal static TweenRunner Existing ()
		{
			return current != null ? current : null;
		}

		internal static TweenRunner Get ()
		{
			if (current == null) {
				GameObject go = new GameObject ("HOTween");
				DontDestroyOnLoad (go);
				current = go.AddComponent<TweenRunner> ();
			}
			return current;
		}

		internal void Add (object key, Transform target, float duration, TweenParms parms)
		{
			Tween tw = new Tween { key = key, target = target, duration = duration, parms = parms };
			tw.from = new Vector3[parms.props.Count];
			for (int i = 0; i < parms.props.Count; i++)
				tw.from [i] = Read (target, parms.props [i].Key);
			tweens.Add (tw);
		}

		internal void Kill (object key)
		{
			tweens.RemoveAll (tw => Equals (tw.key, key));
		}

		void Update ()
		{
			foreach (Tween tw in tweens.ToArray ()) {
				if (!tweens.Contains (tw))
					continue; // killed by an earlier callback this frame
				if (tw.target == null) {
					tweens.Remove (tw);
					continue;
				}
				tw.elapsed += Time.deltaTime;
				bool done = tw.elapsed >= tw.duration;
				float k = done ? 1f : Curve (tw.parms.ease, tw.elapsed / tw.duration);
				for (int i = 0; i < tw.parms.props.Count; i++)
					Write (tw.target, tw.parms.props [i].Key, tw.from [i], tw.parms.props [i].Value, k);
				if (done) {
					tweens.Remove (tw);
					if (tw.parms.onComplete != null)
						tw.parms.onComplete ();
					else if (tw.parms.onCompleteWithParms != null)
						tw.parms.onCompleteWithParms (new TweenEvent { parms = tw.parms.completeParms });
				}
			}
		}

		static Vector3 Read (Transform t, string prop)
		{
			switch (prop) {
			case "position": return t.position;
			case "localScale": return t.localScale;
			case "rotation": return t.eulerAngles;
			}
			// Only position, localScale and rotation are read here; any other property name starts
			// from zero and is never written back, while HOTween tweens any named property.
			Debug.Log ("HOTween stand-in: property not tweened: " + prop);
			return Vector3.zero;
		}

		static void Write (Transform t, string prop, Vector3 from, object value, float k)
		{
			Vector3 to;
			if (value is Quaternion) {
				// Each Euler angle takes the short way round to the target rotation.
				Vector3 e = ((Quaternion)value).eulerAngles;
				to = new Vector3 (from.x + Delta (from.x, e.x), from.y + Delta (from.y, e.y), from.z + Delta (from.z, e.z));
			} else if (value is Vector3) {
				to = (Vector3)value;
			} else {
				return;
			}
			Vector3 v = new Vector3 (from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
			switch (prop) {
			case "position": t.position = v; break;
			case "localScale": t.localScale = v; break;
			case "rotation": t.eulerAngles = v; break;
			}
		}

		static float Delta (float a, float b)
		{
			float d = (b - a) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return d;
		}

		static float Curve (EaseType? e, float t)
		{
			if (e == null)
				return t * (2f - t);
			if (e.Value == EaseType.EaseInOutBack) {
				const float s = 1.70158f * 1.525f;
				float u = 2f * t;
				if (u < 1f)
					return 0.5f * u * u * ((s + 1f) * u - s);
				u -= 2f;
				return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
			}
			return t;
		}
	}
}
