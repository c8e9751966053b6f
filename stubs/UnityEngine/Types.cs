// Stand-in for the Unity engine, not Unity itself: the small types, the saved data and the device's
// side. What the engine would show or play is printed to standard output, one line each.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
	}

	public enum KeyCode {
		None,
		Escape
	}

	// Only the languages that the scripts name; any other is Unknown.
	public enum SystemLanguage {
		Belarusian,
		English,
		Portuguese,
		Russian,
		Spanish,
		Turkish,
		Unknown
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class AudioSource {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Debug.Log("sound: " + clip.name);
		}
	}

	public class Camera : Behaviour {
		// The first camera whose object is active.
		public static Camera main {
			get {
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				return cameras.Length > 0 ? (Camera)cameras [0] : null;
			}
		}
	}

	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			flags [name] = value;
		}
	}

	// Plays its clip of length seconds once its object is shown.
	public class Animation : Behaviour {
		public float length;
		float played;

		public bool isPlaying { get { return played < length; } }

		void Update() {
			played += Time.unscaledDeltaTime;
		}
	}

	public static class Time {
		// Every frame of the stand-in's player loop lasts this long.
		public static float unscaledDeltaTime { get { return 0.02f; } }
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return key == Engine.keyDown;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Mathf {
		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The language of the machine's locale (LANG).
		public static SystemLanguage systemLanguage {
			get {
				string code = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.') [0];
				SystemLanguage language;
				foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures)) {
					if (culture.TwoLetterISOLanguageName == code && Enum.TryParse(culture.EnglishName, out language))
						return language;
				}
				return SystemLanguage.Unknown;
			}
		}

		public static void LoadLevel(string name) {
			Engine.Load(name);
		}

		public static void OpenURL(string url) {
			Debug.Log("open URL: " + url);
		}

		public static void Quit() {
			Debug.Log("quit");
		}
	}

	// Saved data, in memory; an int, a float and a string are kept apart, so each is read back only
	// as what it was saved as.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0f) {
			return Get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue = "") {
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value) {
			prefs [key] = value;
		}

		public static void SetFloat(string key, float value) {
			prefs [key] = value;
		}

		public static void SetString(string key, string value) {
			prefs [key] = value;
		}

		public static bool HasKey(string key) {
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll() {
			prefs.Clear();
		}
	}
}
