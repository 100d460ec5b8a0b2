// Stand-in for the game engine's services: time, input, screen, logging, resources, the
// application (scene loading, URLs, quitting) and the saved preferences file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float realtimeSinceStartup;
		public static float timeScale = 1f;
		public static int frameCount;
		internal static float levelLoadTime;

		public static float timeSinceLevelLoad {
			get { return time - levelLoadTime; }
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = levelLoadTime = 0;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum KeyCode
	{
		None,
		Escape,
		Menu,
		Home,
		Return,
		Space
	}

	/// <summary>Set by the host: keys down for one frame, buttons held, the tilt.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsHeld = new HashSet<string>();
		public static readonly HashSet<string> buttonsThisFrame = new HashSet<string>();

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetButton(string buttonName)
		{
			return buttonsHeld.Contains(buttonName) || buttonsThisFrame.Contains(buttonName);
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			buttonsThisFrame.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			buttonsHeld.Clear();
			acceleration = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 in this stub, whereas in Unity these give the real screen or window
		/// size in pixels and follow it when it changes.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public static class Handheld
	{
		/// <summary>
		/// This only writes a line to the console, whereas on a handheld device Unity makes the
		/// device vibrate.
		/// </summary>
		public static void Vibrate()
		{
			Debug.Log("Handheld: Vibrate");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Out.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Out.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Out.WriteLine("Error: " + message);
		}
	}

	public static class Resources
	{
		/// <summary>Prefabs the host registered by name.</summary>
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// This finds only objects the host put in assets under the exact path, unlike Unity, which
		/// loads from Resources folders. A missing path or an object of another type gives null, as
		/// in Unity.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public enum ThreadPriority
	{
		Low,
		BelowNormal,
		Normal,
		High
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int targetFrameRate;
		public static ThreadPriority backgroundLoadingPriority;
		public static bool quitting;

		/// <summary>The scene loads at the end of the frame, as in the engine.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = name;
			Engine.loading.Add(op);
			return op;
		}

		/// <summary>
		/// This only logs the address, whereas Unity passes it to the system to open.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Open URL: " + url);
		}

		/// <summary>
		/// This only logs and sets quitting for the host to act on, whereas Unity shuts the running
		/// player down.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application: Quit");
			quitting = true;
		}
	}

	/// <summary>Kept in one text file, a key a line, written on each change.</summary>
	public static class PlayerPrefs
	{
		static string filePath;
		static SortedDictionary<string, string> values = new SortedDictionary<string, string>(StringComparer.Ordinal);

		public static string path {
			get { return filePath; }
			set {
				filePath = value;
				values.Clear();
				if (File.Exists(value))
					foreach (string line in File.ReadAllLines(value)) {
						int tab = line.IndexOf('\t');
						if (tab > 0)
							values[line.Substring(0, tab)] = Unescape(line.Substring(tab + 1));
					}
			}
		}

		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length)
					b.Append(s[++i] == 'n' ? '\n' : s[i]);
				else
					b.Append(s[i]);
			}
			return b.ToString();
		}

		public static IDictionary<string, string> All {
			get { return values; }
		}

		static string Text(string key)
		{
			string s;
			return values.TryGetValue(key, out s) ? s : null;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int i;
			return int.TryParse(Text(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			float f;
			return float.TryParse(Text(key), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return Text(key) ?? defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		/// <summary>
		/// Every Set writes the whole file at once. Unity instead keeps changes in memory and
		/// writes them on Save or when the application quits.
		/// </summary>
		static void Set(string key, string value)
		{
			values[key] = value;
			Save();
		}

		public static void Save()
		{
			if (filePath == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value.Replace("\\", "\\\\").Replace("\n", "\\n"));
			File.WriteAllLines(filePath, lines);
		}
	}
}
