// Not Unity's API: the host's part of the engine stand-in. It builds levels through a callback,
// runs frames (a pending load, Awake/Start, FixedUpdate, Update, invokes and coroutines,
// LateUpdate, destroys, then time moves 1/30 s x timeScale), takes key presses and prefabs,
// and keeps the PlayerPrefs file path.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public float rate;
			public bool cancelled;
		}

		public static Action<int> LevelBuilder = null;
		public static Action<string> Log = Console.WriteLine;
		public static bool BuildingPrefabs = false;
		public static bool quit = false;
		public static int Level = -1;
		public const float FrameSeconds = 1f / 30f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static bool building = false;
		internal static int pendingLevel = -1;
		internal static AsyncOperation loading = null;
		static double clock = 0;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void UsePrefs(string path)
		{
			PlayerPrefs.Open(path);
		}

		public static void RegisterPrefab(string path, GameObject prefab)
		{
			prefabs[path] = prefab;
		}

		public static void Press(KeyCode key)
		{
			nextKeys.Add(key);
		}

		public static GameObject FindAny(string name)
		{
			GameObject found = GameObject.Find(name);
			if (found != null)
				return found;
			foreach (GameObject go in objects)
				if (go.name == name)
					return go;
			return null;
		}

		public static void LoadLevel(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept)
					DestroyNow(go);
			invokes.RemoveAll(i => !i.owner);
			routines.RemoveAll(c => !c.owner);
			loading = null;
			Level = index;
			building = true;
			try
			{
				LevelBuilder(index);
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					go.WakeTree();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameSeconds);
			for (int i = 0; i < frames && !quit; i++)
				Frame();
		}

		public static void Frame()
		{
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
			}
			keysDown = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			foreach (Behaviour b in Behaviours())
			{
				if (Active(b) && b.awoken && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			// Here each phase runs once per frame, with FixedUpdate just before Update. Unity runs
			// FixedUpdate on its own fixed step, 0.02 s by default, zero or more times per frame.
			Phase("FixedUpdate");
			Phase("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.cancelled || !i.owner)
				{
					invokes.Remove(i);
					continue;
				}
				if (Time.time + 0.001f < i.time)
					continue;
				if (i.rate < 0)
					invokes.Remove(i);
				else
					i.time += i.rate;
				Call(i.owner, Method(i.owner.GetType(), i.method), null);
			}
			// A routine whose object is inactive is held here and resumes when the object is
			// active again; Unity stops coroutines when their GameObject is deactivated.
			foreach (Coroutine c in routines.ToArray())
			{
				if (!c.owner)
					routines.Remove(c);
				else if (Active(c.owner) && !c.Waiting && !c.Step())
					routines.Remove(c);
			}
			Phase("LateUpdate");
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
			{
				if (Time.time + 0.001f >= d.Value)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			if (loading != null)
			{
				// An async load ends after five frames of 0.2 progress each, whereas Unity's
				// progress follows the real load.
				loading.progress = Math.Min(1f, loading.progress + 0.2f);
				if (loading.progress >= 1f)
				{
					loading.isDone = true;
					pendingLevel = loading.level;
					loading = null;
				}
			}
			// Each frame moves Time.time by a fixed 1/30 s times timeScale, whereas Unity's step
			// follows the real frame length.
			clock += FrameSeconds * Time.timeScale;
			Time.time = (float)clock;
			Time.frameCount++;
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						list.Add((Behaviour)c);
			return list;
		}

		static bool Active(Behaviour b)
		{
			return b.IsAlive && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		static void Phase(string name)
		{
			foreach (Behaviour b in Behaviours())
				if (b.started && Active(b))
					Send(b, name);
		}

		static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				return;
			}
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in go.components)
				if (c is Behaviour && ((Behaviour)c).awoken)
					Send((Behaviour)c, "OnDestroy");
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0))
						found = m;
			methods[key] = found;
			return found;
		}

		internal static void Send(Behaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m != null && m.GetParameters().Length == 0)
				Call(b, m, null);
		}

		internal static void Call(Component target, MethodInfo m, object value)
		{
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
