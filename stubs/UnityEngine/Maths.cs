// Stand-in for the Unity engine: vectors, rotations, rectangles, colours and random numbers, with Unity's conventions.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		internal Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal N.Vector3 Numerics { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return Numerics.Length(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			return from + (to - from) * Math.Clamp(t, 0, 1);
		}

		public static Vector3 Slerp(Vector3 from, Vector3 to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float fromLength = from.magnitude, toLength = to.magnitude;
			if (fromLength == 0 || toLength == 0) return Lerp(from, to, t);
			var turn = Quaternion.Slerp(Quaternion.identity, Quaternion.FromToRotation(from, to), t);
			return turn.Apply(from * (1 / fromLength)) * (fromLength + (toLength - fromLength) * t);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 Lerp(Vector2 from, Vector2 to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
		}
	}

	public struct Quaternion
	{
		N.Quaternion value;

		Quaternion(N.Quaternion value)
		{
			this.value = value;
		}

		internal static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
		internal Vector3 Apply(Vector3 v) { return Vector3.From(N.Vector3.Transform(v.Numerics, value)); }
		internal Quaternion Times(Quaternion then) { return new Quaternion(value * then.value); }
		internal Quaternion Inverse() { return new Quaternion(N.Quaternion.Inverse(value)); }

		internal static Quaternion Euler(float x, float y, float z)
		{
			const float radians = MathF.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			var from = N.Vector3.Normalize(fromDirection.Numerics);
			var to = N.Vector3.Normalize(toDirection.Numerics);
			float cos = Math.Clamp(N.Vector3.Dot(from, to), -1, 1);
			var axis = N.Vector3.Cross(from, to);
			if (axis.Length() < 1e-6f)
			{
				if (cos > 0) return identity;
				axis = N.Vector3.Cross(N.Vector3.UnitX, from);
				if (axis.Length() < 1e-6f) axis = N.Vector3.Cross(N.Vector3.UnitY, from);
			}
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), MathF.Acos(cos)));
		}

		public static Quaternion Slerp(Quaternion from, Quaternion to, float t)
		{
			return new Quaternion(N.Quaternion.Slerp(from.value, to.value, Math.Clamp(t, 0, 1)));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			var ahead = N.Vector3.Normalize(forward.Numerics);
			var right = N.Vector3.Cross(N.Vector3.UnitY, ahead);
			if (right.Length() < 1e-6f) return FromToRotation(Vector3.forward, forward);
			right = N.Vector3.Normalize(right);
			var up = N.Vector3.Cross(ahead, right);
			var basis = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, ahead.X, ahead.Y, ahead.Z, 0, 0, 0, 0, 1);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(basis));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		/// <summary>
		/// Holds alpha only; Unity's Color also carries red, green and blue.
		/// </summary>
		public float a;
	}

	public static class Random
	{
		static System.Random draws;

		/// <summary>
		/// Reseeding with one fixed value at each engine start repeats the same draws on every run,
		/// unlike Unity, whose generator starts from a varying seed.
		/// </summary>
		internal static void Seed() { draws = new System.Random(4); }

		public static int Range(int min, int max)
		{
			return min >= max ? min : draws.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)draws.NextDouble() * (max - min);
		}
	}
}
