// The stand-in's player loop: it plays the part of the Unity player for the game's scripts. Scenes come from
// a scenes.json file (object path -> script -> serialized values); lifecycle messages are called by name;
// coroutines, Invoke and scene loading run on a fixed frame step. No rendering, physics or input devices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke> ();
		[ThreadStatic] internal static GameObject constructing;
		internal static string pendingScene;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static JsonElement scenes;
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public const float FrameTime = 1f / 30f;
		public static string activeScene { get; private set; }
		public static int frameCount { get; private set; }
		public static Assembly gameAssembly;
		public static Action<string> output = Console.WriteLine;

		internal class PendingInvoke
		{
			public MonoBehaviour target;
			public string method;
			public float time, repeat;
		}

		// Starts afresh with the scenes of the given file (the Host and the tests call this first).
		public static void Reset (string scenesFile, Assembly game)
		{
			foreach (GameObject go in roots.ToArray ()) Destroy (go);
			roots.Clear (); coroutines.Clear (); invokes.Clear (); keysDown.Clear ();
			pendingScene = null; activeScene = null; frameCount = 0;
			Time.time = 0f; Time.timeScale = 1f; Application.quitRequested = false;
			gameAssembly = game;
			scenes = JsonDocument.Parse (File.ReadAllText (scenesFile)).RootElement;
			PlayerPrefs.Load ();
		}

		public static bool HasScene (string name) { return scenes.TryGetProperty (name, out _); }

		// ---- objects ----

		internal static bool IsUnityType (Type t) { return t.Assembly == typeof (Object).Assembly; }

		internal static Component Construct (Type type, GameObject owner)
		{
			GameObject before = constructing;
			constructing = owner;
			try { return (Component)Activator.CreateInstance (type, true); }
			catch (TargetInvocationException e) { throw e.InnerException; }
			finally { constructing = before; }
		}

		internal static Component AddComponent (GameObject go, Type type)
		{
			Component c = Construct (type, go);
			go.components.Add (c);
			if (c is MonoBehaviour m && go.activeInHierarchy) Wake (m);
			return c;
		}

		// A script by its class name: the game's own first, then the stand-ins it references.
		public static Type FindType (string name)
		{
			var assemblies = new[] { gameAssembly }.Concat (gameAssembly.GetReferencedAssemblies ().Select (Assembly.Load));
			return assemblies.SelectMany (a => a.GetTypes ()).FirstOrDefault (x => x.Name == name && typeof (Component).IsAssignableFrom (x));
		}

		internal static IEnumerable<Component> ActiveComponents (Type type)
		{
			return roots.ToArray ().SelectMany (r => r.transform.Walk (false)).SelectMany (t => t.gameObject.components)
				.Where (c => type.IsInstanceOfType (c) && !(c is Behaviour b && !b.enabled));
		}

		public static IEnumerable<Transform> AllActive () { return roots.ToArray ().SelectMany (r => r.transform.Walk (false)); }

		// GameObject.Find: an active object by name or path; a missing one is made as a root object.
		internal static GameObject Find (string name)
		{
			string n = name.TrimStart ('/');
			string[] parts = n.Split ('/');
			GameObject found = AllActive ().Select (t => t.gameObject).FirstOrDefault (g => g.name == parts [0]);
			// Unity's GameObject.Find returns null when no active object has the name; this stub
			// makes a new root object instead, so the first part of the path never comes back
			// null.
			if (found == null) found = new GameObject (parts [0]);
			return parts.Length == 1 ? found : found.transform.Find (string.Join ("/", parts.Skip (1))).gameObject;
		}

		internal static void Destroy (Object obj)
		{
			if (obj == null) return;
			// Destruction happens at once here, OnDisable and OnDestroy included; Unity delays it
			// until after the current Update loop, so there the object still exists for the rest
			// of that loop.
			if (obj is GameObject go) {
				foreach (Transform t in go.transform.Walk (true).Reverse ().ToArray ()) {
					foreach (Component c in t.gameObject.components.ToArray ()) DestroyComponent (c, t.gameObject.activeInHierarchy);
					t.gameObject.destroyed = true;
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
				roots.Remove (go);
			} else if (obj is Transform tr) {
				Destroy (tr.gameObject);
			} else if (obj is Component comp) {
				DestroyComponent (comp, comp.gameObject.activeInHierarchy);
				comp.gameObject.components.Remove (comp);
			} else obj.destroyed = true;
		}

		static void DestroyComponent (Component c, bool active)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour m) {
				if (active && m.enabled && m.awoken) Message (m, "OnDisable", null);
				if (m.awoken) Message (m, "OnDestroy", null);
				StopCoroutines (m, x => true);
				invokes.RemoveAll (i => i.target == m);
			}
			c.destroyed = true;
		}

		internal static void ActivationChanged (GameObject go, bool nowActive)
		{
			foreach (Transform t in go.transform.Walk (false).ToArray ())
				foreach (Component c in t.gameObject.components.ToArray ()) {
					if (!(c is MonoBehaviour m)) continue;
					if (nowActive) Wake (m);
					else {
						if (m.enabled) Message (m, "OnDisable", null);
						StopCoroutines (m, x => true);
					}
				}
		}

		// Awake once, then OnEnable, when the script first is on an active object.
		static void Wake (MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Message (m, "Awake", null); }
			if (m.enabled && m.gameObject.activeInHierarchy && !m.destroyed) Message (m, "OnEnable", null);
		}

		// Calls a message method by name at any access level; returns what it returned.
		public static object Message (object target, string method, object[] args)
		{
			for (Type t = target.GetType (); t != null && t != typeof (MonoBehaviour); t = t.BaseType) {
				MethodInfo mi = t.GetMethods (AnyInstance | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == (args == null ? 0 : args.Length));
				if (mi == null) continue;
				try { return mi.Invoke (target, args); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw (); }
			}
			return null;
		}

		// ---- instantiate ----

		internal static T Instantiate<T> (T original) where T : Object
		{
			if (original is GameObject go) return (T)(object)CopyTree (go);
			if (original is Component c) {
				GameObject copy = CopyTree (c.gameObject);
				int index = c.gameObject.components.IndexOf (c);
				return (T)(object)copy.components [index];
			}
			// Any other object gets a fresh default instance of its type, not a copy of the
			// original's values, unlike Unity's Instantiate, which clones them.
			return (T)Activator.CreateInstance (original.GetType ());
		}

		static GameObject CopyTree (GameObject original)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CopyObject (original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.ToList ()) {
				if (!(pair.Key is Component src) || src is Transform) continue;
				var dst = (Component)pair.Value;
				for (Type t = src.GetType (); t != null && !IsUnityType (t); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (AnyInstance | BindingFlags.DeclaredOnly))
						if (f.IsPublic || f.IsDefined (typeof (SerializeField)))
							f.SetValue (dst, Remap (f.GetValue (src), map));
				if (IsUnityType (src.GetType ())) CopyUnityComponent (src, dst);
			}
			foreach (Transform t in copy.transform.Walk (false).ToArray ())
				foreach (Component c in t.gameObject.components.ToArray ())
					if (c is MonoBehaviour m) Wake (m);
			return copy;
		}

		static GameObject CopyObject (GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject (src.name, !src.asset || parent != null) { tag = src.tag, activeSelfValue = src.activeSelfValue };
			if (parent != null) go.transform.SetParent (parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.rotation = src.transform.rotation;
			go.transform.localScale = src.transform.localScale;
			map [src] = go;
			map [src.transform] = go.transform;
			foreach (Component c in src.components.Skip (1)) {
				Component nc = Construct (c.GetType (), go);
				go.components.Add (nc);
				map [c] = nc;
			}
			foreach (Transform child in src.transform.children.ToArray ()) CopyObject (child.gameObject, go.transform, map);
			return go;
		}

		static void CopyUnityComponent (Component src, Component dst)
		{
			for (Type t = src.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (AnyInstance | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue (dst, f.GetValue (src));
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue (o, out Object m) ? m : o;
			// Arrays of value types such as int[] are not copied and stay shared between the
			// original and the clone; Unity gives the clone its own copy.
			if (value is Array a && !a.GetType ().GetElementType ().IsValueType) {
				Array copy = (Array)a.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType ().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object x in list) copy.Add (Remap (x, map));
				return copy;
			}
			// Other plain objects, such as a [Serializable] class held in a field, are shared with
			// the original; Unity's Instantiate gives the clone its own copy.
			return value;
		}

		// ---- coroutines and invoke ----

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine (owner, routine);
			if (routine == null) { c.done = true; return c; }
			coroutines.Add (c);
			Step (c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where (c => c.owner == owner && which (c)).ToList ()) { c.done = true; coroutines.Remove (c); }
		}

		static bool Ready (Coroutine c, bool endOfFrame)
		{
			switch (c.waitingFor) {
			case null: return !endOfFrame;
			case WaitForEndOfFrame _: return endOfFrame;
			case WaitForSeconds w: return !endOfFrame && Time.time >= w.until;
			case Coroutine other: return other.done;
			// An AsyncOperation counts as complete at its first check, at the next coroutine pass,
			// which can be in the same frame; Unity resumes only once the operation is done.
			case AsyncOperation _: return true;
			default: return !endOfFrame;
			}
		}

		// Runs the coroutine up to its next yield.
		static void Step (Coroutine c)
		{
			c.waitingFor = null;
			while (c.stack.Count > 0) {
				IEnumerator top = c.stack.Peek ();
				bool more;
				try { more = top.MoveNext (); }
				catch (Exception e) { Finish (c); Safe (() => System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e).Throw ()); return; }
				if (c.done) return;
				if (!more) { c.stack.Pop (); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push (nested); continue; }
				if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
				c.waitingFor = y;
				return;
			}
			Finish (c);
		}

		static void Finish (Coroutine c) { c.done = true; coroutines.Remove (c); }

		static void RunCoroutines (bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.done && c.owner && Ready (c, endOfFrame)) Step (c);
		}

		internal static void Invoke (MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add (new PendingInvoke { target = target, method = method, time = Time.time + time, repeat = repeat });
		}

		// ---- the frame ----

		public static bool Busy { get { return pendingScene != null || coroutines.Count > 0 || invokes.Count > 0 || Behaviours ().Any (m => !m.started && m.isActiveAndEnabled); } }

		public static void Frame ()
		{
			frameCount++;
			// deltaTime is a fixed 1/30 s times timeScale each frame; in Unity it follows the real
			// length of the frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Behaviours ())
				if (!m.started && m.isActiveAndEnabled && !m.destroyed) {
					m.started = true;
					Safe (() => { if (Message (m, "Start", null) is IEnumerator e) StartCoroutine (m, e); });
				}
			// FixedUpdate runs exactly once per frame, just before Update; Unity runs it on its
			// own fixed time step, zero or more times per frame.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour m in Behaviours ()) if (m.started && m.isActiveAndEnabled && !m.destroyed) Safe (() => Message (m, message, null));
			RunCoroutines (false);
			foreach (PendingInvoke i in invokes.Where (i => i.time <= Time.time).ToList ()) {
				if (i.repeat >= 0) i.time += Math.Max (i.repeat, FrameTime); else invokes.Remove (i);
				if (i.target) Safe (() => Message (i.target, i.method, null));
			}
			foreach (MonoBehaviour m in Behaviours ()) if (m.started && m.isActiveAndEnabled && !m.destroyed) Safe (() => Message (m, "LateUpdate", null));
			RunCoroutines (true);
			keysDown.Clear ();
			if (pendingScene != null) {
				string s = pendingScene;
				pendingScene = null;
				LoadScene (s);
			}
		}

		// An exception in a script is printed and the frame goes on, as in the Unity player.
		public static void Safe (Action a)
		{
			try { a (); }
			catch (Exception e) { output ("[exception] " + e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n').FirstOrDefault ()?.Trim ()); }
		}

		// Runs frames until nothing is waiting (at least minFrames, at most maxSeconds of game time).
		public static void Run (int minFrames, float maxSeconds)
		{
			for (int i = 0; (i < minFrames || Busy) && i < maxSeconds / FrameTime && !Application.quitRequested; i++) Frame ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return ActiveComponents (typeof (MonoBehaviour)).Cast<MonoBehaviour> ().Where (m => !m.destroyed).ToList ();
		}

		// ---- scenes ----

		public static void LoadScene (string name)
		{
			foreach (GameObject go in roots.Where (r => !r.keep).ToList ()) Destroy (go);
			activeScene = name;
			output ("[scene] " + name);
			if (!scenes.TryGetProperty (name, out JsonElement scene)) { output ("[scene] no scene named " + name + " in scenes.json"); return; }
			var made = new List<(MonoBehaviour script, JsonElement values)> ();
			var inactive = new List<GameObject> ();
			foreach (JsonProperty obj in scene.EnumerateObject ()) {
				GameObject go = PathObject (obj.Name);
				foreach (JsonProperty script in obj.Value.EnumerateObject ()) {
					if (script.Name == "active") { if (!script.Value.GetBoolean ()) inactive.Add (go); continue; }
					Type type = FindType (script.Name);
					if (type == null) { output ("[scene] " + obj.Name + ": script " + script.Name + " is not in the build"); continue; }
					Component c = go.components.FirstOrDefault (x => x.GetType () == type && IsUnityType (type));
					if (c == null) { c = Construct (type, go); go.components.Add (c); }
					if (c is MonoBehaviour mb) made.Add ((mb, script.Value));
					else Apply (c, script.Value);
				}
			}
			foreach (var m in made) Apply (m.script, m.values);
			foreach (var m in made) FillUnset (m.script);
			foreach (GameObject go in inactive) go.activeSelfValue = false;
			foreach (var m in made) if (m.script.gameObject.activeInHierarchy && !m.script.awoken) Safe (() => Wake (m.script));
		}

		// Puts a script on a new object of the current scene (the Host's "add").
		public static MonoBehaviour Add (string script)
		{
			Type type = FindType (script) ?? throw new Exception ("no script " + script);
			var go = new GameObject (script);
			var m = (MonoBehaviour)Construct (type, go);
			go.components.Add (m);
			FillUnset (m);
			Wake (m);
			return m;
		}

		// The object at a path from the scene's root ("Wiki/catagoryPanel"), made where missing.
		public static GameObject PathObject (string path)
		{
			string[] parts = path.Split ('/');
			GameObject root = roots.FirstOrDefault (r => r.name == parts [0]) ?? new GameObject (parts [0]);
			return parts.Length == 1 ? root : root.transform.Find (string.Join ("/", parts.Skip (1))).gameObject;
		}

		static FieldInfo Field (Type t, string name)
		{
			for (; t != null; t = t.BaseType) {
				FieldInfo f = t.GetField (name, AnyInstance | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			return null;
		}

		static void Apply (object target, JsonElement values)
		{
			foreach (JsonProperty p in values.EnumerateObject ()) {
				FieldInfo f = Field (target.GetType (), p.Name);
				if (f != null) { f.SetValue (target, Convert (p.Value, f.FieldType, target, p.Name)); continue; }
				PropertyInfo pi = target.GetType ().GetProperty (p.Name) ?? throw new Exception ("scenes.json: " + target.GetType ().Name + " has no field " + p.Name);
				pi.SetValue (target, Convert (p.Value, pi.PropertyType, target, p.Name));
			}
		}

		static object Convert (JsonElement v, Type type, object owner, string fieldName)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (type == typeof (string)) return v.GetString ();
			if (type == typeof (bool)) return v.GetBoolean ();
			if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse (type, v.GetString ()) : Enum.ToObject (type, v.GetInt32 ());
			if (type.IsPrimitive) return System.Convert.ChangeType (v.GetDouble (), type);
			if (type == typeof (Vector3)) return new Vector3 (v [0].GetSingle (), v [1].GetSingle (), v [2].GetSingle ());
			if (type == typeof (Color)) return new Color (v [0].GetSingle (), v [1].GetSingle (), v [2].GetSingle (), v.GetArrayLength () > 3 ? v [3].GetSingle () : 1f);
			if (typeof (Object).IsAssignableFrom (type)) {
				if (v.ValueKind != JsonValueKind.String) throw new Exception ("scenes.json: " + fieldName + " wants an object path");
				if (!typeof (Component).IsAssignableFrom (type) && type != typeof (GameObject)) return Blank (type, v.GetString ());
				GameObject go = PathObject (v.GetString ());
				return type == typeof (GameObject) ? go : (object)go.GetComponent (type);
			}
			if (type.IsArray) {
				Type et = type.GetElementType ();
				if (v.ValueKind == JsonValueKind.Number) {
					Array a = Array.CreateInstance (et, v.GetInt32 ());
					for (int i = 0; i < a.Length; i++) a.SetValue (Placeholder (et, owner as Component, fieldName + i) ?? (et.IsValueType ? Activator.CreateInstance (et) : et == typeof (string) ? "" : Activator.CreateInstance (et, true)), i);
					return a;
				}
				var items = v.EnumerateArray ().ToList ();
				Array arr = Array.CreateInstance (et, items.Count);
				for (int i = 0; i < items.Count; i++) arr.SetValue (Convert (items [i], et, owner, fieldName + i), i);
				return arr;
			}
			if (typeof (IList).IsAssignableFrom (type) && type.IsGenericType) {
				var list = (IList)Activator.CreateInstance (type);
				foreach (JsonElement e in v.EnumerateArray ()) list.Add (Convert (e, type.GetGenericArguments () [0], owner, fieldName));
				return list;
			}
			object o = Activator.CreateInstance (type, true);
			Apply (o, v);
			return o;
		}

		static Object Blank (Type type, string name)
		{
			var o = (Object)Activator.CreateInstance (type, true);
			o.name = name;
			return o;
		}

		// A placeholder for an unset field of a Unity type: the child named after the field with that
		// component, or a blank asset; a game-script type points at the scene's one object carrying it.
		static object Placeholder (Type type, Component owner, string fieldName)
		{
			if (!typeof (Object).IsAssignableFrom (type)) return null;
			if (!IsUnityType (type)) return ActiveComponents (type).FirstOrDefault ();
			if (!typeof (Component).IsAssignableFrom (type) && type != typeof (GameObject)) return type.IsAbstract ? null : Blank (type, fieldName);
			if (owner == null) return null;
			GameObject child = owner.transform.Find (fieldName).gameObject;
			if (type == typeof (GameObject)) return child;
			return type.IsAbstract ? null : child.GetComponent (type);
		}

		internal static void FillUnset (Component script)
		{
			for (Type t = script.GetType (); t != null && !IsUnityType (t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (AnyInstance | BindingFlags.DeclaredOnly)) {
					if (f.IsStatic || f.IsInitOnly || !(f.IsPublic || f.IsDefined (typeof (SerializeField)))) continue;
					if (f.FieldType.IsArray || f.GetValue (script) != null) continue;
					// In Unity an unassigned reference field stays null; here it gets the
					// placeholder, so code that checks such a field for null sees an object.
					object p = Placeholder (f.FieldType, script, f.Name);
					if (p != null) f.SetValue (script, p);
				}
		}
	}
}
