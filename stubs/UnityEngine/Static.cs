// Stand-in for the engine: time, input, screen, application, saved preferences and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		/// <summary>The frame's seconds scaled by timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float time => (float)Engine.clock;
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>The host part sets what is pressed; the mouse button's down and up last one frame.</summary>
	public static class Input {
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool mouseButtonDown, mouseButtonUp, multiTouchEnabled;
		public static Vector3 mousePosition, acceleration;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;

		public static bool GetKey (KeyCode key) => keys.Contains(key);
		public static float GetAxisRaw (string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		/// <summary>
		/// Only button 0 is tracked; other buttons always give false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseButtonDown;
		public static bool GetMouseButtonUp (int button) => button == 0 && mouseButtonUp;
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Screen {
		public static int width = 800;
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel (string name) => Engine.levelToLoad = name;
		/// <summary>
		/// Only logs the address; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) => Debug.Log("OpenURL " + url);
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static bool HasKey (string key) => prefs.ContainsKey(key);
		public static int GetInt (string key) => prefs.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => prefs[key] = value;
		/// <summary>
		/// Does nothing: prefs live only in memory for this process, while Unity writes them to
		/// storage.
		/// </summary>
		public static void Save () {
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
		public static void LogError (object message) => Console.WriteLine("Error: " + message);
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, IPhonePlayer, Android }

	public enum KeyCode { A, D, S, W, Space }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
