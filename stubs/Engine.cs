// Stand-in for the Unity engine (UnityEngine): objects and their parts, messages by name, coroutines,
// scaled time, scene loads, PlayerPrefs and the other engine services the scripts call. It is not the
// engine: Engine.Frame runs one frame, and the host (host/) builds the scenes and calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("Host")]

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		public static void Destroy (Object o) { Engine.destroyQueue.Add (o); }
		public static void DontDestroyOnLoad (Object o) { ((o as GameObject) ?? ((Component)o).gameObject).kept = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, kept;

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			Attach (transform = components.Contains (typeof(RectTransform)) ? new RectTransform () : new Transform ());
			Engine.objects.Add (this);
			foreach (var type in components.Where (t => t != typeof(RectTransform))) AddComponent (type);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value) { active = value; }
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (c => !c.destroyed); }
		internal IEnumerable<Component> parts { get { return components.Where (c => !c.destroyed); } }
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }
		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			Attach (c);
			// Awake runs even on an inactive object, whereas Unity defers it until the object
			// becomes active.
			Engine.Call (c, "Awake");
			return c;
		}
		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour) Engine.scripts.Add ((MonoBehaviour)c);
		}
		/// <summary>
		/// The whole name must match, so a path like "a/b" finds nothing, unlike Unity's Find.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }
		public void SendMessage (string message, object value = null)
		{
			// A message no script handles is ignored silently; Unity's default logs an error for
			// it.
			foreach (var c in components.OfType<MonoBehaviour> ().ToArray ()) if (c) Engine.Call (c, message, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print (object message) { Debug.Log (message); }
		public void Invoke (string methodName, float time) { Engine.invokes.Add (new Engine.Timer { owner = this, method = methodName, left = time, born = Engine.frameCount }); }
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Engine.Timer { owner = this, routine = routine });
			return new Coroutine ();
		}
	}

	public class Coroutine { }
	public class WaitForSeconds { internal float seconds; public WaitForSeconds (float seconds) { this.seconds = seconds; } }

	/// <summary>Runs the frames: Start, Update, Invoke, coroutines, then destroys and scene loads at the frame's end.</summary>
	static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly List<Timer> invokes = new List<Timer> (), routines = new List<Timer> ();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> keysBefore = new HashSet<KeyCode> ();
		internal static int frameCount;
		internal static string pendingScene;
		internal static AsyncOperation pendingLoad;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>Builds the named scene; set by the host.</summary>
		public static Action<string> BuildScene;
		public static string scene;
		public static bool quit;

		internal class Timer { public MonoBehaviour owner; public string method; public IEnumerator routine; public float left; public int born; }

		static bool Runs (MonoBehaviour s) { return s && s.enabled && s.gameObject.activeInHierarchy; }

		public static void Frame (float length)
		{
			Time.deltaTime = length * Time.timeScale;
			foreach (var s in scripts.ToArray ()) if (Runs (s) && !s.started) { s.started = true; Call (s, "Start"); }
			foreach (var s in scripts.ToArray ()) if (Runs (s) && s.started) Call (s, "Update");
			foreach (var i in invokes.ToArray ()) {
				if (i.born == frameCount || (i.left -= Time.deltaTime) > 1e-5f) continue;
				invokes.Remove (i);
				if (i.owner) Call (i.owner, i.method);
			}
			foreach (var r in routines.ToArray ()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove (r); continue; }
				if (r.born == frameCount || (r.left -= Time.deltaTime) > 1e-5f) continue;
				routines.Remove (r);
				Step (r);
			}
			keysBefore = new HashSet<KeyCode> (keys);
			keys.Clear ();
			foreach (var o in destroyQueue.ToArray ()) Remove (o);
			destroyQueue.Clear ();
			if (pendingLoad != null && pendingLoad.Advance ()) { pendingScene = pendingLoad.scene; pendingLoad = null; }
			if (pendingScene != null) {
				scene = pendingScene;
				pendingScene = null;
				foreach (var o in objects.ToArray ()) if (!o.transform.root.gameObject.kept) Remove (o);
				BuildScene (scene);
			}
			frameCount++;
		}

		/// <summary>Runs a coroutine to its next yield.</summary>
		internal static void Step (Timer r)
		{
			try {
				if (!r.routine.MoveNext ()) return;
			} catch (Exception e) {
				Report (e);
				return;
			}
			var wait = r.routine.Current as WaitForSeconds;
			r.left = wait == null ? 0 : wait.seconds;
			r.born = frameCount;
			routines.Add (r);
		}

		internal static void Remove (Object o)
		{
			var go = o as GameObject;
			o.destroyed = true;
			if (go == null) {
				scripts.Remove (o as MonoBehaviour);
				return;
			}
			foreach (var c in go.components) Remove (c);
			foreach (var child in go.transform.children.ToArray ()) Remove (child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
			objects.Remove (go);
		}

		/// <summary>Calls a method by name, private ones included; false where the script has none.</summary>
		public static bool Call (Component target, string method, object value = null)
		{
			var type = target.GetType ();
			MethodInfo m;
			if (!methods.TryGetValue ((type, method), out m)) {
				for (var t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == method && x.GetParameters ().Length <= 1);
				methods [(type, method)] = m;
			}
			if (m == null) return false;
			var ps = m.GetParameters ();
			object[] args = null;
			if (ps.Length == 1)
				args = new[] { value is IConvertible && ps [0].ParameterType.IsPrimitive ? Convert.ChangeType (value, ps [0].ParameterType) : value };
			try {
				m.Invoke (m.IsStatic ? null : target, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
			return true;
		}

		public static void Report (Exception e) { Console.WriteLine ("error: " + e.GetType ().Name + ": " + e.Message); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	/// <summary>
	/// Only Escape is defined, so the host's key command accepts no other key.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>True only in the frame the key goes down, not while it stays held.</summary>
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key) && !Engine.keysBefore.Contains (key); }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen { public static ScreenOrientation orientation; }

	public class AsyncOperation
	{
		internal string scene;
		int frames;
		public float progress;
		public bool isDone;
		/// <summary>Progress rises 0.3 a frame to 0.9, then isDone; true one frame later, when the scene loads.</summary>
		internal bool Advance ()
		{
			if (isDone) return true;
			progress = Math.Min (0.3f * ++frames, 0.9f);
			if (frames > 3) { isDone = true; progress = 1; }
			return false;
		}
	}

	public static class Application
	{
		public static void LoadLevel (string name) { Engine.pendingScene = name; Engine.pendingLoad = null; }
		public static AsyncOperation LoadLevelAsync (string name) { return Engine.pendingLoad = new AsyncOperation { scene = name }; }
		/// <summary>
		/// Prints the URL instead of opening it.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("url " + url); }
		public static void Quit () { Console.WriteLine ("quit"); Engine.quit = true; }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int> ();
		/// <summary>
		/// Only ints, held in memory for this run; Unity's PlayerPrefs also stores floats and
		/// strings and keeps them across runs.
		/// </summary>
		public static int GetInt (string key) { int v; return ints.TryGetValue (key, out v) ? v : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
		/// <summary>
		/// max is never reached here; Unity's float Range includes it.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class AudioListener { public static bool pause; }

	public class AudioSource : Component
	{
		/// <summary>
		/// Starts true and has no Play method, whereas a Unity AudioSource's isPlaying is false
		/// until it plays.
		/// </summary>
		public bool isPlaying = true;
		public void Stop () { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
	}

	public class Collider : Component { }

	public class Collision { public GameObject gameObject; }

	public class AnimationState { public float speed = 1; }

	public class Animation : Component
	{
		internal string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		/// <summary>
		/// An unknown clip name makes a new state here; Unity returns null for a clip the Animation
		/// lacks.
		/// </summary>
		public AnimationState this [string clip] { get { AnimationState s; if (!states.TryGetValue (clip, out s)) states [clip] = s = new AnimationState (); return s; } }
		/// <summary>
		/// Records any name; Unity's Play fails for a clip the Animation lacks.
		/// </summary>
		public void Play (string clip) { playing = clip; }
		public void Stop () { playing = null; }
	}

	public class Material : Object { public Color color = new Color (1, 1, 1, 1); }
	public class Sprite : Object { }

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }
}

namespace UnityEngine.UI
{
	public class Image : Component { public Color color = new Color (1, 1, 1, 1); }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem { }
}
