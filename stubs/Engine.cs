// Stand-in for the Unity 4 engine (namespace UnityEngine): objects, components, the frame loop,
// scenes, time, input, PlayerPrefs, Resources and the console. Only what the game's scripts and
// the start call; the host drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>
		/// Flags the object at once, dropping a component from its object's list; Unity destroys at
		/// the end of the frame and takes a GameObject's components and children with it.
		/// </summary>
		public static void Destroy(Object o)
		{
			var c = o as Component;
			if (c != null) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}

		/// <summary>
		/// Gives only the name, where Unity adds the type in brackets.
		/// </summary>
		public override string ToString() { return name; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
		internal bool live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		readonly List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();
		readonly List<KeyValuePair<float, IEnumerator>> routines = new List<KeyValuePair<float, IEnumerator>>();

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<float, string>(Time.timeSinceLevelLoad + time, methodName));
		}

		public void StartCoroutine(IEnumerator routine) { Resume(routine); }

		void Resume(IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
				var wait = routine.Current as WaitForSeconds;
				// Anything but WaitForSeconds counts as no wait, so a routine yielding null from
				// Start or Update runs again in that same frame's Tick; Unity resumes it in the
				// next frame.
				routines.Add(new KeyValuePair<float, IEnumerator>(Time.timeSinceLevelLoad + (wait != null ? wait.seconds : 0), routine));
			}
			catch (Exception e) { Engine.Report(e, GetType().Name + " coroutine"); }
		}

		// Runs the invokes and coroutines that are due, on scaled time.
		internal void Tick()
		{
			float now = Time.timeSinceLevelLoad;
			foreach (var i in invokes.Where(i => i.Key <= now).ToList())
			{
				invokes.Remove(i);
				Engine.Call(this, i.Value);
			}
			foreach (var r in routines.Where(r => r.Key <= now).ToList())
			{
				routines.Remove(r);
				Resume(r.Value);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Ignores the type, where Unity adds the required component along with the script.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Only sets the flag and sends no OnEnable or OnDisable. Unity runs Awake at once when an
		/// object first turns on; here Awake and Start wait for the next Step.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			var b = c as Behaviour;
			if (b != null && !Engine.loading && activeInHierarchy) Engine.Awaken(b);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToList()) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		/// <summary>
		/// No check that the tag is defined, where Unity throws for an unknown tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Quaternion local = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		// Set as the engine does: normalized, and an all-zero quaternion becomes no rotation.
		public Quaternion localRotation { get { return local; } set { local = value.Normalized(); } }

		/// <summary>
		/// Keeps world position and rotation but not world scale, which Unity also keeps by
		/// changing localScale.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? local : parentTransform.rotation * local; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value.Normalized(); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }

		public void Rotate(Vector3 eulerAngles) { localRotation = local * Quaternion.Euler(eulerAngles); }

		public void Rotate(Vector3 axis, float angle) { localRotation = local * Quaternion.AngleAxis(angle, axis); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	// The host's side of the engine: the scene, the frame loop, scene loads and the console.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> buildOrder = new List<string>();
		public static readonly List<string> printed = new List<string>();
		public static bool quit, justLoaded;
		const float frameStep = 1f / 60f;
		internal static bool loading, quitting;
		internal static string pending;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, int> repeats = new Dictionary<string, int>();

		// Prints as the engine's console does. A line that comes again before the host's command
		// ends is counted rather than printed again, as the console's Collapse does.
		public static void Print(string line)
		{
			printed.Add(line);
			int count;
			bool seen = repeats.TryGetValue(line, out count);
			repeats[line] = seen ? count + 1 : 0;
			if (!seen) Console.WriteLine(line);
		}

		public static void Flush()
		{
			foreach (var r in repeats.Where(r => r.Value > 0)) Console.WriteLine("  (\"" + r.Key + "\" " + r.Value + " more times)");
			repeats.Clear();
		}

		internal static void Report(Exception e, string where)
		{
			Print(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
		}

		public static void Call(Component c, string method, object arg = null)
		{
			string key = c.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException, c.GetType().Name + "." + method); }
			catch (ArgumentException e) { Report(e, c.GetType().Name + "." + method); }
		}

		internal static void Awaken(Behaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static List<Behaviour> Live()
		{
			return objects.SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.live).ToList();
		}

		static void Send(string message)
		{
			foreach (var b in Live()) if (b.started && b.live) Call(b, message);
		}

		// One frame: Start for new scripts, Update, invokes and coroutines, contacts, LateUpdate,
		// OnGUI, then a quit or a scene load asked for during the frame.
		public static void Step()
		{
			justLoaded = false;
			Time.deltaTime = frameStep * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var b in Live())
			{
				if (b.started || !b.live) continue;
				Awaken(b);
				b.started = true;
				Call(b, "Start");
			}
			Send("Update");
			foreach (var b in Live().OfType<MonoBehaviour>()) if (b.started && b.live) b.Tick();
			Physics.Contacts();
			Send("LateUpdate");
			GUI.drawn.Clear();
			Send("OnGUI");
			if (quitting)
			{
				foreach (var b in Live()) Call(b, "OnApplicationQuit");
				quit = true;
			}
			else if (pending != null) Load(pending);
		}

		public static void Load(string name)
		{
			pending = null;
			justLoaded = true;
			foreach (var o in objects) o.destroyed = true;
			objects.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = name;
			Application.loadedLevel = buildOrder.IndexOf(name);
			Print("scene loaded: " + name);
			Action build;
			loading = true;
			try { if (scenes.TryGetValue(name, out build)) build(); }
			finally { loading = false; }
			foreach (var b in Live()) Awaken(b);
		}

		// A fresh run: no scene, no preferences, normal time.
		public static void Reset()
		{
			objects.Clear();
			printed.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			quit = quitting = false;
			pending = null;
			repeats.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }

		public static void LoadLevel(string name) { Engine.pending = name; }

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.buildOrder.Count) Engine.pending = Engine.buildOrder[index];
			else Debug.Log("Scene with build index " + index + " couldn't be loaded");
		}

		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }

		public static void Quit() { Engine.quitting = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }

		// Draws only in the editor's scene view, which the stand-in hasn't got.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		// Values last for the run.
		public static void Save() { }
	}

	public static class Resources
	{
		// A sprite named after the path when Resources/<path>.png is there, else null.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance != typeof(Sprite) || !File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Sprite { name = Path.GetFileName(path) };
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480, where Unity reports the real screen.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host frame by frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key.ToString().ToLower()); }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		/// <summary>
		/// True in every frame the key is held, unlike Unity's first frame only; the host holds a
		/// key for just one frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return GetKey(key); }
	}
}
