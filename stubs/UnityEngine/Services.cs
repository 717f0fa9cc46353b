// Stand-in for the Unity engine: time, screen, input fed by the host, scene loading, prefs and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, timeSinceLevelLoad, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public enum KeyCode { None, Escape }

	// The host presses and releases; a press or release is seen for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
		static bool held, down, up;
		static KeyCode key;
		/// <summary>
		/// The button argument is ignored, so all buttons share one state; Unity tracks each button
		/// separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode k) { return k == key; }
		public static void Press(Vector3 at) { mousePosition = at; down = !held; held = true; up = false; }
		public static void Release() { up = held; held = down = false; key = KeyCode.None; }
		public static void PressKey(KeyCode k) { key = k; }
		public static void EndFrame() { down = up = false; key = KeyCode.None; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.loadedLevel < 0 ? "" : Engine.levels[Engine.loadedLevel]; } }
		// Loaded at the end of the frame; names are matched without regard to case.
		public static void LoadLevel(string name)
		{
			if (Engine.levels.Any(l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase))) Engine.pending = name;
			else Debug.Log("error: scene '" + name + "' is not in the build");
		}
		public static void LoadLevel(int index) { LoadLevel(Engine.levels[index]); }
		public static float GetStreamProgressForLevel(int level) { return 1; }
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("open " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in memory; where the environment variable PLAYER_PREFS names a file, read from it at start and written by Save.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static readonly string file = Environment.GetEnvironmentVariable("PLAYER_PREFS");
		static PlayerPrefs()
		{
			if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
			foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				prefs[f[1]] = f[0] == "int" ? int.Parse(f[2]) : f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
		}
		public static IEnumerable<string> Lines()
		{
			return prefs.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
		}
		public static int GetInt(string key, int value = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : value; }
		public static float GetFloat(string key, float value = 0) { return prefs.TryGetValue(key, out object v) && v is float f ? f : value; }
		public static string GetString(string key, string value = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>
		/// Writes only when Save is called; Unity also writes the prefs when the application quits.
		/// </summary>
		public static void Save() { if (!string.IsNullOrEmpty(file)) File.WriteAllLines(file, Lines()); }
	}
}
