// Stand-in for the UnityEngine engine, which cannot be had here: the value types, statics and
// settings that the game's scripts use, in their plainest working form. Not the engine itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0f, 0f); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>
	/// Holds no rotation at all, so identity is just the default value; Unity's identity has w = 1.
	/// </summary>
	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct LayerMask
	{
	}

	/// <summary>
	/// Only four keys, numbered from 0, unlike the numbers of Unity's KeyCode values.
	/// </summary>
	public enum KeyCode { Space, A, Q, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { WindowsPlayer, WindowsEditor, WindowsWebPlayer, Android }

	public class HideInInspector : Attribute
	{
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) { return Math.Max (min, Math.Min (max, value)); }
		public static float Round (float f) { return (float)Math.Round (f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
		/// <summary>
		/// The maximum is never returned here, since NextDouble stays below 1; Unity's float Range
		/// can return it.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		internal static float time;
	}

	/// <summary>
	/// Fixed, writable numbers rather than the real display size, which Unity reports read-only.
	/// </summary>
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2 (0f, -9.81f);
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			// Only records the name in Engine.pendingLevel, whereas Unity's call itself loads the
			// scene.
			Engine.pendingLevel = name;
		}

		public static void Quit ()
		{
			Debug.Log ("[application] quit");
			Engine.quit = true;
		}
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly HashSet<string> buttons = new HashSet<string> ();
		internal static readonly List<KeyValuePair<Touch, int>> touchFrames = new List<KeyValuePair<Touch, int>> ();

		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		public static bool GetButton (string buttonName) { return buttons.Contains (buttonName); }
		public static Touch[] touches { get { return touchFrames.Select (t => t.Key).ToArray (); } }
		public static int touchCount { get { return touchFrames.Count; } }
	}

	/// <summary>Kept in a file, "playerprefs.txt" or the one that PLAYERPREFS_FILE names, so a
	/// record outlives the run of the program.</summary>
	public static class PlayerPrefs
	{
		static string Path { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Load ()
		{
			if (!File.Exists (Path))
				return new Dictionary<string, int> ();
			return File.ReadAllLines (Path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]));
		}

		public static bool HasKey (string key) { return Load ().ContainsKey (key); }

		public static int GetInt (string key)
		{
			int value;
			return Load ().TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Load ();
			prefs [key] = value;
			File.WriteAllLines (Path, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}
}
