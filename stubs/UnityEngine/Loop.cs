// Stand-in for UnityEngine (the Unity engine, not available here): the player loop (messages, coroutines, invokes, destroys, scene loads), Instantiate's cloning, Time, Coroutine, WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Time {
		public static float time => (float)Engine.time;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public class YieldInstruction { }

	/// <summary>Waits this many seconds of game (scaled) time.</summary>
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done;
	}

	/// <summary>The engine's world state and the frame steps; the host drives it through Host.</summary>
	internal static class Engine {
		internal class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; public bool cancelled; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static List<(Collider2D a, Collider2D b)> contacts = new List<(Collider2D, Collider2D)>();
		internal static GameObject pressed;
		internal static string pendingScene;
		internal static double time, unscaledTime;
		internal static int frame;

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

		internal static void Frame(float dt) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			unscaledTime += dt;
			Input.NextFrame();
			Mouse();
			Triggers();
			var scripts = Live().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
			foreach (var mb in scripts) if (!mb.started && Runs(mb)) { mb.started = true; Send(mb, "Start"); }
			foreach (var mb in scripts) if (mb.started && Runs(mb)) Send(mb, "Update");
			Routines();
			Invokes();
			var due = destroys.Where(d => d.at <= time + 1e-6).ToList();
			destroys.RemoveAll(d => d.at <= time + 1e-6);
			foreach (var d in due) Kill(d.obj, true);
			if (pendingScene != null) LoadScene();
			Input.EndFrame();
		}

		static bool Runs(MonoBehaviour mb) => !mb.destroyed && !mb.disabled && mb.awoken && mb.go.activeInHierarchy;

		// ---- messages ----
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>A method by name on any access level, in the class or its bases; one taking argc
		/// arguments is preferred, else one taking none.</summary>
		internal static MethodInfo FindMethod(Type t, string name, int argc) {
			if (methods.TryGetValue((t, name, argc), out var m)) return m;
			for (var k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType) {
				var ms = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && !x.IsGenericMethodDefinition).ToList();
				m = ms.FirstOrDefault(x => x.GetParameters().Length == argc) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
			}
			return methods[(t, name, argc)] = m;
		}

		/// <summary>Calls a message if the script has it; an IEnumerator result runs as a coroutine.
		/// Exceptions are logged and the frame goes on, as in Unity.</summary>
		internal static void Send(MonoBehaviour mb, string name, params object[] args) {
			var m = FindMethod(mb.GetType(), name, args.Length);
			if (m == null) return;
			try {
				var r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
				if (r is IEnumerator e) mb.StartCoroutine(e);
			} catch (Exception ex) {
				Debug.LogException(ex is TargetInvocationException t ? t.InnerException : ex);
			}
		}

		/// <summary>To every script on the object, enabled or not.</summary>
		internal static void SendAll(GameObject g, string name, params object[] args) {
			foreach (var mb in g.comps.OfType<MonoBehaviour>().ToList()) if (!mb.destroyed) Send(mb, name, args);
		}

		// ---- components and activation ----
		internal static Component CreateComponent(Type t) {
			var ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			Component c;
			try {
				c = (Component)(ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t));
			} catch (TargetInvocationException ex) {
				throw ex.InnerException;
			}
			c.Register();
			return c;
		}

		internal static Component AddComponent(GameObject g, Type t) {
			if (typeof(Transform).IsAssignableFrom(t)) {
				if (!t.IsInstanceOfType(g.transform)) ReplaceTransform(g, (Transform)CreateComponent(t));
				return g.transform;
			}
			var c = CreateComponent(t);
			c.go = g;
			g.comps.Add(c);
			Wake(c);
			return c;
		}

		static void ReplaceTransform(GameObject g, Transform nt) {
			var old = g.transform;
			nt.go = g;
			nt.localPos = old.localPos; nt.localRot = old.localRot; nt.localScl = old.localScl;
			nt.parentT = old.parentT;
			if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = nt;
			nt.children.AddRange(old.children);
			foreach (var ch in nt.children) ch.parentT = nt;
			g.comps[g.comps.IndexOf(old)] = nt;
			g.transform = nt;
			old.destroyed = true;
		}

		/// <summary>Awake (once) and OnEnable for a script on an active object; engine parts get OnActivated.</summary>
		static void Wake(Component c) {
			if (c.destroyed || !c.go.activeInHierarchy) return;
			if (c is MonoBehaviour mb) {
				if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
				if (!mb.disabled && !mb.destroyed && mb.go.activeInHierarchy) Send(mb, "OnEnable");
			} else c.OnActivated();
		}

		/// <summary>The object's activeInHierarchy turned to `on`: wake or disable its and its active children's components.
		/// Deactivating stops the scripts' coroutines, as in Unity.</summary>
		internal static void Activate(GameObject g, bool on) {
			foreach (var c in g.comps.ToList()) {
				if (g.activeInHierarchy != on) return;
				if (on) Wake(c);
				else if (c is MonoBehaviour mb) {
					if (mb.awoken && !mb.disabled) Send(mb, "OnDisable");
					mb.StopAllCoroutines();
				} else c.OnDeactivated();
			}
			foreach (var ch in g.transform.children.ToList()) if (ch.go.selfActive) Activate(ch.go, on);
		}

		internal static void SetEnabled(Behaviour b, bool on) {
			if (b.disabled == !on) return;
			b.disabled = !on;
			if (b is MonoBehaviour mb && mb.awoken && mb.go != null && mb.go.activeInHierarchy) Send(mb, on ? "OnEnable" : "OnDisable");
		}

		/// <summary>Destroys now: with `messages`, OnDisable and OnDestroy to its scripts, then the same for its children.</summary>
		internal static void Kill(Object o, bool messages) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				if (messages) foreach (var mb in g.comps.OfType<MonoBehaviour>().ToList()) Bye(mb);
				foreach (var ch in g.transform.children.ToList()) Kill(ch.go, messages);
				g.transform.parentT?.children.Remove(g.transform);
				foreach (var c in g.comps) c.destroyed = true;
				g.destroyed = true;
				objects.Remove(g);
			} else if (o is Transform) {
				Debug.LogError("Destroying the transform component is not permitted.");
			} else if (o is Component c) {
				if (messages && c is MonoBehaviour mb) Bye(mb);
				c.go.comps.Remove(c);
				c.destroyed = true;
			} else o.destroyed = true;
		}

		static void Bye(MonoBehaviour mb) {
			if (mb.destroyed) return;
			if (mb.awoken && !mb.disabled && mb.go.activeInHierarchy) Send(mb, "OnDisable");
			if (mb.awoken) Send(mb, "OnDestroy");
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e, string method) {
			if (e == null) return null;
			if (!mb.go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var r = new Coroutine { owner = mb, root = e, method = method };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return r;
		}

		/// <summary>Runs the coroutine to its next wait; a yielded IEnumerator runs nested.</summary>
		static void Step(Coroutine r) {
			r.frame = frame;
			while (!r.done) {
				if (r.stack.Count == 0) { r.done = true; return; }
				var e = r.stack.Peek();
				bool more;
				try { more = e.MoveNext(); } catch (Exception ex) { Debug.LogException(ex); r.done = true; return; }
				if (!more) { r.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator sub) { r.stack.Push(sub); continue; }
				r.wait = y;
				if (y is WaitForSeconds w) r.until = time + w.seconds;
				return;
			}
		}

		static void Routines() {
			foreach (var r in routines.ToList()) {
				if (r.done || r.frame == frame) continue;
				if (!r.owner || !r.owner.go.activeInHierarchy) { r.done = true; continue; }
				bool ready = r.wait switch {
					WaitForSeconds _ => time >= r.until - 1e-6,
					Coroutine c => c.done,
					WWW w => w.isDone,
					_ => true,
				};
				if (ready) Step(r);
			}
			routines.RemoveAll(r => r.done);
		}

		static void Invokes() {
			foreach (var i in invokes.ToList()) {
				if (i.cancelled || !i.owner) { i.cancelled = true; continue; }
				if (time < i.at - 1e-6) continue;
				if (i.rate > 0) i.at += i.rate; else i.cancelled = true;
				if (FindMethod(i.owner.GetType(), i.method, 0) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Send(i.owner, i.method);
			}
			invokes.RemoveAll(i => i.cancelled);
		}

		// ---- input messages ----
		internal static Vector3 PointerWorld() => new Vector3((Input.mousePosition.x - 640) / 100f, (Input.mousePosition.y - 360) / 100f, 0);

		/// <summary>The enabled collider on an active object under the point with the lowest world z; ties: the newest.</summary>
		static Collider2D TopAt(Vector3 p) {
			Collider2D best = null;
			float bz = 0;
			foreach (var g in Live())
				foreach (var c in g.comps)
					if (c is Collider2D col && col.enabled && col.bounds.Contains(p)) {
						float z = g.transform.position.z;
						if (best == null || z < bz || (z == bz && col.id > best.id)) { best = col; bz = z; }
					}
			return best;
		}

		static void Mouse() {
			// Only OnMouseDown, OnMouseDrag and OnMouseUp are sent here. Unity also sends
			// OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton, and it picks the
			// object by a raycast from the camera rather than by collider bounds and z.
			if (Input.down) {
				pressed = TopAt(PointerWorld())?.gameObject;
				if (pressed != null) SendAll(pressed, "OnMouseDown");
			} else if (Input.held && pressed && pressed.activeInHierarchy) SendAll(pressed, "OnMouseDrag");
			if (Input.up) {
				if (pressed && pressed.activeInHierarchy) SendAll(pressed, "OnMouseUp");
				pressed = null;
			}
		}

		static bool Touching(Collider2D c) => !c.destroyed && c.enabled && c.go.activeInHierarchy;

		/// <summary>Enter on the first frame two colliders overlap, Stay while they do, Exit once they stop
		/// (unless one was destroyed); both objects get each message with the other's collider.</summary>
		static void Triggers() {
			// Pairs are found by box overlap alone, with no isTrigger or Rigidbody2D check. Unity
			// sends trigger messages only when at least one of the two colliders is a trigger and
			// one of the objects has a Rigidbody2D, and it tests the collider shapes, not their
			// bounds.
			var cols = Live().SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var bounds = cols.Select(c => c.bounds).ToList();
			var now = new List<(Collider2D, Collider2D)>();
			var old = new HashSet<(Collider2D, Collider2D)>(contacts);
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					if (cols[i].go == cols[j].go || !bounds[i].Intersects(bounds[j])) continue;
					var p = cols[i].id < cols[j].id ? (cols[i], cols[j]) : (cols[j], cols[i]);
					if (!Touching(p.Item1) || !Touching(p.Item2)) continue;
					string msg = old.Remove(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					now.Add(p);
					SendAll(p.Item1.go, msg, p.Item2);
					if (Touching(p.Item2)) SendAll(p.Item2.go, msg, p.Item1);
				}
			contacts = now;
			foreach (var (a, b) in old)
				if (!a.destroyed && !b.destroyed) {
					SendAll(a.go, "OnTriggerExit2D", b);
					SendAll(b.go, "OnTriggerExit2D", a);
				}
		}

		// ---- scenes ----
		static void LoadScene() {
			string name = pendingScene;
			pendingScene = null;
			foreach (var g in objects.Where(g => g.transform.parentT == null && !g.keep && !g.asset).ToList()) Kill(g, true);
			Application.loadedLevelName = name;
			SceneManager.Loaded(name);
		}

		// ---- Instantiate ----
		/// <summary>Copies a GameObject (or a component's object) with its children and components. Scripts'
		/// serialized fields are copied (public or [SerializeField], of types Unity serializes), engine
		/// components' fields too except [NonSerialized] runtime state; references to objects inside the
		/// copied hierarchy point to their copies.</summary>
		internal static Object Clone(Object original) {
			if (original is GameObject || original is Component) {
				var srcGo = original as GameObject ?? ((Component)original).gameObject;
				var map = new Dictionary<Object, Object>();
				var copy = CopyTree(srcGo, null, map);
				copy.name = srcGo.name + "(Clone)";
				foreach (var kv in map.ToList())
					if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
				if (copy.activeInHierarchy) Activate(copy, true);
				return map[original];
			}
			var o = original.ShallowCopy();
			o.id = 0;
			o.Register();
			o.destroyed = false;
			return o;
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map) {
			var d = new GameObject(s.name) { tag = s.tag };
			d.selfActive = s.selfActive;
			if (s.transform.GetType() != typeof(Transform)) ReplaceTransform(d, (Transform)CreateComponent(s.transform.GetType()));
			var t = d.transform;
			t.localPos = s.transform.localPos; t.localRot = s.transform.localRot; t.localScl = s.transform.localScl;
			t.parentT = parent;
			parent?.children.Add(t);
			map[s] = d;
			map[s.transform] = t;
			foreach (var c in s.comps) {
				if (c is Transform) continue;
				var n = CreateComponent(c.GetType());
				n.go = d;
				d.comps.Add(n);
				map[c] = n;
			}
			foreach (var ch in s.transform.children) CopyTree(ch.go, t, map);
			return d;
		}

		static void CopyFields(Component s, Component d, Dictionary<Object, Object> map) {
			if (s is Behaviour sb) ((Behaviour)d).disabled = sb.disabled;
			bool engine = !(s is MonoBehaviour);
			for (var k = s.GetType(); k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType) {
				foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly && !engine) continue;
					if (engine) f.SetValue(d, CopyValue(f.GetValue(s), map, true));
					else if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serialized(f.FieldType)) f.SetValue(d, CopyValue(f.GetValue(s), map, false));
				}
			}
			d.OnCloned();
		}

		/// <summary>The field types Unity serializes.</summary>
		static bool Serialized(Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			// An array or List whose element is itself a one-dimensional array or a List passes
			// here when the inner type does. Unity does not serialize such nested containers, so
			// they are copied here where Unity would drop them.
			if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
			if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, bool engine) {
			switch (v) {
				// A null field of a serializable class type stays null in the copy. Unity's
				// serializer instead gives such a field (one that is not a UnityEngine.Object
				// reference) a new instance.
				case null: return null;
				case Object o: return map.TryGetValue(o, out var r) ? r : o;
				case string _: return v;
				case Array a: {
					var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, engine), i);
					return n;
				}
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>): {
					var n = (IList)Activator.CreateInstance(v.GetType());
					foreach (var x in l) n.Add(CopyValue(x, map, engine));
					return n;
				}
			}
			var t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t.Namespace == "UnityEngine" || engine) return v;
			var c = RuntimeHelpers.GetUninitializedObject(t);
			// GetFields without DeclaredOnly still omits private fields declared in base classes,
			// so a base class's private [SerializeField] fields are not copied, although Unity
			// serializes them. Readonly fields are not skipped here, unlike Unity, which never
			// serializes them.
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serialized(f.FieldType)) f.SetValue(c, CopyValue(f.GetValue(v), map, false));
			return c;
		}
	}

	/// <summary>What a host (the Unity player's part) or a test uses to drive the engine.</summary>
	public static class Host {
		const float Step = 1f / 30f;

		/// <summary>A fresh world: every object gone (no messages), time 0, timeScale 1, input, Resources,
		/// Application records, scene handlers and PlayerPrefs (memory and file) cleared, audio unpaused.</summary>
		public static void Reset() {
			foreach (var g in Engine.objects.ToList()) Engine.Kill(g, false);
			Engine.objects.Clear();
			Engine.routines.Clear();
			Engine.invokes.Clear();
			Engine.destroys.Clear();
			Engine.contacts.Clear();
			Engine.pressed = null;
			Engine.pendingScene = null;
			Engine.time = Engine.unscaledTime = 0;
			Engine.frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.Clear();
			Resources.registry.Clear();
			Application.Clear();
			SceneManager.Clear();
			PlayerPrefs.Clear();
			AudioListener.pause = false;
			RenderTexture.active = null;
		}

		/// <summary>One frame of dt unscaled seconds (Time.deltaTime = dt * timeScale).</summary>
		public static void Frame(float dt = Step) => Engine.Frame(dt);
		public static void Run(float seconds, float dt = Step) {
			int n = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < n; i++) Frame(dt);
		}

		public static void MouseDown(Vector3 world) { MouseMove(world); Input.pendingDown = true; }
		public static void MouseMove(Vector3 world) => Input.mousePosition = new Vector3(world.x * 100 + 640, world.y * 100 + 360, 0);
		public static void MouseUp() => Input.pendingUp = true;

		public static void Tap(GameObject go) => Tap(Centre(go));
		public static void Tap(Vector3 world) {
			MouseDown(world);
			Frame();
			MouseUp();
			Frame();
		}

		/// <summary>Presses on go, moves to `to` in steps over `seconds`, holds 2 frames, releases.</summary>
		public static void Drag(GameObject go, Vector3 to, float seconds = 0.5f) {
			Vector3 from = Centre(go);
			MouseDown(from);
			Frame();
			int n = Math.Max(1, (int)Math.Ceiling(seconds / Step - 1e-4));
			for (int i = 1; i <= n; i++) {
				MouseMove(Vector3.Lerp(from, to, (float)i / n));
				Frame();
			}
			Frame();
			Frame();
			MouseUp();
			Frame();
		}

		public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);

		static Vector3 Centre(GameObject go) {
			var c = go.GetComponent<Collider2D>();
			return c != null ? c.bounds.center : go.transform.position;
		}
	}
}
