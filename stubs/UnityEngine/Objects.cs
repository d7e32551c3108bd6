// Stand-in for UnityEngine (the Unity engine, not available here): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform, Debug, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>Base of engine objects. A destroyed object compares equal to null (Unity's fake null).</summary>
	public class Object {
		internal int id;          // creation order; 0 until registered
		internal bool destroyed;
		internal bool keep;       // DontDestroyOnLoad
		string objName = "";
		static int lastId;

		public Object() { Register(); }
		internal void Register() { if (id == 0) id = ++lastId; }
		internal Object ShallowCopy() => (Object)MemberwiseClone();

		public virtual string name { get => objName; set => objName = value; }

		public static bool operator ==(Object a, Object b) {
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		/// <summary>Destroys at the end of this frame, or once t seconds of game time have passed.</summary>
		public static void Destroy(Object obj, float t = 0) { if (obj) Engine.destroys.Add((obj, t <= 0 ? double.MinValue : Engine.time + t)); }

		public static Object Instantiate(Object original) => Engine.Clone(original);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		/// <summary>Components of type t on active objects, as an array of t.</summary>
		public static Object[] FindObjectsOfType(Type t) {
			var found = Engine.Live().SelectMany(g => g.comps).Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToList();
			var arr = Array.CreateInstance(t, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool selfActive = true;
		internal bool asset;      // registered in Resources: a prefab, not part of the scene
		public Transform transform { get; internal set; }
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = new Transform();
			transform.go = this;
			comps.Add(transform);
			Engine.objects.Add(this);
			foreach (var t in components) AddComponent(t);
		}

		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && !asset && !destroyed && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);
		/// <summary>The old Unity 3 property: reads activeInHierarchy, sets like SetActive.</summary>
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public void SetActive(bool value) {
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (activeInHierarchy != was) Engine.Activate(this, !was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t) => Engine.AddComponent(this, t);

		public T GetComponent<T>() { foreach (var c in comps) if (c is T x) return x; return default; }
		public Component GetComponent(Type t) => comps.FirstOrDefault(t.IsInstanceOfType);
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

		/// <summary>The first active object with that name.</summary>
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// This stub accepts any tag and gives null when nothing matches, unlike Unity, which
		/// throws for a tag that is not defined in the project.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		/// <summary>
		/// Any string can be set as a tag here, unlike Unity, which throws when the tag is not
		/// defined.
		/// </summary>
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go?.name; set => go.name = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type t) => go.GetComponent(t);
		public T[] GetComponents<T>() => go.GetComponents<T>();

		/// <summary>Copies engine state into a clone made by Instantiate (fields are already copied).</summary>
		internal virtual void OnCloned() { }
		/// <summary>The object became active in the hierarchy (engine components: play on awake etc.).</summary>
		internal virtual void OnActivated() { }
		internal virtual void OnDeactivated() { }
	}

	public class Behaviour : Component {
		internal bool disabled;   // stored inverted so that an uninitialised component starts enabled
		public bool enabled { get => !disabled; set => Engine.SetEnabled(this, value); }
	}

	/// <summary>Base of game scripts. Messages (Awake, Start, Update, OnMouseDown, ...) are found by name on any access level.</summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.time + time, rate = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.time + time, rate = Math.Max(repeatRate, 1e-4f) });
		public void CancelInvoke() { foreach (var i in Engine.invokes) if (i.owner == (object)this) i.cancelled = true; }
		public void CancelInvoke(string methodName) { foreach (var i in Engine.invokes) if (i.owner == (object)this && i.method == methodName) i.cancelled = true; }

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value) {
			var m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var e = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
			return e == null ? null : Engine.StartRoutine(this, e, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { foreach (var r in Engine.routines) if (r.owner == (object)this && r.root == routine) r.done = true; }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopCoroutine(string methodName) { foreach (var r in Engine.routines) if (r.owner == (object)this && r.method == methodName) r.done = true; }
		public void StopAllCoroutines() { foreach (var r in Engine.routines) if (r.owner == (object)this) r.done = true; }
	}

	/// <summary>Position, rotation and scale in a parent chain; foreach gives the children.</summary>
	public class Transform : Component, IEnumerable {
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => localScl; set => localScl = value; }

		public Vector3 position {
			get => parentT == null ? localPos : parentT.TransformPoint(localPos);
			set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => parentT == null ? localRot : parentT.rotation * localRot;
			set => localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 q = localPos + localRot * Vector3.Scale(localScl, p);
			return parentT == null ? q : parentT.TransformPoint(q);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 q = parentT == null ? p : parentT.InverseTransformPoint(p);
			q = Quaternion.Inverse(localRot) * (q - localPos);
			return new Vector3(Div(q.x, localScl.x), Div(q.y, localScl.y), Div(q.z, localScl.z));
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		/// <summary>Moves along the object's own axes (Space.Self).</summary>
		public void Translate(Vector3 v) => position += rotation * v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public Transform parent { get => parentT; set => SetParent(value, true); }
		public Transform root => parentT == null ? this : parentT.root;
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays) {
			if (p == parentT) return;
			for (var a = p; a != null; a = a.parentT) if (a == this) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = go.activeInHierarchy;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (go.activeInHierarchy != was) Engine.Activate(go, !was);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>Child by name, or a/b path; inactive children count too.</summary>
		public Transform Find(string n) {
			Transform t = this;
			foreach (var part in n.Split('/')) {
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	/// <summary>The Transform of UI objects (AddComponent&lt;RectTransform&gt; replaces the plain Transform).</summary>
	public class RectTransform : Transform {
	}

	/// <summary>
	/// Messages go to standard output, and errors and exceptions get a text prefix, unlike Unity,
	/// which sends them unprefixed to its own log and Console window.
	/// </summary>
	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
}
