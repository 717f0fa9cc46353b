// Stand-in for the Unity engine: objects, components, messages and the frame loop (Engine), no more than the game and the host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).kept = true; }
		/// <summary>
		/// Destroys at once; Unity defers destruction to the end of the current frame's update.
		/// </summary>
		public static void Destroy(Object o) { Engine.Destroy(o); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activate(this, !was);
		}
		void Attach(Component c) { c.gameObject = this; components.Add(c); }
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (c is MonoBehaviour b) { Engine.behaviours.Add(b); if (!Engine.building && activeInHierarchy) Engine.Wake(b); }
			return c;
		}
		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			// Includes components on inactive children, which Unity's GetComponentsInChildren
			// leaves out by default.
			return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
		/// <summary>
		/// A message that no component handles is dropped silently; Unity's SendMessage logs an
		/// error by default.
		/// </summary>
		public void SendMessage(string method) { foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Send(b, method); }
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition, eulerAngles, localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Transform parent
		{
			get { return _parent; }
			// Keeps the local position, so the world position shifts with the new parent; Unity's
			// parent setter keeps the world position instead.
			set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
		}
		public Vector3 position
		{
			// Adds only the parent's position, ignoring its rotation and scale, which Unity's
			// world position applies.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } }
		public int childCount { get { return children.Count; } }
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
		/// <summary>
		/// Matches direct children by exact name only; Unity's Find also follows paths with '/'
		/// into deeper children.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		public void Invoke(string method, float time) { Engine.timers.Add(new Engine.Timer { owner = this, method = method, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string method, float time, float repeat) { Engine.timers.Add(new Engine.Timer { owner = this, method = method, at = Time.time + time, repeat = repeat }); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine((IEnumerator)Engine.Send(this, method)); }
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Timer t = new Engine.Timer { owner = this, routine = routine, at = Time.time };
			Engine.timers.Add(t);
			Engine.Resume(t);
			return new Coroutine();
		}
		public static void print(object message) { Debug.Log(message); }
	}

	// The frame loop that Unity runs; the host builds scenes and calls Step once a frame.
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public string method; public IEnumerator routine; public float at, repeat; public bool done; }
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static bool building;
		internal static string pending;
		// The scene names in build order, and the host's builder for a scene of that list.
		public static string[] levels = new string[0];
		public static Action<string> buildScene;
		public static int loadedLevel = -1;
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static object Send(MonoBehaviour b, string method, params object[] args)
		{
			var key = (b.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = b.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			try { return m?.Invoke(b, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awake) { b.awake = true; Send(b, "Awake"); }
			if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		internal static void Activate(GameObject go, bool on)
		{
			if (building) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (on) Wake(b); else if (b.enabled && b.awake) Send(b, "OnDisable");
			foreach (Transform c in go.transform.children.ToList())
				if (c.gameObject.active) Activate(c.gameObject, on);
		}

		internal static void Destroy(Object o)
		{
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b) { behaviours.Remove(b); timers.RemoveAll(t => t.owner == b); }
				return;
			}
			GameObject go = (GameObject)o;
			if (!objects.Contains(go)) return;
			if (go.activeInHierarchy) Activate(go, false);
			foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
			objects.Remove(go);
			foreach (Component part in go.components.ToList()) if (part is MonoBehaviour) Destroy(part);
		}

		// Loads a scene of the build list at once: everything but the objects kept across loads goes.
		public static void Load(string name)
		{
			pending = null;
			int index = Array.FindIndex(levels, l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase));
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Destroy(go);
			touching.Clear();
			loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			Debug.Log("scene " + levels[index]);
			int first = objects.Count;
			building = true;
			try { buildScene(levels[index]); } finally { building = false; }
			foreach (GameObject go in objects.Skip(first).ToList())
				if (go.activeInHierarchy) foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Wake(b);
		}

		static bool Live(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy && behaviours.Contains(b); }

		public static void Step(float dt)
		{
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in behaviours.ToList())
				if (b.started && Live(b)) Send(b, "Update");
			foreach (Timer t in timers.ToList())
				if (!t.done && t.at <= Time.time && t.owner.gameObject.activeInHierarchy && behaviours.Contains(t.owner)) Resume(t);
			timers.RemoveAll(t => t.done);
			// Trigger messages come after Update here; Unity sends them in the physics step,
			// before Update.
			Triggers();
			foreach (MonoBehaviour b in behaviours.ToList())
				if (b.started && Live(b)) Send(b, "OnGUI");
			Input.EndFrame();
			if (pending != null) Load(pending);
		}

		internal static void Resume(Timer t)
		{
			if (t.routine == null)
			{
				if (t.repeat < 0) t.done = true; else t.at += t.repeat;
				Send(t.owner, t.method);
				return;
			}
			if (!t.routine.MoveNext()) { t.done = true; return; }
			// A null or any other yield waits 0.0001 s of scaled time, so with timeScale 0 it
			// never resumes, and a yielded coroutine is not awaited; Unity resumes a null yield
			// every frame and waits for a yielded coroutine to finish.
			t.at = Time.time + ((t.routine.Current as WaitForSeconds)?.seconds ?? 0.0001f);
		}

		static void Triggers()
		{
			List<Collider> all = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].transform.position - all[j].transform.position).magnitude < all[i].radius + all[j].radius)
						now.Add((all[i], all[j]));
			foreach (var p in now) Tell(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)).ToList()) Tell(p, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Tell((Collider a, Collider b) p, string message)
		{
			// Disabled behaviours get no trigger message here; Unity sends trigger messages to
			// disabled behaviours too.
			foreach (MonoBehaviour m in p.a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (Live(m)) Send(m, message, p.b);
			foreach (MonoBehaviour m in p.b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (Live(m)) Send(m, message, p.a);
		}

		// Clears every object, timer and pref, as a new start of the program does.
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Destroy(go);
			objects.Clear(); behaviours.Clear(); timers.Clear(); touching.Clear();
			pending = null; loadedLevel = -1;
			Time.timeScale = 1; Time.time = 0;
			PlayerPrefs.DeleteAll();
			Input.Release();
			Input.EndFrame();
		}
	}
}
