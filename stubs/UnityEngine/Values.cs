// Stand-in for the Unity engine: the value types and static helpers that src/ calls.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			// Only x and y print, to two decimals; Unity's text includes z.
			return string.Format("({0:F2}, {1:F2})", x, y);
		}
	}

	/// Only the turn about z counts in 2D.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	/// A fixed seed, so a run repeats.
	public static class Random
	{
		static System.Random _random;

		static Random()
		{
			Seed();
		}

		internal static void Seed()
		{
			_random = new System.Random(1);
		}

		/// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// max is never reached, as NextDouble stays below 1; Unity's float Range can return
			// max.
			return min + (float)_random.NextDouble() * (max - min);
		}
	}

	/// Editor-only lines: nothing is drawn.
	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed screen size; Unity reports the real window.
		/// </summary>
		public const int width = 1280;
		public const int height = 720;
	}

	/// Blank placeholders for the game's art and sound.
	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	/// A trigger is kept for the report; a disabled or hidden animator ignores it.
	public class Animator : Behaviour
	{
		public void SetTrigger(string trigger)
		{
			if (enabled && gameObject.activeInHierarchy)
				Player.Log.Add(name + "." + trigger);
		}
	}

	public class ParticleSystem : Component
	{
		void Awake()
		{
			Play();
		}

		public void Play()
		{
			Player.Log.Add("effect at " + transform.position);
		}

		public void Stop()
		{
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		public void Play()
		{
			Player.Log.Add(clip.name + " at " + transform.position);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Player.Log.Add(clip.name + " at " + transform.position);
		}
	}
}
