// Stand-in for the Unity engine (not rebuilt): vectors, rotations, colours, Mathf, Random and
// Time, as the game's scripts use them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>A rotation; Euler angles apply z, then x, then y, as in Unity.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return Euler (new Vector3 (x, y, z));
		}

		internal static Quaternion Euler (Vector3 e)
		{
			return axis (0, 1, 0, e.y) * axis (1, 0, 0, e.x) * axis (0, 0, 1, e.z);
		}

		static Quaternion axis (float ax, float ay, float az, float degrees)
		{
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (h));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * q.inverse ();
			return new Vector3 (r.x, r.y, r.z);
		}

		internal Quaternion inverse ()
		{
			return new Quaternion (-x, -y, -z, w);
		}

		internal Vector3 euler ()
		{
			double sx = Math.Max (-1, Math.Min (1, 2 * (w * x - y * z)));
			return wrap (new Vector3 (
				(float)(Math.Asin (sx) * 180 / Math.PI),
				(float)(Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * 180 / Math.PI),
				(float)(Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * 180 / Math.PI)));
		}

		/// <summary>Angles from 0 up to 360, as Unity reports them.</summary>
		internal static Vector3 wrap (Vector3 e)
		{
			return new Vector3 (Mathf.Repeat (e.x, 360), Mathf.Repeat (e.y, 360), Mathf.Repeat (e.z, 360));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Max (0, Math.Min (1, t));
		}

		/// <summary>Lerp the short way round between two angles in degrees.</summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float d = Repeat (b - a, 360);
			if (d > 180)
				d -= 360;
			return a + d * Math.Max (0, Math.Min (1, t));
		}

		internal static float Repeat (float t, float length)
		{
			float r = t - (float)Math.Floor (t / length) * length;
			return r >= length ? 0 : r;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static void InitState (int seed)
		{
			generator = new System.Random (seed);
		}

		/// <summary>From min up to max - 1.</summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : generator.Next (min, max);
		}
	}

	public static class Time
	{
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		/// <summary>Unscaled seconds of frames run.</summary>
		public static float realtimeSinceStartup { get; internal set; }
		/// <summary>
		/// Like deltaTime and realtimeSinceStartup above, time moves only when Host.frame runs, by
		/// a fixed 1/60 s per frame, so none of these follow the wall clock as Unity's do. time is
		/// also internal here, where Unity's Time.time is public.
		/// </summary>
		internal static float time;
	}
}
