// A stand-in for the Unity engine: Application, Time, Screen, Debug, PlayerPrefs, Resources and Input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum LogType { Error, Log, Exception }
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum SystemLanguage { English, Russian }
	public enum TouchPhase { Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }

	public class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;
		internal static bool android;

		public static void RegisterLogCallback(LogCallback handler) => logCallback = handler;
		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void Quit() => Engine.quitRequested = true;
		// There is no store here: the address is printed.
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static RuntimePlatform platform => android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		/// <summary>
		/// Gives only Russian or English, from the current culture; Unity reports the device
		/// language from many more.
		/// </summary>
		public static SystemLanguage systemLanguage => CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, unlike Unity, which reports the actual screen or
		/// window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message + "", Environment.StackTrace, LogType.Log);
		public static void LogError(object message) => Engine.Log(message + "", Environment.StackTrace, LogType.Error);
	}

	// Kept in a file so that the values last between runs; written on Save and on quit.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path))
				return;
			foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')))
				values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
		}

		public static void Save() => File.WriteAllLines(file, values.Select(v => (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + v.Key + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
	}

	public static class Resources
	{
		// The file of that name, any extension, in the output's Resources/ folder.
		public static Object Load(string path)
		{
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources")).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path);
			return file == null ? null : new TextAsset { nm = path, text = File.ReadAllText(file) };
		}
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<string> keys = new HashSet<string>();
		internal static Touch[] touchList = new Touch[0];

		public static bool GetKey(string name) => keys.Contains(name);
		/// <summary>
		/// Keys added by Engine.Key last one frame, so a key sent for several frames reads as newly
		/// pressed in each of them, unlike Unity, which gives true only on the first.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
		public static Touch GetTouch(int index) => touchList[index];
		public static Touch[] touches => touchList;
		public static int touchCount => touchList.Length;
	}
}
