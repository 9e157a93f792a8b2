// Stand-in for Unity's static services: Application (scene loading, data folder), Time, Debug, Input (no
// device: only the Host's "key" command), PlayerPrefs (a real file in the data folder), Resources (blank
// assets), Screen, QualitySettings, SystemInfo, RenderSettings, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static bool quitRequested;

		public static void LoadLevel (string name) { Engine.pendingScene = name; }
		public static string loadedLevelName { get { return Engine.activeScene; } }
		/// <summary>
		/// Quit only sets quitRequested and logs a line in this stub; Unity's Application.Quit
		/// shuts down the running player.
		/// </summary>
		public static void Quit () { quitRequested = true; Debug.Log ("[quit]"); }
		public static void OpenURL (string url) { Debug.Log ("[open url] " + url); }
		public static bool isEditor { get { return false; } }

		// The folder named by CRICKET_DATA, else ~/.config/unity3d/CricketCareer.
		public static string persistentDataPath {
			get {
				string dir = Environment.GetEnvironmentVariable ("CRICKET_DATA");
				if (string.IsNullOrEmpty (dir))
					dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".config", "unity3d", "CricketCareer");
				Directory.CreateDirectory (dir);
				return dir;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// In this stub this returns the scaled game clock Time.time, while Unity's
		/// realtimeSinceStartup is real elapsed time unaffected by timeScale.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get { return Engine.frameCount; } }
	}

	public static class Debug
	{
		public static void Log (object m) { Engine.output (m == null ? "Null" : m.ToString ()); }
		public static void LogError (object m) { Engine.output ("[error] " + m); }
		public static void LogWarning (object m) { Engine.output ("[warning] " + m); }
		public static void Log (object m, Object context) { Log (m); }
		public static void LogError (object m, Object context) { LogError (m); }
		public static void DrawLine (Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay (Vector3 a, Vector3 b, Color c) { }
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13 }

	public static class Input
	{
		// The Host's "key" command: down for one frame.
		public static void PressKey (KeyCode k) { Engine.keysDown.Add (k); }

		public static bool GetKeyDown (KeyCode k) { return Engine.keysDown.Contains (k); }
		public static bool GetKeyDown (string k) { return Engine.keysDown.Any (x => x.ToString ().Equals (k, StringComparison.OrdinalIgnoreCase)); }
		/// <summary>
		/// GetKey is true only in the frame a key goes down in this stub, unlike Unity, where it
		/// stays true every frame the key is held.
		/// </summary>
		public static bool GetKey (KeyCode k) { return GetKeyDown (k); }
		public static bool GetMouseButton (int b) { return false; }
		public static bool GetMouseButtonDown (int b) { return false; }
		public static bool GetMouseButtonUp (int b) { return false; }
		public static float GetAxis (string a) { return 0f; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Load ()
		{
			values.Clear ();
			if (!File.Exists (FilePath)) return;
			foreach (string line in File.ReadAllLines (FilePath)) {
				int eq = line.IndexOf ('=');
				if (eq > 0) values [Uri.UnescapeDataString (line.Substring (0, eq))] = Uri.UnescapeDataString (line.Substring (eq + 1));
			}
		}

		public static void Save ()
		{
			File.WriteAllLines (FilePath, values.Select (p => Uri.EscapeDataString (p.Key) + "=" + Uri.EscapeDataString (p.Value)));
		}

		/// <summary>
		/// Each set writes the whole file at once in this stub, whereas Unity keeps changes in
		/// memory until PlayerPrefs.Save or a normal quit.
		/// </summary>
		static void Set (string k, string v) { values [k] = v; Save (); }

		public static string GetString (string k) { return GetString (k, ""); }
		public static string GetString (string k, string d) { return values.TryGetValue (k, out string v) ? v : d; }
		public static void SetString (string k, string v) { Set (k, v); }
		public static int GetInt (string k) { return GetInt (k, 0); }
		public static int GetInt (string k, int d) { return values.TryGetValue (k, out string v) && int.TryParse (v, out int i) ? i : d; }
		public static void SetInt (string k, int v) { Set (k, v.ToString ()); }
		public static float GetFloat (string k, float d) { return values.TryGetValue (k, out string v) && float.TryParse (v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : d; }
		public static void SetFloat (string k, float v) { Set (k, v.ToString (System.Globalization.CultureInfo.InvariantCulture)); }
		public static bool HasKey (string k) { return values.ContainsKey (k); }
		public static void DeleteKey (string k) { values.Remove (k); Save (); }
		public static void DeleteAll () { values.Clear (); Save (); }
	}

	public class AsyncOperation { public bool isDone { get { return true; } } }

	// No art is shipped: every path loads a blank asset named after it.
	public static class Resources
	{
		/// <summary>
		/// This stub always returns a new blank object, unlike Unity's Resources.Load, which
		/// returns null when no asset exists at the path.
		/// </summary>
		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof (T)); }
		public static Object Load (string path) { return Load (path, typeof (Object)); }

		public static Object Load (string path, Type t)
		{
			Object o = t == typeof (GameObject) ? new GameObject (path, false) : (Object)Activator.CreateInstance (t == typeof (Object) ? typeof (Texture) : t, true);
			o.name = path;
			return o;
		}

		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation (); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi = 160f;
	}

	public static class QualitySettings
	{
		public static int level;
		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel () { return level; }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string deviceModel { get { return "Host"; } }
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class RenderSettings { public static bool fog; }

	public class WWW { public static string EscapeURL (string s) { return Uri.EscapeDataString (s); } }

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal readonly float seconds; internal float until; public WaitForSeconds (float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForFixedUpdate : YieldInstruction { }

	[AttributeUsage (AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
}
