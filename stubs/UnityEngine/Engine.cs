// Stand-in for Unity's player services (Time, Screen, Application, PlayerPrefs, Input, Debug,
// Resources): plain state that UnityHost.Player sets and reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Game time as a double, so that waits of whole seconds end on time.</summary>
		internal static double clock;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Unity smooths this over recent frames; here it equals deltaTime.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>
		/// Read-only here and derived from timeScale. In Unity it is a settable value, 0.02 by
		/// default, that changing timeScale leaves as it is.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f * timeScale; } }
		public static float time { get { return (float)clock; } }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { UnityHost.Player.Log(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { UnityHost.Player.Log("Warning: " + message); }
		public static void LogError(object message) { UnityHost.Player.Log("Error: " + message); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		internal static int? levelToLoad;
		public static void LoadLevel(int index) { levelToLoad = index; }
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
		public static void Quit() { UnityHost.Player.Log("Application.Quit"); UnityHost.Player.Quit(); }
		public static void OpenURL(string url) { UnityHost.Player.Log("OpenURL " + url); }
		public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }
		public static void CaptureScreenshot(string filename, int superSize)
		{
			// The file is written empty; Unity saves the rendered frame as a PNG.
			File.WriteAllBytes(filename, Array.Empty<byte>());
			UnityHost.Player.Log("CaptureScreenshot " + filename);
		}
	}

	public class AsyncOperation : YieldInstruction { }

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		internal static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) values = Read();
				return values;
			}
		}

		internal static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		// One line a key: key, type letter (i, f, s) and value, tab separated.
		static Dictionary<string, object> Read()
		{
			var read = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return read;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string value = Uri.UnescapeDataString(parts[2]);
				read[Uri.UnescapeDataString(parts[0])] = parts[1] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
					: parts[1] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
			}
			return read;
		}

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s")
				+ "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		internal static void Clear() { values = new Dictionary<string, object>(); }

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only the names match Unity. The numbers do not: in Unity, Backspace is 8 and A is 97, so
		/// casts between KeyCode and int differ.
		/// </summary>
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0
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
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static bool mouseDown;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<Touch> touchList = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool anyKeyDown { get { return pressed.Count > 0 || touchList.Exists(t => t.phase == TouchPhase.Began); } }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
		/// <summary>
		/// An axis that was never set reads 0 here. Unity throws for an axis name that is not set
		/// up.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		/// <summary>Ends the frame's input: what the host set holds for one frame.</summary>
		internal static void Clear()
		{
			held.Clear();
			pressed.Clear();
			mouseDown = false;
			axes.Clear();
			touchList.Clear();
			acceleration = Vector3.zero;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, null); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (assets.TryGetValue(path, out asset) && (systemTypeInstance == null || systemTypeInstance.IsInstanceOfType(asset))) return asset;
			// A path with no registered asset still yields a new Texture2D or AudioClip named
			// after the path. Unity returns null when nothing exists at that path.
			if (systemTypeInstance == null || systemTypeInstance == typeof(Texture) || systemTypeInstance == typeof(Texture2D)) return new Texture2D { name = path };
			if (systemTypeInstance == typeof(AudioClip)) return new AudioClip { name = path };
			return null;
		}
	}
}
