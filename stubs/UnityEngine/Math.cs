// Stand-in for the game engine, written for this project: vectors, rotations, numbers, input and time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion
	{
		internal const float degrees = 180f / MathF.PI;

		private System.Numerics.Quaternion q;

		private Quaternion(System.Numerics.Quaternion q) => this.q = q;

		public static Quaternion identity => new Quaternion(System.Numerics.Quaternion.Identity);

		public static Quaternion Euler(float x, float y, float z) => new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(y / degrees, x / degrees, z / degrees));

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

		public static Vector3 operator *(Quaternion a, Vector3 v)
		{
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float x = MathF.Asin(Math.Clamp(2f * (q.W * q.X - q.Y * q.Z), -1f, 1f));
				float y = MathF.Atan2(2f * (q.X * q.Z + q.W * q.Y), 1f - 2f * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2f * (q.X * q.Y + q.W * q.Z), 1f - 2f * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Wrap(x), Wrap(y), Wrap(z));
			}
		}

		private static float Wrap(float radians) => (radians * degrees % 360f + 360f) % 360f;
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>
		/// Keys and axes here come only from these collections, which the caller fills, not from
		/// any device; an unset axis reads 0.
		/// </summary>
		public static HashSet<string> held = new HashSet<string>();

		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static HashSet<string> last = new HashSet<string>();

		public static bool GetKey(string name) => held.Contains(name);

		public static bool GetKeyDown(string name) => held.Contains(name) && !last.Contains(name);

		public static bool GetKeyUp(KeyCode key)
		{
			string name = key.ToString().ToLower();
			return last.Contains(name) && !held.Contains(name);
		}

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 seconds, unlike Unity, where deltaTime is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}
}
