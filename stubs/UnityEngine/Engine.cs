// Stand-in for the Unity engine's static services (Screen, Time, Input, Application, Debug,
// SystemInfo, QualitySettings, PlayerPrefs) and WaitForSeconds. UnityPlayer drives their state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Fixed at 1080 by 1920 in this stub, unlike Unity, where width and height report the
		/// current screen.
		/// </summary>
		public static int width { get; } = 1080;
		public static int height { get; } = 1920;
		public static bool fullScreen = true;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Here it is the same as deltaTime, while Unity smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 acceleration { get; internal set; } = UnityPlayer.restingAcceleration;

		public static bool GetKeyDown(KeyCode key) { return UnityPlayer.keysDown.Contains(key); }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static int targetFrameRate;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Switches scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { UnityPlayer.pendingScene = name; }

		public static void Quit()
		{
			UnityPlayer.print("[quit]");
			UnityPlayer.quitRequested = true;
		}

		public static void OpenURL(string url) { UnityPlayer.print("[url] " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { UnityPlayer.print(message?.ToString()); }
		public static void LogWarning(object message) { UnityPlayer.print("[warning] " + message); }
		public static void LogError(object message) { UnityPlayer.print("[error] " + message); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "host-device"; } }
	}

	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };

		/// <summary>
		/// Always level 3 ("Good") here; Unity returns whatever level is currently set.
		/// </summary>
		public static int GetQualityLevel() { return 3; }
	}

	/// <summary>Kept in memory; Save() writes them to the file that the host or a test chose.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		internal static string file;

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(p => (p.Value is int ? "int " : "string ") + p.Key + " " + p.Value));
		}

		internal static void load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				string[] parts = line.Split(' ', 3);
				if (parts.Length < 3) continue;
				values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : parts[2];
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
