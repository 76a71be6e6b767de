// Stand-in for the Unity engine (not Unity itself): vectors, time, input, prefs, physics, audio,
// animation and the log, with only the members that the game calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public static class Time
	{
		internal static double scaled, sinceLoad, real;
		/// <summary>Survives a scene load.</summary>
		public static float timeScale = 1;
		public static float deltaTime => (float)(Engine.step * timeScale);
		public static float timeSinceLevelLoad => (float)sinceLoad;
		public static float realtimeSinceStartup => (float)real;
	}

	public enum KeyCode { None, Escape }

	/// <summary>The host sets a key or a press of mouse button 0 for one frame.</summary>
	public static class Input
	{
		public static KeyCode keyDown;
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	/// <summary>Screen and world map 1:1.</summary>
	public class Camera
	{
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	/// <summary>Ints and floats by key, kept in a text file in the working folder.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs => prefs ??= !File.Exists(file) ? new Dictionary<string, object>()
			: File.ReadAllLines(file).Select(line => line.Split(' ')).ToDictionary(p => p[1],
				p => p[0] == "i" ? (object)int.Parse(p[2]) : float.Parse(p[2], CultureInfo.InvariantCulture));

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Prefs.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;
		public static void DeleteAll() => prefs = new Dictionary<string, object>();

		public static void Save() => File.WriteAllLines(file, Prefs.Select(p =>
			(p.Value is int ? "i " : "f ") + p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
	}

	/// <summary>The player log, on standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>The host quits after this frame.</summary>
		public static void Quit() => Engine.quit = true;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		public void SetBool(string name, bool value) => bools[name] = value;
		public IReadOnlyDictionary<string, bool> parameters => bools;
	}

	/// <summary>Missing art: a sprite with a name and nothing in it.</summary>
	public class Sprite : Object
	{
	}

	/// <summary>Missing sound: a silent clip with a name and a length in seconds.</summary>
	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Plays nothing aloud: what it plays is written to the log.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("play " + clip?.name + " at volume " + volume);
		}

		public void Pause()
		{
			isPlaying = false;
			Debug.Log("pause " + clip?.name);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("play " + clip?.name + " once at volume " + volumeScale);
	}

	/// <summary>A box placed at its object's position; colliders touch when their boxes overlap.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);

		Vector2 center => transform.position;

		public bool OverlapPoint(Vector2 point) => Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;

		internal bool Overlaps(Collider2D other) => Math.Abs(other.center.x - center.x) < (size.x + other.size.x) / 2
			&& Math.Abs(other.center.y - center.y) < (size.y + other.size.y) / 2;
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		/// <summary>Only the zero direction: the topmost (last made) active collider holding the point, if any.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
			new RaycastHit2D { transform = Engine.Colliders().LastOrDefault(c => c.OverlapPoint(origin))?.transform };
	}
}
