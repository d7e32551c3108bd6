// Stand-in for UnityEngine (the Unity engine, not available here): Input, KeyCode, Screen; the host sets the input through Host.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>Mouse (button 0) and keys as the host set them; "down"/"up" hold for one frame.</summary>
	public static class Input {
		public static Vector3 mousePosition { get; internal set; }
		internal static bool held, down, up, pendingDown, pendingUp;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), pendingKeys = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		internal static void NextFrame() {
			down = pendingDown;
			up = pendingUp;
			if (down) held = true;
			if (up) held = false;
			pendingDown = pendingUp = false;
			keys = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();
		}

		internal static void EndFrame() {
			down = up = false;
			keys.Clear();
		}

		internal static void Clear() {
			held = down = up = pendingDown = pendingUp = false;
			keys.Clear();
			pendingKeys.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public enum KeyCode { None = 0, Escape = 27, F1 = 282 }

	/// <summary>A fixed 1280x720 screen; 100 pixels a world unit, (0,0) world at the centre.</summary>
	public static class Screen {
		public static int width => 1280;
		public static int height => 720;
	}
}
