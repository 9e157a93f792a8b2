// The start: loads scene Splash from scenes.json, runs frames, and takes the player's commands, one a line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from typed lines. Start loads Splash and runs frames; Main then hands each line
/// to Command until input ends, the game asks to quit, or a quit command comes. Command splits off
/// the command word, dispatches it, and runs more frames after most commands. Show, TypeInto and
/// Call search only active objects. Call invokes a script method by reflection, and Argument
/// converts its one text argument to the parameter type.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null)
			if (!Command (line)) break;
	}

	// Starts the game afresh: the scenes of scenes.json, the game's assembly, scene Splash.
	public static void Start ()
	{
		Engine.Reset (Path.Combine (AppContext.BaseDirectory, "scenes.json"), Assembly.Load ("CricketCareer"));
		Engine.LoadScene ("Splash");
		Engine.Run (15, 60f);
	}

	// Runs one command; false for quit.
	public static bool Command (string line)
	{
		// The limit of three words keeps spaces in the last part, so "input NameField Big Hitter"
		// gives words[2] = "Big Hitter".
		string[] words = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		// Wait, load, add and key take everything after the command word.
		string rest = line.Trim ().Substring (words [0].Length).Trim ();
		switch (words [0]) {
		case "quit": return false;
		case "show": Show (); return true;
		// The frame count is the seconds divided by the frame time, rounded up, so a partial frame
		// still runs.
		case "wait": { float s; if (!float.TryParse (rest, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out s)) { Engine.output ("[wait] not a number of seconds: " + rest); return true; } Engine.Run ((int)Math.Ceiling (s / Engine.FrameTime), s); }; return true;
		case "load": Application.LoadLevel (rest); break;
		case "add": Engine.Safe (() => Engine.Add (rest)); break;
		case "key": { KeyCode k; if (!Enum.TryParse (rest, true, out k)) { Engine.output ("[key] no key " + rest); return true; } Input.PressKey (k); } break;
		case "input": if (words.Length < 2) { Engine.output ("[input] usage: input <object> <text>"); return true; } TypeInto (words [1], words.Length > 2 ? words [2] : ""); break;
		case "call": if (words.Length < 2) { Engine.output ("[call] usage: call <Script>.<method> [arg]"); return true; } Call (words [1], words.Length > 2 ? words [2] : null); break;
		default: Engine.output ("commands: call <Script>.<method> [arg] | input <object> <text> | key Escape | wait <seconds> | load <scene> | add <Script> | show | quit"); return true;
		}
		// Only the commands that break out of the switch get more frames; wait runs its own, and
		// show and errors run none.
		Engine.Run (15, 60f);
		return true;
	}

	static void Show ()
	{
		Engine.output ("[scene] " + Engine.activeScene);
		foreach (Transform t in Engine.AllActive ())
			foreach (Text text in t.GetComponents<Text> ())
				if (text.enabled && text.text != "") Engine.output (t.path + ": " + text.text);
	}

	static void TypeInto (string path, string text)
	{
		// The first active object whose name or full path matches wins.
		GameObject go = Engine.AllActive ().Select (t => t.gameObject).FirstOrDefault (g => g.name == path || g.transform.path == path);
		if (go == null) { Engine.output ("[input] no active object " + path); return; }
		go.GetComponent<InputField> ().text = text;
	}

	// What a button wired to Script.method does: only scripts on active objects are reached.
	static void Call (string target, string arg)
	{
		int dot = target.LastIndexOf ('.');
		// "A.b" gives script A and method b; without a dot, dot + 1 is 0, so both are the whole
		// target.
		string script = dot < 0 ? target : target.Substring (0, dot), method = target.Substring (dot + 1);
		MonoBehaviour m = Engine.AllActive ().SelectMany (t => t.GetComponents<MonoBehaviour> ()).FirstOrDefault (c => c.GetType ().Name == script);
		if (m == null) { Engine.output ("[call] no active " + script); return; }
		// Non-public methods count too; the first with the name and with zero or one parameter,
		// matching the argument, is taken.
		MethodInfo mi = m.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == (arg == null ? 0 : 1));
		if (mi == null) { Engine.output ("[call] " + script + " has no method " + method + (arg == null ? "()" : "(arg)")); return; }
		object[] args = arg == null ? null : new[] { Argument (arg, mi.GetParameters () [0].ParameterType) };
		Engine.Safe (() => {
			// Rethrowing the inner exception hands the script's own error and stack trace to
			// Engine.Safe.
			try { mi.Invoke (m, args); } catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw (); }
		});
	}

	static object Argument (string arg, Type type)
	{
		if (type == typeof (GameObject)) return Engine.PathObject (arg);
		if (typeof (Component).IsAssignableFrom (type)) return Engine.PathObject (arg).GetComponent (type);
		if (type.IsEnum) return Enum.Parse (type, arg, true);
		// The invariant culture makes "0.5" read the same on any system locale.
		return Convert.ChangeType (arg, type, System.Globalization.CultureInfo.InvariantCulture);
	}
}
