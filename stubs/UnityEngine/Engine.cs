// Stand-in for Unity's player loop and its static services (Time, Input, Screen, Application,
// PlayerPrefs, GUI, Debug). Engine is the side that host/ drives: it builds scenes through
// BuildScene, runs frames in Unity's order and prints what the game logs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }
		public const float FrameTime = 1f / 30f;

		public static TextWriter Out = Console.Out;
		public static Action<int> BuildScene;
		public static int Scene { get; private set; }
		public static int Loads { get; private set; }
		public static bool HasQuit { get; internal set; }
		public static Touch[] Touches = new Touch[0];
		public static readonly HashSet<string> Keys = new HashSet<string>();
		public static Vector3 Acceleration;
		public static IReadOnlyList<string> GuiTexts { get { return GUI.lastTexts; } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double now;
		internal static int frame;
		internal static bool building;
		static int pendingLevel = -1;

		public static void Log(string line) { Out.WriteLine(line); }

		public static void Launch(int scene)
		{
			Clear();
			now = 0;
			frame = 0;
			HasQuit = false;
			Time.timeScale = 1;
			Touches = new Touch[0];
			Keys.Clear();
			Acceleration = Vector3.zero;
			PlayerPrefs.Reload();
			Physics.ResetWorld();
			Load(scene);
		}

		public static void MakePrefab(GameObject prefab)
		{
			prefab.dormant = true;
			foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
		}

		public static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed && !o.dormant).ToArray(); }

		public static void Wait(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0 && !HasQuit; i--) Step();
		}

		public static void Step()
		{
			// A level that a tap asked for between frames loads here, before the clock moves; this step runs nothing else.
			if (LoadPending()) return;
			frame++;
			// Every frame lasts exactly FrameTime scaled by timeScale, where Unity measures real
			// elapsed time; with timeScale 0.5 a frame adds 1/60 s to the clock.
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (Behaviour b in Behaviours())
				if (b is MonoBehaviour mb && !mb.started && mb.awoken)
				{
					mb.started = true;
					if (Call(mb, "Start") is IEnumerator routine) StartRoutine(mb, routine, "Start");
				}
			foreach (Behaviour b in Behaviours()) if (!(b is MonoBehaviour mb) || mb.started) Call(b, "Update");
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.target.destroyed) { invokes.Remove(inv); continue; }
				if (now + 1e-6 < inv.due) continue;
				if (inv.repeat < 0) invokes.Remove(inv); else inv.due += inv.repeat;
				Call(inv.target, inv.method);
			}
			foreach (Coroutine c in routines.ToArray())
			{
				if (!routines.Contains(c)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { routines.Remove(c); continue; }
				if (frame >= c.resumeFrame && now + 1e-6 >= c.resumeAt) Advance(c);
			}
			Physics.Simulate();
			foreach (Behaviour b in Behaviours()) if (b is MonoBehaviour mb && mb.started) Call(b, "LateUpdate");
			GUI.texts.Clear();
			foreach (Behaviour b in Behaviours()) if (b is MonoBehaviour mb && mb.started) Call(b, "OnGUI");
			GUI.lastTexts = GUI.texts.ToList();
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
				if (d.Value <= now + 1e-6) { doomed.Remove(d); Remove(d.Key); }
			LoadPending();
		}

		static bool LoadPending()
		{
			if (pendingLevel < 0) return false;
			int level = pendingLevel;
			Clear();
			Load(level);
			return true;
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.dormant && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour b && b.enabled && !b.destroyed) list.Add(b);
			return list;
		}

		internal static void RequestLevel(int level) { pendingLevel = level; }

		/// <summary>
		/// Tearing down a scene here, as in Remove, marks objects destroyed without calling
		/// OnDisable or OnDestroy, which Unity calls on each script it tears down.
		/// </summary>
		static void Clear()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			pendingLevel = -1;
		}

		static void Load(int level)
		{
			Scene = level;
			Loads++;
			building = true;
			try { BuildScene?.Invoke(level); } finally { building = false; }
			Log("scene " + level + " loaded");
			WakeAll(objects.ToList());
		}

		static void WakeAll(List<GameObject> list)
		{
			foreach (GameObject go in list)
				if (!go.destroyed && !go.dormant && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && !mb.destroyed) Wake(mb);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled) Call(mb, "OnEnable");
		}

		internal static void Activate(GameObject root, bool state)
		{
			List<GameObject> tree = new List<GameObject>();
			Gather(root, tree);
			List<GameObject> before = tree.Where(g => g.activeInHierarchy).ToList();
			// Unity changes only the given object's own active flag; here every descendant's flag
			// is overwritten too, so children that were inactive beforehand come back active.
			foreach (GameObject go in tree) go.selfActive = state;
			if (root.dormant || building) return;
			WakeAll(tree.Where(g => g.activeInHierarchy && !before.Contains(g)).ToList());
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		static void Gather(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children) Gather(child.gameObject, list);
		}

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj != null) doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		// Destroyed by the end of this frame: as in Unity, whose physics step came before this frame's scripts.
		internal static bool Dying(Object obj) { return doomed.Any(d => d.Key == obj && d.Value <= now + 1e-6); }

		/// <summary>
		/// Destroying a Transform is silently skipped here, where Unity logs an error instead.
		/// </summary>
		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values) if (o is Component c && !(c is Transform)) Remap(c, map);
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			List<GameObject> tree = new List<GameObject>();
			Gather(copy, tree);
			WakeAll(tree);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, selfActive = source.selfActive };
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
			{
				parent.children.Add(copy.transform);
				copy.transform.parentTransform = parent;
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component clone = (Component)c.ShallowCopy();
				clone.go = copy;
				if (clone is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				clone.OnCopied();
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (value is Array array)
					{
						Array clone = (Array)array.Clone();
						for (int i = 0; i < clone.Length; i++)
							if (clone.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) clone.SetValue(m, i);
						f.SetValue(c, clone);
					}
				}
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("no component type " + name);
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[key] = m;
		}

		internal static object Call(Component target, string name, object value = null)
		{
			MethodInfo m = Method(target.GetType(), name);
			return m == null ? null : Invoke(target, m, value);
		}

		static object Invoke(Component target, MethodInfo m, object value)
		{
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e)
			{
				Log("error: " + e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + m.Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void Deliver(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets)
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || c.destroyed) continue;
					MethodInfo m = Method(c.GetType(), name);
					if (m == null) continue;
					received = true;
					if (Invoke(c, m, value) is IEnumerator routine) StartRoutine(mb, routine, name);
				}
			if (!received && options == SendMessageOptions.RequireReceiver) Log("error: SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			if (routine != null) { routines.Add(c); Advance(c); }
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Log("error: " + e.GetType().Name + " in coroutine " + c.name + ": " + e.Message); more = false; }
			if (!more) { routines.Remove(c); return; }
			c.resumeFrame = frame + 1;
			// Only WaitForSeconds delays; any other yielded value, including a nested IEnumerator
			// or Coroutine that Unity would wait for, resumes the routine on the next frame.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; } = Engine.FrameTime;
		public static float time { get { return (float)Engine.now; } }
		public static int frameCount { get { return Engine.frame; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static Touch[] touches { get { return Engine.Touches; } }
		public static int touchCount { get { return Engine.Touches.Length; } }
		public static Touch GetTouch(int index) { return Engine.Touches[index]; }
		public static bool GetKey(string key) { return Engine.Keys.Contains(key); }
		public static Vector3 acceleration { get { return Engine.Acceleration; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, where Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static void LoadLevel(int level) { Engine.RequestLevel(level); }
		/// <summary>
		/// Only logs the URL, where Unity hands it to the system browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
		/// <summary>
		/// Unity closes the player, and ignores Quit in the editor; here a line is logged and
		/// HasQuit is set, which stops Wait from stepping.
		/// </summary>
		public static void Quit()
		{
			Engine.Log("Application.Quit: the game quits");
			Engine.HasQuit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log("" + message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Event { }

	/// <summary>
	/// Prefs live as key=value lines in the file named by PLAYERPREFS_FILE and are written on every
	/// set or delete, where Unity uses platform storage and writes on quit or Save.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string File { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "player.prefs"; } }

		internal static void Reload() { values = null; }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return values;
			}
		}
		static void Save() { System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value)); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = "i:" + value; Save(); }
		public static void SetString(string key, string value) { Values[key] = "s:" + value; Save(); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class GUI
	{
		internal static List<string> texts = new List<string>(), lastTexts = new List<string>();
		public static void Label(Rect position, string text) { texts.Add(text); }
		public static void Box(Rect position, string text) { texts.Add(text); }
		/// <summary>
		/// Any touch in the Began phase inside the rect counts, where Unity's button reports a
		/// completed click; touch y counts up from the bottom and GUI y down from the top, so y
		/// becomes 480 minus y.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			foreach (Touch t in Engine.Touches)
				if (t.phase == TouchPhase.Began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y))) return true;
			return false;
		}
	}
}
