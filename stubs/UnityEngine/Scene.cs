// Stand-in for UnityEngine (the Unity engine, not available here): Application, SceneManager, PlayerPrefs (saved to a file), Resources (a registry the host fills), WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	/// <summary>Scene loads happen at the end of the frame (see SceneManager.sceneLoaded); Quit and OpenURL are recorded.</summary>
	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isEditor => false;
		public static bool quitCalled { get; private set; }
		public static List<string> openedURLs { get; } = new List<string>();
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel(string name) => Engine.pendingScene = name;
		public static void Quit() => quitCalled = true;
		public static void OpenURL(string url) => openedURLs.Add(url);

		internal static void Clear() {
			loadedLevelName = "";
			quitCalled = false;
			openedURLs.Clear();
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	/// <summary>Integer and string values in memory; Save writes them to PlayerPrefs.txt in `folder`,
	/// and the first use (after start, Reset or a change of folder) reads that file.</summary>
	public static class PlayerPrefs {
		static string dir = Path.Combine(Path.GetTempPath(), "unity-standin-prefs");
		static readonly Dictionary<string, object> data = new Dictionary<string, object>();
		static bool loaded;

		public static string folder { get => dir; set { dir = value; data.Clear(); loaded = false; } }
		static string FilePath => Path.Combine(dir, "PlayerPrefs.txt");

		static Dictionary<string, object> Data() {
			if (loaded) return data;
			loaded = true;
			data.Clear();
			if (File.Exists(FilePath))
				foreach (var line in File.ReadAllLines(FilePath)) {
					var f = line.Split('\t');
					if (f.Length != 3) continue;
					string key = Uri.UnescapeDataString(f[1]), v = Uri.UnescapeDataString(f[2]);
					if (f[0] == "i") data[key] = int.Parse(v); else data[key] = v;
				}
			return data;
		}

		public static int GetInt(string key, int defaultValue = 0) => Data().TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Data()[key] = value;

		public static void Save() {
			Directory.CreateDirectory(dir);
			File.WriteAllLines(FilePath, Data().Select(kv => (kv.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value.ToString())));
		}

		internal static void Clear() {
			data.Clear();
			loaded = false;
			if (File.Exists(FilePath)) File.Delete(FilePath);
		}
	}

	/// <summary>Assets by path. The host registers them; a registered root GameObject becomes a prefab
	/// (out of the scene: no messages, not found, not destroyed by scene loads).</summary>
	public static class Resources {
		internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();

		public static void Register(string path, Object obj) {
			registry[path] = obj;
			if (obj is GameObject g && g.transform.parent == null && !g.asset) {
				bool was = g.activeInHierarchy;
				g.asset = true;
				if (was) Engine.Activate(g, false);
			}
		}
		public static Object Load(string path) => registry.TryGetValue(path, out var o) && o ? o : null;
		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}

	/// <summary>Fetches a URL: file:// or a plain path is read from disk at once, http(s) in the background.</summary>
	public class WWW {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task task;
		byte[] data;

		public string url { get; }
		public string error { get; private set; }
		public bool isDone => task == null || task.IsCompleted;
		public string text => data == null ? "" : Encoding.UTF8.GetString(data);

		public WWW(string url) {
			this.url = url;
			if (url.StartsWith("http://") || url.StartsWith("https://")) { task = Fetch(); return; }
			try {
				data = File.ReadAllBytes(url.StartsWith("file:") ? new Uri(url).LocalPath : url);
			} catch (Exception e) {
				error = "Couldn't open file " + url + ": " + e.Message;
			}
		}

		async Task Fetch() {
			try {
				var r = await http.GetAsync(url);
				data = await r.Content.ReadAsByteArrayAsync();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager {
		/// <summary>Raised after a scene load, once the old scene's objects are gone; the host creates the scene's objects here.</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
		internal static void Loaded(string name) => sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
		internal static void Clear() => sceneLoaded = null;
	}
}
