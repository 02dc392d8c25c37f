// The host: does the engine's part. It builds the scene the game loads by name, runs its frames at
// 30 a second, and reads commands from standard input, one a line, until the input ends.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Reads commands from standard input and applies each to the live objects, turning any exception a
/// command throws into one error line so the session goes on.
/// </summary>
static class Program
{
	const float FrameLength = 1f / 30;

	static void Main ()
	{
		// Invariant culture makes float.Parse and Convert.ChangeType read "2.5" with a dot, and
		// floats print with a dot, on any machine; new threads get it too.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Scene loads inside Engine.Frame call back into Scenes.Build; the first scene is built
		// directly, before any command runs.
		Engine.BuildScene = Scenes.Build;
		Scenes.Build (Engine.scene = "menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			// Text after # is dropped, and a quoted run stays one word with its quotes stripped,
			// so show "Laps Back" # car gives show and Laps Back.
			var words = Regex.Matches (line.Split ('#') [0], "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
			if (words.Length == 0) continue;
			try {
				Run (words [0], words.Skip (1).ToArray ());
			} catch (Exception e) {
				Engine.Report (e);
			}
		}
	}

	static void Run (string command, string[] a)
	{
		switch (command) {
		case "wait":
			// Seconds become frames at 30 a second, rounded: wait 0.5 runs 15 frames and wait 0.01
			// runs none; a frame that quits ends the wait early.
			for (int i = (int)Math.Round (float.Parse (a [0]) * 30); i > 0 && !Engine.quit; i--) Engine.Frame (FrameLength);
			break;
		case "key":
			// Frame clears Engine.keys at its end, so the key is down for the next frame's Update
			// only.
			Engine.keys.Add ((KeyCode)Enum.Parse (typeof(KeyCode), a [0]));
			break;
		case "press":
			var button = Find (a [0]).GetComponent<tk2dButton> ();
			// A disabled button only prints; an enabled one sends its message and number, null for
			// most buttons, to its target.
			if (!button.enabled) Console.WriteLine (a [0] + " is disabled");
			else button.target.SendMessage (button.message, button.number);
			break;
		case "send":
			// The optional third word is a float if it holds a dot, else an int: 3 passes 3 and
			// 2.5 passes 2.5f; Engine.Call converts either to the method's primitive parameter
			// type.
			Find (a [0]).SendMessage (a [1], a.Length < 3 ? null : a [2].Contains (".") ? (object)float.Parse (a [2]) : int.Parse (a [2]));
			break;
		case "touch":
		case "leave":
		case "hit":
			GameObject first = Find (a [0]), second = Find (a [1]);
			Contact (command, first, second);
			Contact (command, second, first);
			break;
		case "set":
			Set (Find (a [0]), a [1], string.Join (" ", a.Skip (2)));
			break;
		case "show":
			Show (Find (a [0]));
			break;
		case "status":
			Console.WriteLine ("scene " + Engine.scene + ", timeScale " + Time.timeScale + ", sound paused " + AudioListener.pause);
			Console.WriteLine ("kept: " + string.Join (", ", Engine.objects.Where (o => o.transform.parent == null && o.kept).Select (o => o.name)));
			foreach (var pref in PlayerPrefs.ints) Console.WriteLine ("  " + pref.Key + " = " + pref.Value);
			break;
		case "new":
			var path = a [0].Split ('/');
			var made = new GameObject (path.Last ());
			// Dialog/Note makes Note under the existing Dialog; a name with no slash makes a root
			// object.
			if (path.Length > 1) made.transform.parent = Find (string.Join ("/", path.Take (path.Length - 1))).transform;
			if (a.Length > 1) made.tag = a [1];
			break;
		case "add":
			Find (a [0]).AddComponent (Part (a [1]));
			break;
		default:
			throw new ArgumentException ("unknown command " + command);
		}
	}

	/// <summary>An object of the scene by name, inactive ones included; "parent/child" where a name repeats.</summary>
	static GameObject Find (string path)
	{
		var names = path.Split ('/');
		Func<Transform, int, bool> matches = null;
		// Walks up from a candidate: the last name must be the object's and each earlier name its
		// next ancestor's; ancestors above the path don't matter.
		matches = (t, i) => i < 0 || t != null && t.name == names [i] && matches (t.parent, i - 1);
		// The first match in creation order wins: in the race, "Replay" finds the game_over_screen
		// one, and "level_complete_screen/Replay" finds the other.
		var found = Engine.objects.FirstOrDefault (o => matches (o.transform, names.Length - 1));
		if (found == null) throw new ArgumentException ("no object " + path);
		return found;
	}

	static Type Part (string name)
	{
		// playDerby's assembly is searched before GameObject's, and the first Component type with
		// that simple name is taken.
		var type = new[] { typeof(playDerby), typeof(GameObject) }.SelectMany (x => x.Assembly.GetTypes ()).FirstOrDefault (t => t.Name == name && typeof(Component).IsAssignableFrom (t));
		if (type == null) throw new ArgumentException ("no part " + name);
		return type;
	}

	static void Contact (string command, GameObject self, GameObject other)
	{
		// hit passes a Collision naming the other object; touch and leave pass the other's
		// Collider, adding one to it for good if it has none.
		object with = command == "hit" ? (object)new Collision { gameObject = other } : other.GetComponent<Collider> () ?? other.AddComponent<Collider> ();
		var message = command == "touch" ? "OnTriggerEnter" : command == "leave" ? "OnTriggerExit" : "OnCollisionEnter";
		// Disabled scripts get the message too; the copy lets handlers add or destroy parts
		// mid-loop.
		foreach (var script in self.parts.OfType<MonoBehaviour> ().ToArray ()) Engine.Call (script, message, with);
	}

	static void Set (GameObject go, string typeAndField, string value)
	{
		var names = typeAndField.Split ('.');
		var part = go.parts.FirstOrDefault (p => p.GetType ().Name == names [0]);
		if (part == null) throw new ArgumentException (go.name + " has no " + names [0]);
		var field = part.GetType ().GetField (names [1]);
		if (field == null) throw new ArgumentException (names [0] + " has no field " + names [1]);
		field.SetValue (part, Parse (field.FieldType, value));
	}

	static object Parse (Type type, string value)
	{
		if (value == "none") return null;
		if (type.IsArray) {
			// Comma-separated items are each parsed as the element type: for int[], "1, 2" gives
			// {1, 2}, and Array.Copy unboxes them into a typed array.
			var items = value.Split (',').Select (v => Parse (type.GetElementType (), v.Trim ())).ToArray ();
			var array = Array.CreateInstance (type.GetElementType (), items.Length);
			Array.Copy (items, array, items.Length);
			return array;
		}
		if (type.IsEnum) return Enum.Parse (type, value);
		if (type == typeof(GameObject)) return Find (value);
		// A Transform is taken from the named object itself; any other component type gives that
		// object's first live part of the type, throwing if it has none.
		if (typeof(Component).IsAssignableFrom (type)) return type == typeof(Transform) ? Find (value).transform : Find (value).parts.First (p => type.IsInstanceOfType (p));
		return Convert.ChangeType (value, type);
	}

	static void Show (GameObject go)
	{
		var t = go.transform;
		Console.WriteLine (go.name + ": active " + go.activeSelf + ", position " + t.position + ", euler " + t.eulerAngles + ", scale " + t.localScale);
		foreach (var part in go.parts.Where (p => !(p is Transform || p is Collider || p is iTween))) {
			var type = part.GetType ();
			foreach (var field in type.GetFields ().Where (f => f.DeclaringType != typeof(Component)))
				Console.WriteLine ("  " + type.Name + "." + field.Name + " = " + Format (field.GetValue (part)));
			var animation = part as Animation;
			// Animation keeps its clip in a non-public field that GetFields misses, so the clip
			// and its speed are printed here.
			if (animation != null) Console.WriteLine ("  Animation.playing = " + Format (animation.playing) + (animation.playing == null ? "" : "\n  Animation.speed = " + Format (animation [animation.playing].speed)));
		}
	}

	static string Format (object value)
	{
		if (value == null) return "none";
		if (value is Material) return ((Material)value).name + " " + ((Material)value).color;
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		// Floats keep up to three decimals: 1/3f prints 0.333 and 2.5f prints 2.5.
		if (value is float) return ((float)value).ToString ("0.###");
		if (value is IEnumerable && !(value is string)) return string.Join (", ", ((IEnumerable)value).Cast<object> ().Select (Format));
		return value.ToString ();
	}
}
