// Stand-in for Unity's math types (UnityEngine): only what the game's scripts call, with Unity's
// meaning. Not the engine; System.Numerics does the rotation work.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp(t, 0, 1); return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 Sys => new N.Vector3(x, y, z);
		/// <summary>
		/// Any index other than 0 or 1 gives z, whereas Unity's indexer throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).Sys.Length();
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance(current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) / d * maxDistanceDelta;
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector4 Lerp(Vector4 a, Vector4 b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			return new Vector4(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color Lerp(Color a, Color b, float t) => Vector4.Lerp(a, b, t);
		public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);
		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
	}

	public struct Quaternion
	{
		const float Rad = MathF.PI / 180;
		public float x, y, z, w;
		internal Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		internal N.Quaternion Sys => new N.Quaternion(x, y, z, w);
		internal static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		internal Quaternion inverse => new Quaternion(N.Quaternion.Inverse(Sys));

		// Rotates about Z, then X, then Y, as Unity does.
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.Sys, b.Sys, Mathf.Clamp(t, 0, 1)));
		public static Quaternion LookRotation(Vector3 forward)
		{
			var f = N.Vector3.Normalize(forward.Sys);
			var r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
			var u = N.Vector3.Cross(f, r);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}
		public Vector3 eulerAngles => new Vector3(
			Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		static float Degrees(float radians) => (radians / Rad + 360) % 360;
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Sys * b.Sys);
		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(N.Vector3.Transform(v.Sys, q.Sys));
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float Abs(float f) => Math.Abs(f);
		/// <summary>
		/// Math.Clamp throws ArgumentException when min is greater than max, whereas Unity's
		/// Mathf.Clamp does not throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		// The host's part: the same seed gives the same run.
		public static void InitState(int seed) => random = new System.Random(seed);
		// Excludes max, as Unity's int Range does.
		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// NextSingle stays below 1, so max is never returned, whereas Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) => min + (max - min) * random.NextSingle();
	}
}
