// The example host: plays the Unity player's part for the game's scripts. It builds a scene from
// typed commands, feeds input, runs frames through the engine stand-in and prints what the
// scripts did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads one command a line from standard input; # starts a comment and names with spaces go in
/// double quotes. A wrong command or unknown name prints one error line and the run goes on.
/// </summary>
static class Program
{
	/// <summary>
	/// Script classes and static CLASS.MEMBER paths are looked up in the assembly that holds
	/// mycontroller, before the engine's own classes are tried.
	/// </summary>
	static readonly Assembly game = typeof(mycontroller).Assembly;

	static void Main()
	{
		// Number parsing and Convert formatting use '.' as the decimal point whatever the
		// machine's settings, so scripts of commands read the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Runtime.Reset();
		string line;
		// Input ends at end of stream; blank and comment-only lines split to no words and are
		// skipped.
		while ((line = Console.ReadLine()) != null)
		{
			List<string> words = Split(line);
			if (words.Count == 0) continue;
			try
			{
				Run(words);
			}
			catch (ArgumentOutOfRangeException)
			{
				// A command with too few words indexes past the end of the list, which List
				// reports as ArgumentOutOfRangeException, so "axis Horizontal" with no value
				// prints a missing-argument line.
				Console.WriteLine("error: " + words[0] + ": missing argument");
			}
			catch (Exception e)
			{
				// Calls made through reflection wrap a thrown exception in
				// TargetInvocationException, so the inner message is the one printed.
				Console.WriteLine("error: " + words[0] + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
	}

	static void Run(List<string> w)
	{
		switch (w[0])
		{
			case "object":
				MakeObject(w);
				break;
			case "script":
				Type script = game.GetType(w[2]);
				// Only MonoBehaviour subclasses are accepted, and the name must be the full type
				// name as GetType expects it.
				if (script == null || !script.IsSubclassOf(typeof(MonoBehaviour))) throw new ArgumentException("no script class " + w[2]);
				// AddComponent sends Awake at once; Start waits until the next frames command.
				Find(w[1]).AddComponent(script);
				break;
			case "set":
				MemberInfo setMember = Member(w[1], out object setTarget);
				// The text is parsed into the member's declared type; for example "set
				// mycontroller.mypos 3" stores the float 3, since mypos is declared object.
				if (setMember is FieldInfo field) field.SetValue(setTarget, Parse(w[2], field.FieldType));
				else ((PropertyInfo)setMember).SetValue(setTarget, Parse(w[2], ((PropertyInfo)setMember).PropertyType));
				break;
			case "get":
				MemberInfo getMember = Member(w[1], out object getTarget);
				Console.WriteLine(w[1] + " = " + Text(getMember is FieldInfo getField ? getField.GetValue(getTarget) : ((PropertyInfo)getMember).GetValue(getTarget)));
				break;
			case "axis":
				Input.SetAxis(w[1], Number(w[2]));
				break;
			case "button":
				Input.SetButton(w[1], OnOff(w[2]));
				break;
			case "key":
				Input.SetKey(Enum.Parse<KeyCode>(w[1], true), OnOff(w[2]));
				break;
			case "joysticks":
				Input.SetJoysticks(int.Parse(w[1]));
				break;
			case "tilt":
				Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3]));
				break;
			case "touch":
				if (w[1] == "off") Input.SetTouch(null);
				else Input.SetTouch(new Vector2(Number(w[1]), Number(w[2])), Enum.Parse<TouchPhase>(w[3], true));
				break;
			case "frames":
				// Without a second number each frame lasts 0.02 s, so "frames 50" advances one
				// second of scaled time when timeScale is 1.
				float seconds = w.Count > 2 ? Number(w[2]) : 0.02f;
				// A zero or negative count runs no frames.
				for (int i = int.Parse(w[1]); i > 0; i--) Runtime.Frame(seconds);
				break;
			case "hit":
			case "leave":
				// Both commands share one call; the command word chooses enter or exit.
				Runtime.Collide(Find(w[1]), Find(w[2]), w[0] == "hit");
				break;
			case "click":
				GUI.Click(w[1]);
				break;
			case "show":
				Show(Find(w[1]));
				break;
			case "gui":
				// drawn holds the last finished GUI pass, so it stays empty until a frame has run.
				Console.WriteLine("gui: " + (GUI.drawn.Length == 0 ? "nothing" : string.Join(", ", GUI.drawn)) + "; focus " + (GUI.focusedControl ?? "none"));
				break;
			default:
				throw new ArgumentException("unknown command");
		}
	}

	/// <summary>
	/// object NAME [tag TAG] [parent PARENT] [at X Y Z]
	/// </summary>
	static void MakeObject(List<string> w)
	{
		GameObject gameObject = new GameObject(w[1]);
		// Options come as keyword and value pairs; for "object car at 1 2 3 tag Player", "at"
		// reads words 3 to 5, i moves on by 2 and then by the loop's 2 to word 6, "tag".
		for (int i = 2; i < w.Count; i += 2)
		{
			if (w[i] == "tag") gameObject.tag = w[i + 1];
			else if (w[i] == "parent") gameObject.transform.parent = Find(w[i + 1]).transform;
			else if (w[i] == "at")
			{
				gameObject.transform.position = new Vector3(Number(w[i + 1]), Number(w[i + 2]), Number(w[i + 3]));
				i += 2;
			}
			else throw new ArgumentException("unknown option " + w[i]);
		}
	}

