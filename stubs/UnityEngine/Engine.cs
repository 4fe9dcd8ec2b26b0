// Stand-in for Unity's engine services: Time, Input, KeyCode, Debug, PlayerPrefs (kept in
// PlayerPrefs.txt in the working directory), Screen, Application, and the Android bridge
// AndroidJavaClass, which prints each call the game makes to the app's Android side.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; } = 1f / 30;
	}

	public enum KeyCode { A, D, E, I, O, P, Q, S, U, W, LeftShift, Escape }

	// A press or key lasts the one frame it is given for.
	public static class Input {
		internal static bool mouseDown;
		internal static readonly List<KeyCode> keys = new List<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		internal static void Clear() {
			mouseDown = false;
			keys.Clear();
		}
	}

	// The player's log goes to standard error.
	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class PlayerPrefs {
		const string File = "PlayerPrefs.txt";
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string loadedFrom;

		public static int GetInt(string key, int defaultValue = 0) {
			Load();
			return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "") {
			Load();
			return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll() {
			Load();
			values.Clear();
			Save();
		}

		static void Set(string key, object value) {
			Load();
			values[key] = value;
			Save();
		}

		// One line a key: "int Power = 120" or "string Time = ...".
		public static void Save() {
			System.IO.File.WriteAllLines(File, values.Select(p => (p.Value is int ? "int " : "string ") + p.Key + " = " + p.Value));
		}

		static void Load() {
			var path = Path.GetFullPath(File);
			if (path == loadedFrom) return;
			loadedFrom = path;
			values.Clear();
			if (!System.IO.File.Exists(path)) return;
			foreach (var line in System.IO.File.ReadAllLines(path)) {
				int space = line.IndexOf(' '), eq = line.IndexOf(" = ", StringComparison.Ordinal);
				if (space < 0 || eq < space) continue;
				var key = line.Substring(space + 1, eq - space - 1);
				var text = line.Substring(eq + 3);
				values[key] = line.StartsWith("int ") ? (object)int.Parse(text) : text;
			}
		}
	}

	public static class Screen {
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 1280;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application {
		public static int targetFrameRate = -1;

		// The scene is replaced at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingScene = name; }
	}

	// Android bridge: each call is printed as "android METHOD ARGS".
	public class AndroidJavaClass {
		public AndroidJavaClass(string className) {}

		public void CallStatic(string methodName, params object[] args) {
			Console.WriteLine("android " + methodName + " " + string.Join(" ", args));
		}
	}
}
