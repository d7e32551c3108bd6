using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static (one world), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the test classes: each test starts in a fresh world (Host.Reset).</summary>
public abstract class PlayTest {
	protected PlayTest() { Host.Reset(); }
}

/// <summary>Small helpers that build what a scene would hold.</summary>
public static class Play {
	/// <summary>An active GameObject with these components. Awake runs as each is added; to set inspector
	/// fields before Awake, as a scene does, SetActive(false) first, add and set, then SetActive(true).</summary>
	public static GameObject Obj(string name, params Type[] comps) => new GameObject(name, comps);

	/// <summary>The same, placed at a world position.</summary>
	public static GameObject Obj(string name, Vector3 at, params Type[] comps) {
		var go = new GameObject(name, comps);
		go.transform.position = at;
		return go;
	}

	/// <summary>The same, placed at (x, y, 0).</summary>
	public static GameObject Obj(string name, float x, float y, params Type[] comps) => Obj(name, new Vector3(x, y, 0), comps);

	/// <summary>A marker transform at (x, y, 0), such as a tween's target or a hint's spot.</summary>
	public static Transform At(float x, float y) => Obj("at", x, y).transform;

	/// <summary>A hidden GameObject with these components.</summary>
	public static GameObject Off(string name, params Type[] comps) {
		var go = new GameObject(name, comps);
		go.SetActive(false);
		return go;
	}

	/// <summary>Presses on go (its collider's centre), moves it over `to`, holds it there for `seconds`, lets go.</summary>
	public static void Hold(GameObject go, Vector3 to, float seconds) {
		var c = go.GetComponent<Collider2D>();
		Host.MouseDown(c != null ? c.bounds.center : go.transform.position);
		Host.Frame();
		Host.MouseMove(to);
		Host.Run(seconds);
		Host.MouseUp();
		Host.Frame();
	}

	/// <summary>Camera.main: a "Main Camera" tagged MainCamera at z -10, with an AudioListener.</summary>
	public static Camera Camera() {
		var go = new GameObject("Main Camera", typeof(Camera), typeof(AudioListener)) { tag = "MainCamera" };
		go.transform.position = new Vector3(0, 0, -10);
		return go.GetComponent<Camera>();
	}

	/// <summary>A sprite with a small blank texture.</summary>
	public static Sprite Sprite(string name) {
		var s = UnityEngine.Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
		s.name = name;
		return s;
	}

	/// <summary>A clip of the given length in seconds.</summary>
	public static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
}