	/// <summary>
	/// NAME.CLASS.MEMBER is a member of a component on an object, CLASS.MEMBER a static one of a
	/// game or engine class.
	/// </summary>
	static MemberInfo Member(string path, out object target)
	{
		string[] parts = path.Split('.');
		if (parts.Length < 2) throw new ArgumentException("expected NAME.CLASS.MEMBER or CLASS.MEMBER");
		string className = parts[^2], memberName = parts[^1];
		Type type;
		target = null;
		if (parts.Length > 2)
		{
			// Object names may contain dots, since only the last two parts are taken as class and
			// member; "Car.1.SeekSteer.target" names object "Car.1".
			string objectName = string.Join(".", parts[..^2]);
			// Matching is by class name; an engine class that the object lacks is created on this
			// lookup, so reading a Light adds one.
			target = Find(objectName).GetComponent(className) ?? throw new ArgumentException("no " + className + " on " + objectName);
			type = target.GetType();
		}
		else
		{
			type = game.GetType(className) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + className) ?? throw new ArgumentException("no class " + className);
		}
		// Whether there is a target chooses instance or static members, so a static member can't
		// be reached through an object path.
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance);
		// A field is looked for before a property of the same name.
		return (MemberInfo)type.GetField(memberName, flags) ?? type.GetProperty(memberName, flags) ?? throw new ArgumentException("no member " + memberName + " in " + className);
	}

	/// <summary>
	/// Numbers, true/false, enum names, text, and object names for GameObject and Transform.
	/// </summary>
	static object Parse(string text, Type type)
	{
		if (type == typeof(string)) return text;
		if (type.IsEnum) return Enum.Parse(type, text, true);
		if (type == typeof(GameObject)) return Find(text);
		if (type == typeof(Transform)) return Find(text).transform;
		// For a member declared object, "true" becomes a bool, "2.5" a float, and any other text
		// stays a string.
		if (type == typeof(object)) return bool.TryParse(text, out bool flag) ? flag : float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : text;
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static string Text(object value)
	{
		switch (value)
		{
			case null:
				return "null";
			case GameObject gameObject:
				return gameObject.name;
			case Component component:
				return component.gameObject.name;
			case Array array:
				// Arrays are printed element by element through this same method, so an array of
				// objects lists their names.
				return "[" + string.Join(", ", array.Cast<object>().Select(Text)) + "]";
			default:
				return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Position, angles and the components the object holds, with their state.
	/// </summary>
	static void Show(GameObject gameObject)
	{
		Console.WriteLine(gameObject.name + " (" + gameObject.tag + "): position " + gameObject.transform.position + ", angles " + gameObject.transform.localEulerAngles);
		// The Transform is also returned here; it matches no case and prints no line, and the
		// other components print in the order they were added.
		foreach (Component component in gameObject.GetComponents(typeof(Component)))
		{
			switch (component)
			{
				case TextMesh textMesh:
					Console.WriteLine("  text \"" + textMesh.text + "\" " + textMesh.color);
					break;
				case Light light:
					Console.WriteLine("  light range " + Text(light.range));
					break;
				case Renderer renderer:
					Console.WriteLine("  renderer " + (renderer.enabled ? "on" : "off") + ", materials " + string.Join(" ", renderer.materials.Select(m => m.color)));
					break;
				case Collider collider:
					Console.WriteLine("  collider " + (collider.enabled ? "on" : "off"));
					break;
				case ParticleSystem particles:
					Console.WriteLine("  emission " + (particles.enableEmission ? "on" : "off"));
					break;
				case Rigidbody body:
					Console.WriteLine("  velocity " + body.velocity);
					break;
				case MonoBehaviour script:
					Console.WriteLine("  script " + script.GetType().Name + (script.enabled ? " (enabled)" : " (disabled)"));
					break;
			}
		}
	}

	/// <summary>
	/// With duplicate names the earliest created live object is found.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>
	/// Only lowercase "on" and "off" are accepted.
	/// </summary>
	static bool OnOff(string text) => text == "on" ? true : text == "off" ? false : throw new ArgumentException("expected on or off");

	/// <summary>
	/// Splits a line into words; double quotes keep spaces in a word and # starts a comment.
	/// </summary>
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = new StringBuilder();
		// any marks a word as started, so "" still yields an empty word, and quotes inside a word
		// join it: a"b c"d gives "ab cd".
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			if (c == '"')
			{
				quoted = !quoted;
				any = true;
			}
			else if (c == '#' && !quoted)
			{
				// A # inside quotes is kept as text; an unclosed quote runs to the end of the
				// line.
				break;
			}
			else if (char.IsWhiteSpace(c) && !quoted)
			{
				if (any) words.Add(word.ToString());
				word.Clear();
				any = false;
			}
			else
			{
				word.Append(c);
				any = true;
			}
		}
		if (any) words.Add(word.ToString());
		return words;
	}
}
