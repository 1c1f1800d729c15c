// Stand-in for Unity's Time, Input, KeyCode, Debug, Application, SceneManager, PlayerPrefs (in memory; the host may save and load them) and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double t, ut;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get { return (float)t; } }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	// Set by the host (Host.PressKey, SetAxis, SetButton); a pressed key is down for one frame.
	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Dictionary<string, bool> buttons = new Dictionary<string, bool>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// An axis the host never set reads as 0 in this stub; Unity throws an ArgumentException
		/// for an axis name not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		/// <summary>
		/// A button the host never set reads as false here; Unity throws an ArgumentException for a
		/// button name that is not set up.
		/// </summary>
		public static bool GetButton(string buttonName) { bool v; return buttons.TryGetValue(buttonName, out v) && v; }

		internal static void BeginFrame() { down = new HashSet<KeyCode>(pressed); pressed.Clear(); }
		internal static void EndFrame() { down.Clear(); }
		internal static void Clear() { pressed.Clear(); down.Clear(); axes.Clear(); buttons.Clear(); }
	}

	// Everything goes to Console.Out, one line each.
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(Line(message)); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + Line(message)); }
		public static void LogError(object message) { Console.Out.WriteLine("Error: " + Line(message)); }
		static string Line(object m) { return (m == null ? "Null" : m.ToString()).Replace("\r", "").Replace('\n', ' '); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void Quit() { Host.QuitRequested = true; }
		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }

		// As text: one JSON object of keys and values for each kind (Int32, Single, String).
		internal static string Saved()
		{
			return JsonSerializer.Serialize(prefs.GroupBy(p => p.Value.GetType().Name)
				.ToDictionary(k => k.Key, k => k.OrderBy(p => p.Key).ToDictionary(p => p.Key, p => p.Value)), new JsonSerializerOptions { WriteIndented = true });
		}
		internal static void Load(string saved)
		{
			foreach (var kind in JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(saved))
				foreach (var p in kind.Value)
					prefs[p.Key] = kind.Key == "Int32" ? p.Value.GetInt32() : kind.Key == "Single" ? p.Value.GetSingle() : (object)p.Value.GetString();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}

namespace UnityEngine.SceneManagement
{
	// The load happens at the end of the frame (see Host.Step).
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { World.pendingScene = sceneName; }
	}
}
