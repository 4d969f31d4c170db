// Plain stand-in of the Unity engine (namespace UnityEngine): time, screen, input, prefs, application.
// Values the host sets (frame step, mouse, platform) come from EngineHost; not the engine's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at one thirtieth of a second unless the host changes it, while Unity measures it
		/// anew for each frame.
		/// </summary>
		public static float deltaTime = 1f / 30f;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
	}

	public static class QualitySettings
	{
		public static int level = 5;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Desktop stand-in"; } }
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public enum SystemLanguage { Chinese = 6, English = 10, Unknown = 42 }

	public static class Application
	{
		public static RuntimePlatform platform = ParsePlatform();
		public static SystemLanguage systemLanguage = ParseLanguage();
		public static string persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(Environment.CurrentDirectory, "gamedata");
		public static void LoadLevel(string name) { EngineHost.NextLevel = name; }
		public static void Quit() { EngineHost.QuitRequested = true; }
		public static void CaptureScreenshot(string file)
		{
			// No renderer: the shot is a blank placeholder file.
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, file), new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		}
		static RuntimePlatform ParsePlatform()
		{
			RuntimePlatform p;
			return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out p) ? p : RuntimePlatform.LinuxPlayer;
		}
		static SystemLanguage ParseLanguage()
		{
			SystemLanguage l;
			return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE"), out l) ? l : SystemLanguage.English;
		}
	}

	public static class PlayerPrefs
	{
		// A real key/value store: kept in a file under Application.persistentDataPath, read at first use.
		static Dictionary<string, JsonElement> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				return values;
			}
		}
		public static void Reload() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static int GetInt(string key, int def) { JsonElement v; return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : def; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static string GetString(string key, string def) { JsonElement v; return Values.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static void SetInt(string key, int value) { Values[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetString(string key, string value) { Values[key] = JsonSerializer.SerializeToElement(value ?? ""); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static bool multiTouchEnabled;
		// On a phone or tablet the held mouse is the one touch; the desktop has none.
		public static int touchCount { get { return touches.Length; } }
		public static Touch[] touches
		{
			get
			{
				bool touch = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
				if (!touch || !EngineHost.MouseHeld) return new Touch[0];
				// The one touch is only ever Began or Stationary, with a zero deltaPosition, while
				// Unity also reports Moved and Ended phases and the finger's movement.
				return new[] { new Touch { phase = EngineHost.MouseDown ? TouchPhase.Began : TouchPhase.Stationary } };
			}
		}
		public static bool GetMouseButton(int button) { return button == 0 && EngineHost.MouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && EngineHost.MouseUp; }
		/// <summary>
		/// Does nothing, while Unity resets the input axes to zero.
		/// </summary>
		public static void ResetInputAxes() { }
	}

	public class Event
	{
		public Vector2 mousePosition;
		public static Event current = new Event();
	}
}
