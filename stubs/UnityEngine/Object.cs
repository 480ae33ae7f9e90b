// Stand-in for the Unity engine (not the engine itself): objects, components, the scene and its
// frame loop, only as far as the game's scripts depend on them. The host (example/) drives it
// through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return dead(a) || dead(b) ? dead(a) && dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !dead(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return Engine.Clone(original, null, Quaternion.identity); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Engine.Clone(original, position, rotation); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
		public static void Destroy(Object obj) { if (obj) Engine.doomed.Add(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool asset, kept;
		bool _active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			Engine.objects.Add(this);
			foreach (Type t in components) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}
		internal GameObject(Transform t) { Attach(t); Engine.objects.Add(this); }

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is Transform t) transform = t;
			return c;
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (_active == value) return;
			bool was = activeInHierarchy;
			_active = value;
			if (was != activeInHierarchy && Engine.Live(this))
			{
				if (value) Engine.Wake(transform.Tree(), false);
				else Engine.Sleep(transform.Tree());
			}
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in r.types) if (!components.Any(t.IsInstanceOfType)) AddComponent(t);
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (Engine.Live(this) && activeInHierarchy) Engine.Wake(new[] { this }, true);
			return c;
		}

		/// <summary>
		/// Stops after the first script that has the method, unlike Unity, which calls it on every
		/// script of the object.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				if (Engine.Method(mb.GetType(), methodName, 1) != null) Engine.Call(mb, methodName, value);
				else if (Engine.Method(mb.GetType(), methodName, 0) != null) Engine.Call(mb, methodName);
				else continue;
				return;
			}
			Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also accepts a path made of a parent
		/// name, a slash and a child name.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
	}

	public class Component : Object
	{
		[NonSerialized] GameObject _gameObject;
		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy && Engine.Live(gameObject))
					Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in Engine.coroutines) if (c.owner == (object)this) c.done = true; }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		int frame;
		float resume_at;

		internal bool Ready
		{
			get
			{
				if (done || frame == Time.frameCount) return false;
				if (routine.Current is Coroutine inner) return inner.done;
				return Time.time >= resume_at;
			}
		}

		internal void Step()
		{
			frame = Time.frameCount;
			if (!routine.MoveNext()) { done = true; return; }
			resume_at = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, timeSinceLevelLoad, realtimeSinceStartup;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public static class Resources
	{
		public static Object Load(string path) { Engine.resources.TryGetValue(path, out Object o); return o; }
	}

	/// <summary>
	/// What the Unity player does around the scripts: scenes, frames, destroys, clones. The host
	/// registers scene builders and prefabs here and drives the frames.
	/// </summary>
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }

		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static HashSet<Object> doomed = new HashSet<Object>();
		internal static int active_scene = -1, pending_scene = -1;
		static bool loading, live;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>Forgets the scene, the prefabs, time, input and the saves (for tests).</summary>
		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); scenes.Clear(); resources.Clear();
			quit = live = loading = false;
			active_scene = pending_scene = -1;
			Time.time = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = Time.deltaTime = Time.unscaledDeltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Input.touches = new Touch[0];
			PlayerPrefs.DeleteAll();
			Social.Active = null;
			Random.rng = new System.Random(1);
		}

		/// <summary>Moves a hierarchy the host made out of the scene: it becomes an asset (a prefab).</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.transform.Tree()) { g.asset = true; objects.Remove(g); }
			return go;
		}

		internal static bool Live(GameObject go) { return live && !loading && !go.asset; }

		public static void LoadScene(int index)
		{
			loading = true;
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null && !g.kept) Kill(g);
			active_scene = index;
			scenes[index]();
			loading = false;
			live = true;
			Time.timeSinceLevelLoad = 0;
			Wake(objects.ToArray(), true);
			foreach (MonoBehaviour mb in Behaviours()) if (mb.awoken && mb.gameObject.activeInHierarchy) Call(mb, "OnLevelWasLoaded", index);
		}

		/// <summary>One frame of the given real length: Start, Update, coroutines, invokes, destroys, a pending load.</summary>
		public static void Frame(float seconds)
		{
			// Neither FixedUpdate nor LateUpdate is ever called, unlike Unity, which runs both.
			Time.frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			MonoBehaviour[] all = Behaviours().ToArray();
			foreach (MonoBehaviour mb in all)
				if (!mb.destroyed && !mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in all)
				if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (Coroutine c in coroutines.ToArray()) if (c.Ready && !c.owner.destroyed) c.Step();
			foreach (Invocation i in invokes.OrderBy(i => i.due).ToArray())
			{
				if (i.due > Time.time || !invokes.Contains(i)) continue;
				if (i.rate >= 0) i.due += i.rate; else invokes.Remove(i);
				if (!i.owner.destroyed && i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method);
			}
			Input.keys_up.Clear();
			foreach (Object o in doomed.ToArray())
			{
				if (o is GameObject g) Kill(g);
				else { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
			}
			doomed.Clear();
			if (pending_scene >= 0) { int s = pending_scene; pending_scene = -1; LoadScene(s); }
		}

		/// <summary>
		/// Neither OnDisable nor OnDestroy is sent to the scripts of the destroyed objects, unlike
		/// Unity.
		/// </summary>
		static void Kill(GameObject go)
		{
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in go.transform.Tree())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static IEnumerable<MonoBehaviour> Behaviours() { return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()); }

		/// <summary>Awake for scripts not yet awake, then OnEnable, on the active objects given.</summary>
		internal static void Wake(IEnumerable<GameObject> gos, bool only_new)
		{
			foreach (GameObject g in gos.ToArray())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!g.activeInHierarchy || (only_new && mb.awoken)) continue;
					if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
					if (mb.enabled && g.activeInHierarchy) Call(mb, "OnEnable");
				}
		}

		internal static void Sleep(IEnumerable<GameObject> gos)
		{
			foreach (GameObject g in gos.ToArray())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					mb.StopAllCoroutines();
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
				}
		}

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
			MethodInfo m = null;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = m;
		}

		/// <summary>
		/// An exception thrown by the called method is rethrown and ends the frame, unlike Unity,
		/// which logs it and goes on with the other scripts.
		/// </summary>
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Method(mb.GetType(), name, args.Length);
			if (m == null) return;
			try { m.Invoke(mb, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>
		/// Copies a whole hierarchy: each component's fields are copied, serializable classes and
		/// arrays deeply, and references to objects inside the original point at their copies.
		/// </summary>
		internal static T Clone<T>(T original, Vector3? position, Quaternion rotation) where T : Object
		{
			GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(src.transform, map).gameObject;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			root.name = src.name + "(Clone)";
			if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation; }
			if (live && !loading) Wake(root.transform.Tree(), true);
			return (T)map[original];
		}

		static Transform CopyTree(Transform src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject((Transform)Activator.CreateInstance(src.GetType(), true))
			{ name = src.name, tag = src.gameObject.tag, layer = src.gameObject.layer };
			map[src.gameObject] = g;
			g.SetActive(src.gameObject.activeSelf);
			foreach (Component c in src.gameObject.components)
				map[c] = c is Transform ? g.transform : g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in src.children) CopyTree(child, map).SetParent(g.transform, false);
			return g.transform;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			// Every field without NonSerialized is copied, private ones included, unlike Unity,
			// which copies only public and SerializeField fields and leaves the rest as the new
			// instance's initializers set them.
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized) f.SetValue(to, Copy(f.GetValue(from), map));
		}

		static object Copy(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a)
			{
				Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(Copy(a.GetValue(i), map), i);
				return b;
			}
			// Lists and other classes from the core library are not deep-copied, so the clone
			// shares them with the original, unlike Unity, which copies a serialized List.
			if (value != null && !(value is Delegate) && value.GetType().IsClass && (value.GetType().Attributes & TypeAttributes.Serializable) != 0 && value.GetType().Assembly != typeof(object).Assembly)
			{
				object n = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, n, map);
				return n;
			}
			return value;
		}
	}

	/// <summary>
	/// The limits are dropped, unlike Unity, whose attribute keeps them as min and max.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type[] types;
		public RequireComponent(params Type[] types) { this.types = types; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.pending_scene = sceneBuildIndex; }
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.active_scene }; }
	}
}
