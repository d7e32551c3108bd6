// Stand-in for UnityEngine (the Unity engine, not available here): renderers, sprites, textures, camera, audio, animation and particles as plain data (nothing is drawn or heard).
using System;

namespace UnityEngine {
	public class Material : Object {
		public Color color { get; set; } = Color.white;
		public Material() { }
		public Material(Material source) { color = source.color; name = source.name; }
	}

	public class Renderer : Component {
		bool hidden;
		Material mat;
		public bool enabled { get => !hidden; set => hidden = !value; }
		/// <summary>This renderer's own material (made on first use, as Unity instantiates it).</summary>
		public Material material { get => mat ??= new Material(); set => mat = value; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		internal override void OnCloned() { if (mat != null) mat = new Material(mat); }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>Pixels kept in memory, row by row from the bottom; coordinates out of range wrap (Repeat).</summary>
	public class Texture2D : Texture {
		Color[] pixels;
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		int Index(int x, int y) => Mod(y, height) * width + Mod(x, width);
		static int Mod(int a, int n) => n == 0 ? 0 : ((a % n) + n) % n;

		public Color GetPixel(int x, int y) => pixels[Index(x, y)];
		public void SetPixel(int x, int y, Color c) => pixels[Index(x, y)] = c;
		public Color[] GetPixels() => (Color[])pixels.Clone();
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel = 0) {
			var r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
			return r;
		}
		public void SetPixels(Color[] colors) {
			if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, pixels, pixels.Length);
		}
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel = 0) {
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		public void Apply() { }
		/// <summary>Reads from RenderTexture.active; nothing is drawn there, so the pixels read are blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY) {
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.clear);
		}
	}

	public class RenderTexture : Texture {
		public static RenderTexture active { get; set; }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) =>
			new Sprite { texture = texture };
	}

	/// <summary>Fixed orthographic mapping: 100 screen pixels a world unit, screen centre (640, 360) at world (0, 0).</summary>
	public class Camera : Behaviour {
		float aspectSet = -1;
		/// <summary>The enabled Camera on an active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (var g in Engine.Live())
					if (g.tag == "MainCamera")
						foreach (var c in g.comps) if (c is Camera cam && cam.enabled) return cam;
				return null;
			}
		}
		public float aspect { get => aspectSet > 0 ? aspectSet : Screen.width / (float)Screen.height; set => aspectSet = value; }
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 640) / 100f, (p.y - 360) / 100f, p.z + transform.position.z);
		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x * 100 + 640, p.y * 100 + 360, p.z - transform.position.z);
	}

	public class AudioListener : Behaviour {
		public static bool pause { get; set; }
	}

	public class AudioClip : Object {
		/// <summary>Seconds; set by the host or test that makes the clip.</summary>
		public float length { get; set; }
	}

	/// <summary>Plays for its clip's length (real time) unless it loops; plays on activation if playOnAwake.</summary>
	public class AudioSource : Behaviour {
		[NonSerialized] bool playing;
		[NonSerialized] double started;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying => playing && clip != null && (loop || Engine.unscaledTime - started < clip.length);
		public void Play() { playing = clip != null; started = Engine.unscaledTime; }
		public void Stop() { playing = false; }
		internal override void OnActivated() { if (playOnAwake && enabled) Play(); }
		internal override void OnDeactivated() { playing = false; }
	}

	public class AnimationClip : Object {
		public float length { get; set; }
	}

	public class RuntimeAnimatorController : Object {
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	/// <summary>Legacy animation: remembers what plays until Stop.</summary>
	public class Animation : Behaviour {
		[NonSerialized] string playing;
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;
		public bool Play() { playing = ""; return true; }
		public bool Play(string animation) { playing = animation; return true; }
		public void Stop() { playing = null; }
	}

	/// <summary>A trigger moves the animator to the state of the same name; speed and the controller are data.</summary>
	public class Animator : Behaviour {
		[NonSerialized] string state = "";
		public float speed { get; set; } = 1;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public void SetTrigger(string name) { state = name; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public struct AnimatorStateInfo {
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) => state == name;
	}

	/// <summary>Alive for `duration` seconds of game time after Play; plays whenever its object becomes active.</summary>
	public class ParticleSystem : Component {
		[NonSerialized] bool playing;
		[NonSerialized] double started;
		public float duration { get; set; } = 5;
		public void Play() { playing = true; started = Engine.time; }
		public bool IsAlive() => playing && Engine.time - started < duration;
		internal override void OnActivated() => Play();
		internal override void OnDeactivated() { playing = false; }
	}
}
