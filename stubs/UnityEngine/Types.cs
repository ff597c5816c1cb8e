// Stand-in for the engine (Unity 4 API): vectors, colours, randomness, saved settings, 2D bodies,
// sound and the orthographic camera, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		// Approximate, as in the engine.
		public static bool operator == (Vector3 a, Vector3 b) => Distance (a, b) < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object other) => other is Vector3 v && this == v;
		public override int GetHashCode () => (x, y, z).GetHashCode ();

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance (current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) / distance * maxDistanceDelta;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp (t, 0, 1);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);

		static string Format (float f) => f.ToString ("F1", CultureInfo.InvariantCulture);

		public override string ToString () => "(" + Format (x) + ", " + Format (y) + ")";
	}

	public struct Quaternion
	{
	}

	public record struct Rect (float x, float y, float width, float height);

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color green => new Color (0, 1, 0, 1);
		public static Color yellow => new Color (1, 0.92f, 0.016f, 1);
		public static Color red => new Color (1, 0, 0, 1);
	}

	public static class Mathf
	{
		public static float Abs (float f) => Math.Abs (f);

		public static float Clamp (float value, float min, float max) => Math.Min (Math.Max (value, min), max);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		// The top is excluded.
		public static int Range (int min, int max) => random.Next (min, max);

		/// <summary>
		/// The max never comes out here, while Unity's float Range can return it.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory only, so they are gone when the process ends, unlike Unity,
		/// which saves them on disk.
		/// </summary>
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		public static string GetString (string key) => values.TryGetValue (key, out string value) ? value : "";

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}
	}

	public class Rigidbody2D : Component
	{
		public float drag;
		public Vector2 velocity;

		// A unit mass, pushed for one physics step of 0.02 s.
		public void AddForce (Vector2 force)
		{
			velocity += force * 0.02f;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		// For the host: what was played, clip and volume, until the host clears it.
		public static readonly List<string> played = new List<string> ();
		public AudioClip clip;
		public float volume = 1;

		public void Play ()
		{
			played.Add (clip.name + " " + volume);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume)
		{
			played.Add (clip.name + " " + volume);
		}
	}

	public static class Screen
	{
		public static int width = 1000, height = 800;
	}

	// Orthographic, and the main camera fills the screen.
	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main => Object.FindObjectsOfType<Camera> ().FirstOrDefault (c => c.tag == "MainCamera");

		float pixelsPerUnit => Screen.height / (2 * orthographicSize);

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = position - transform.position;
			return new Vector3 (p.x * pixelsPerUnit + Screen.width / 2f, p.y * pixelsPerUnit + Screen.height / 2f, p.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 p = new Vector3 ((position.x - Screen.width / 2f) / pixelsPerUnit, (position.y - Screen.height / 2f) / pixelsPerUnit, position.z);
			return p + transform.position;
		}
	}
}
