// A stand-in for the Unity engine's player loop: scenes, messages, invokes, physics, input and quit.
// The player and the tests drive it; the scripts never call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invoke { public MonoBehaviour target; public string method; public float next, rate; }

		public const float FrameTime = 1f / 30;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(int, int)> overlaps = new HashSet<(int, int)>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static Vector2? click, hold;
		internal static string pendingLevel;
		internal static bool quitRequested;

		/// <summary>The controls that the last frame's OnGUI calls drew.</summary>
		public static readonly List<Control> controls = new List<Control>();
		public static string scene { get; private set; }
		public static bool quitted { get; private set; }
		public static IEnumerable<GameObject> sceneObjects => objects.Where(g => !g.destroyed);

		/// <summary>Registers what the player sets up when a scene of that name loads.</summary>
		public static void Register(string name, Action setup) => scenes[name] = setup;

		/// <summary>Starts afresh: game time 0, the PlayerPrefs of that file, then the scene, on the desktop player or Android.</summary>
		public static void Boot(string sceneName, string prefsFile, int? seed = null, bool android = false)
		{
			Application.android = android;
			Clear();
			Random.rng = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
			Time.time = 0;
			Time.timeScale = 1;
			Application.logCallback = null;
			quitRequested = quitted = false;
			PlayerPrefs.Open(prefsFile);
			Load(sceneName);
		}

		public static GameObject Prefab(string name) => new GameObject(name, true);

		// Input for the next frame only.
		public static void Click(float x, float y) => click = new Vector2(x, y);
		// On Android a held pointer is also a finger resting there; touch positions count from the bottom.
		public static void Hold(float x, float y)
		{
			hold = new Vector2(x, y);
			if (Application.android)
				Input.touchList = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(x, Screen.height - y) } };
		}
		public static void Key(string key) => Input.keys.Add(key);
		public static void Drag(float dy) => Input.touchList = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, dy) } };

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
				Send(b, "Update");
			foreach (Invoke i in invokes.ToList())
			{
				if (i.target.destroyed || Time.time < i.next)
					continue;
				i.next += i.rate;
				Send(i.target, i.method);
			}
			Physics();
			// OnGUI runs more than once a frame: an input pass that takes the click and the held
			// pointer, then the repaint pass, whose controls are the ones recorded.
			for (int pass = 0; pass < 2; pass++)
			{
				GUI.BeginFrame();
				Event.current.type = pass == 0 ? EventType.Layout : EventType.Repaint;
				foreach (MonoBehaviour b in Behaviours())
					Send(b, "OnGUI");
				click = hold = null;
			}
			Input.keys.Clear();
			Input.touchList = new Touch[0];
			objects.RemoveAll(g => g.destroyed);
			if (quitRequested)
				Quit();
			else if (pendingLevel != null)
				Load(pendingLevel);
		}

		/// <summary>Quits as closing the window does: OnApplicationQuit, then PlayerPrefs are saved.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours())
				Send(b, "OnApplicationQuit");
			PlayerPrefs.Save();
			quitted = true;
		}

		static void Clear()
		{
			foreach (GameObject g in objects.ToList())
				Destroy(g);
			objects.Clear();
			invokes.Clear();
			overlaps.Clear();
			pendingLevel = null;
		}

		static void Load(string name)
		{
			pendingLevel = null;
			if (!scenes.TryGetValue(name, out Action setup))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			Clear();
			scene = name;
			setup();
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

		internal static GameObject Tagged(string tag) => objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		/// <summary>Calls a message by name, private ones too; a script's exception is logged, not thrown.</summary>
		internal static void Send(MonoBehaviour c, string message, params object[] args)
		{
			if (c.destroyed || !c.go.activeInHierarchy || !c.enabled)
				return;
			Type type = c.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[(type, message)] = m;
			}
			try
			{
				m?.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message, e.InnerException.StackTrace, LogType.Exception);
			}
		}

		internal static void Log(string message, string stackTrace, LogType type)
		{
			Console.Error.WriteLine(type + ": " + message);
			Application.logCallback?.Invoke(message, stackTrace, type);
		}

		// Unity's serializer: a script's public lists, strings and styles are never null.
		internal static void Serialize(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && (f.FieldType == typeof(string) || f.FieldType == typeof(GUIStyle) || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))))
					f.SetValue(c, f.FieldType == typeof(string) ? "" : Activator.CreateInstance(f.FieldType));
		}

		internal static GameObject Clone(GameObject source, Transform parent)
		{
			var clone = new GameObject(source.nm, false, false) { tag = source.tag, active = source.active };
			foreach (Component c in source.comps)
				clone.comps.Add(c.Copy(clone));
			clone.transform = (Transform)clone.comps[source.comps.IndexOf(source.transform)];
			clone.transform.parent = parent;
			foreach (Transform child in source.transform.children)
				Clone(child.go, clone.transform);
			return clone;
		}

		internal static void Enable(GameObject g)
		{
			foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().ToList())
				Send(b, "OnEnable");
			foreach (Transform child in g.transform.children.ToList())
				Enable(child.go);
		}

		internal static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed)
				return;
			if (obj is GameObject g)
			{
				foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>())
					Send(b, "OnDisable");
				foreach (Transform child in g.transform.children.ToList())
					Destroy(child.go);
				foreach (Component c in g.comps)
					c.destroyed = true;
				g.transform.parent = null;
			}
			obj.destroyed = true;
		}

		static bool HasBody(Transform t) => t != null && (t.GetComponent<Rigidbody2D>() != null || HasBody(t.parent));

		/// <summary>Bodies move by their velocity; colliders that begin or stop overlapping get trigger messages.</summary>
		static void Physics()
		{
			foreach (Rigidbody2D body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Rigidbody2D>()).ToList())
				body.transform.position = body.transform.position + (Vector3)body.velocity * Time.deltaTime;

			var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider2D>()).Select(c => (c, b: c.bounds)).OrderBy(p => p.b.min.x).ToList();
			var now = new HashSet<(int, int)>();
			var byId = colliders.ToDictionary(p => p.c.id, p => p.c);
			for (int i = 0; i < colliders.Count; i++)
			{
				var (a, ab) = colliders[i];
				for (int j = i + 1; j < colliders.Count && colliders[j].b.min.x < ab.max.x; j++)
				{
					var (c, cb) = colliders[j];
					if (ab.min.y < cb.max.y && cb.min.y < ab.max.y && a.go != c.go && (HasBody(a.transform) || HasBody(c.transform)))
						now.Add(a.id < c.id ? (a.id, c.id) : (c.id, a.id));
				}
			}
			foreach (var (x, y) in now.Where(p => !overlaps.Contains(p)).ToList())
				Trigger("OnTriggerEnter2D", byId[x], byId[y]);
			foreach (var (x, y) in overlaps.Where(p => !now.Contains(p) && byId.ContainsKey(p.Item1) && byId.ContainsKey(p.Item2)).ToList())
				Trigger("OnTriggerExit2D", byId[x], byId[y]);
			overlaps = now;
		}

		static void Trigger(string message, Collider2D a, Collider2D b)
		{
			foreach (MonoBehaviour m in a.go.comps.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed)
					Send(m, message, b);
			foreach (MonoBehaviour m in b.go.comps.OfType<MonoBehaviour>().ToList())
				if (!a.destroyed)
					Send(m, message, a);
		}
	}
}
