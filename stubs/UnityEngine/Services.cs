// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): time, saved prefs, the
// application, scenes, settings, input and resources. A plain stand-in that lets the game's scripts
// run without the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public enum SystemLanguage { Czech, English, German }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static string identifier { get; internal set; } = "";
		public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;

		public static void LoadLevel(string name) => Engine.Request(name, null);
		public static AsyncOperation LoadLevelAsync(string levelName) => Engine.Request(levelName, new AsyncOperation());
		/// <summary>
		/// Unlike Unity, which opens the address, this stub only writes "open URL " and the address
		/// to the host log; Quit below likewise only logs "quit" instead of closing the
		/// application.
		/// </summary>
		public static void OpenURL(string url) => Host.Say("open URL " + url);
		public static void Quit() => Host.Say("quit");
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }
	}

	public static class SystemInfo
	{
		/// <summary>Megabytes.</summary>
		public static int systemMemorySize { get; internal set; } = 2048;
	}

	public static class QualitySettings
	{
		static int level;
		public static int masterTextureLimit { get; set; }
		public static int GetQualityLevel() => level;
		/// <summary>
		/// Stores the index and ignores applyExpensiveChanges, where Unity applies the settings of
		/// that quality level.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
	}

	public static class Screen
	{
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor
	{
		public static CursorLockMode lockState { get; set; }
		public static bool visible { get; set; } = true;
	}

	public enum KeyCode { Space, C, Escape, LeftArrow, RightArrow, LeftShift, LeftControl }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key) || down.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Answers from the Resources folder copied beside the build; text assets only.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T : null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName) => Application.LoadLevelAsync(sceneName);
	}
}
