// A plain stand-in for Unity's engine: vectors, time, randomness, saved settings, input and the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
	}

	public static class Mathf {
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		// [min, max); where min > max, (max, min].
		public static int Range(int min, int max) { return min + (int)(generator.NextDouble() * (max - min)); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	// Counts scaled time, so it stands still while timeScale is 0.
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public enum KeyCode { Escape }
	public enum SystemLanguage { English, Russian }

	public static class Screen {
		/// <summary>
		/// A fixed 800 by 480 here, where Unity reports the real window or display size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application {
		public static SystemLanguage systemLanguage {
			// Every culture but Russian reports English here, unlike Unity, which has a value for
			// each of many languages.
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) { Engine.loading = name; }

		public static void Quit() {
			Engine.Print("quit");
			Engine.quitting = true;
		}
	}

	// Saved settings in a plain text file, one key=value a line, read at first use and written at each Set.
	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file)) {
							int i = line.IndexOf('=');
							if (i > 0)
								values[line.Substring(0, i)] = line.Substring(i + 1);
						}
				}
				return values;
			}
		}

		static string Get(string key) {
			string value;
			return Values.TryGetValue(key, out value) ? value : null;
		}

		static void Set(string key, string value) {
			Values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key) {
			int value;
			int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static float GetFloat(string key) {
			float value;
			float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static string GetString(string key) { return Get(key) ?? ""; }
		public static bool HasKey(string key) { return Get(key) != null; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	// Set by the typed commands: a key down for one frame, the mouse down on a tapped object.
	public static class Input {
		internal static KeyCode? key;
		internal static bool down, held, up;
		internal static GameObject target;
		internal static Vector3? point;

		/// <summary>
		/// Always the centre of the screen here, unlike Unity, which reports the pointer's pixel
		/// position.
		/// </summary>
		public static Vector3 mousePosition { get { return new Vector3(Screen.width / 2, Screen.height / 2, 0); } }
		public static bool GetKeyDown(KeyCode code) { return key == code; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}
}
