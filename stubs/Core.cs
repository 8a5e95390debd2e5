// Stand-in for the engine's scripting API (UnityEngine): objects, components, messages,
// coroutines and the frame loop that calls the scripts. World is the stand-in's own driver,
// used by the host and the tests in the place of the engine's player and scene loader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		internal bool destroyed;
		private string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		// The engine's truth test: false for null and for a destroyed object.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => World.Clone(original, position, rotation);
		public static void Destroy(Object obj) => World.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => World.Destroy(obj, t);
		public static void DestroyImmediate(Object obj) => World.DestroyNow(obj);

		public static Object FindObjectOfType(Type type) =>
			World.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

		internal Object Copy() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			World.objects.Add(this);
		}

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !transform.root.gameObject.prefab;

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && inScene && !World.building)
				World.Load(new[] { mb });
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SendMessage(string methodName) => World.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => World.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => World.Send(this, methodName, true, value, options);

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike the engine, which throws; here
		/// any string is accepted as a tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) => World.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Collider collider => GetComponent<Collider>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => World.StartRoutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => World.StartRoutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int wakeFrame;
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class World
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingLevel;
		internal static double time;
		public static int frameCount;
		public static readonly List<string> log = new List<string>();
		public static Action<string> logged;

		// Starts again from an empty world: no objects, scenes, prefs, input or time.
		public static void Reset()
		{
			ClearScene();
			scenes.Clear(); log.Clear();
			pendingLevel = null; time = 0; frameCount = 0;
			Time.timeScale = 1; Time.frameStep = 1 / 60f; Time.deltaTime = 0;
			Application.loadedLevelName = ""; Application.hasQuit = false;
			PlayerPrefs.DeleteAll(); Input.Clear(); GUI.Clear();
			Screen.width = 1024; Screen.height = 768;
			Random.seed = 0;
		}

		static void ClearScene()
		{
			foreach (var g in objects.ToList()) DestroyNow(g);
			objects.Clear(); routines.Clear(); destroys.Clear();
		}

		public static void AddScene(string name, Action build) => scenes[name] = build;

		// A prefab: an object outside the scene whose clones join it.
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		// Builds objects as the scene loader does: Awake and Main once they all exist.
		public static void Build(Action build)
		{
			int first = objects.Count;
			building = true;
			try { build?.Invoke(); }
			finally { building = false; }
			Load(objects.Skip(first).Where(g => g.inScene).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList());
		}

		internal static void Load(IList<MonoBehaviour> scripts)
		{
			foreach (var s in scripts) Call(s, "Awake");
			foreach (var s in scripts) Call(s, "Main");
		}

		internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed && g.inScene);

		static List<MonoBehaviour> Running() =>
			SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		static bool Runs(MonoBehaviour s) => !s.destroyed && s.enabled && s.gameObject.activeInHierarchy;

		// Runs that many seconds of frames; they pass while the game is paused too.
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.frameStep); n > 0 && !Application.hasQuit; n--) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Input.NextFrame();
			Time.deltaTime = Time.frameStep * Time.timeScale;
			time += Time.deltaTime;
			var scripts = Running();
			foreach (var s in scripts)
				if (Runs(s) && !s.started)
				{
					s.started = true;
					Call(s, "Start");
				}
			// FixedUpdate runs exactly once a frame here, with the frame's deltaTime, where the
			// engine runs it on its own fixed timestep, zero or more times a frame.
			foreach (var s in scripts) if (Runs(s) && s.started) Call(s, "FixedUpdate");
			foreach (var s in scripts) if (Runs(s) && s.started) Call(s, "Update");
			foreach (var r in routines.ToList())
				if (r.wakeFrame <= frameCount && r.wakeAt <= time + 1e-4)
					Step(r);
			GUI.items.Clear();
			foreach (var s in Running()) if (Runs(s) && s.started) Call(s, "OnGUI");
			foreach (var cam in SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToList())
				foreach (var s in cam.gameObject.components.OfType<MonoBehaviour>().Where(Runs).ToList())
					Call(s, "OnRenderImage", new RenderTexture(), new RenderTexture());
			foreach (var d in destroys.ToList())
				if (d.Value <= time + 1e-4)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			if (pendingLevel != null) LoadLevel();
		}

		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			ClearScene();
			Application.loadedLevelName = name;
			Debug.Log("Loaded level " + name);
			scenes.TryGetValue(name, out var build);
			Build(build);
		}

		static MethodInfo Method(Type type, string name, int args)
		{
			if (!methods.TryGetValue((type, name), out var m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == name && x.GetParameters().Length <= Math.Max(args, 1))
					.OrderByDescending(x => x.GetParameters().Length == args).FirstOrDefault();
			return m;
		}

		static void Call(MonoBehaviour s, string name, params object[] args)
		{
			var m = Method(s.GetType(), name, args.Length);
			if (m != null) Invoke(s, m, args.Length == m.GetParameters().Length ? args : new object[m.GetParameters().Length]);
		}

		// Calls a script's method as the engine does: a thrown exception is logged, a returned
		// IEnumerator runs as a coroutine.
		static void Invoke(MonoBehaviour s, MethodInfo m, object[] args)
		{
			try
			{
				if (m.Invoke(s, args) is IEnumerator e) StartRoutine(s, e);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException, s.GetType().Name + "." + m.Name);
			}
		}

		internal static void LogException(Exception e, string where) =>
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where + ")");

		internal static void Send(GameObject go, string name, bool hasArg, object value, SendMessageOptions options)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (var s in go.components.OfType<MonoBehaviour>().ToList())
			{
				var m = s.destroyed ? null : Method(s.GetType(), name, hasArg ? 1 : 0);
				if (m == null) continue;
				received = true;
				var p = m.GetParameters();
				object arg = hasArg ? value : p.Length == 1 && p[0].ParameterType.IsValueType ? Activator.CreateInstance(p[0].ParameterType) : null;
				Invoke(s, m, p.Length == 1 ? new[] { arg } : new object[0]);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Coroutine { owner = owner, routine = routine };
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Coroutine r)
		{
			bool more = false;
			if (!r.owner.destroyed)
			{
				try { more = r.routine.MoveNext(); }
				catch (Exception e) { LogException(e, r.owner.GetType().Name + " coroutine"); }
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.wakeFrame = frameCount + 1;
			// Any yield other than WaitForSeconds resumes on the next frame. So yielding a started
			// Coroutine does not wait for it to finish, as it does in the engine.
			r.wakeAt = r.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null || obj.destroyed) return;
			// A later call never postpones a pending destroy; an earlier due time wins.
			int i = destroys.FindIndex(d => d.Key == obj);
			if (i < 0) destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
			else if (time + t < destroys[i].Value) destroys[i] = new KeyValuePair<Object, double>(obj, time + t);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in g.components) c.destroyed = true;
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
			routines.RemoveAll(r => r.owner.destroyed);
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = CloneObject(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation.normalized;
			// References into the copied hierarchy point at the copies.
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				for (var type = c.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped))
							f.SetValue(c, mapped);
			if (!building) Load(map.Values.OfType<MonoBehaviour>().ToList());
			return original is Component ? map[original] : copy;
		}

		static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)c.Copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour mb) mb.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (var child in source.transform.children)
			{
				var childCopy = CloneObject(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform, false);
			}
			return copy;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)World.time;
		public static float timeScale = 1;
		// The length of a frame before timeScale; the host may set another.
		public static float frameStep = 1 / 60f;
	}

	public enum RuntimePlatform { OSXWebPlayer, WindowsWebPlayer, LinuxPlayer }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool hasQuit { get; internal set; }
		/// <summary>
		/// Always LinuxPlayer, where the engine reports the platform it actually runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) => World.pendingLevel = name;
		/// <summary>
		/// Only sets hasQuit, which the host's loop and World.Run check; the engine closes the
		/// player instead.
		/// </summary>
		public static void Quit() => hasQuit = true;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message?.ToString() ?? "Null";
			World.log.Add(line);
			World.logged?.Invoke(line);
		}

		public static void LogError(object message) => Log("Error: " + message);
	}

	/// <summary>
	/// Values are held only in memory and emptied by World.Reset, where the engine keeps them
	/// between runs; only ints are stored.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		static System.Random generator = new System.Random(0);
		static int current;
		public static int seed { get => current; set { current = value; generator = new System.Random(value); } }
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
		/// <summary>
		/// Never returns max, where the engine's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields set by World.Reset, where the engine reports the real window size and does
		/// not let scripts set it.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		static HashSet<string> pressed = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		// A button or key pressed now is down on the next frame.
		public static void Press(string name) => pressed.Add(name);
		public static void SetAxis(string name, float value) => axes[name] = value;

		internal static void NextFrame()
		{
			down = pressed;
			pressed = new HashSet<string>();
		}

		internal static void Clear()
		{
			pressed.Clear(); down.Clear(); axes.Clear();
		}

		public static bool GetButtonDown(string name) => down.Contains(name);
		public static bool GetKeyDown(string name) => down.Contains(name);
		/// <summary>
		/// Returns the last value set, at once, where the engine eases keyboard axes toward their
		/// target over several frames.
		/// </summary>
		public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
	}
}
