// Stand-in for the Unity engine (UnityEngine), not Unity itself: the value types the scripts use.
using System;

namespace UnityEngine
{
	public record struct Vector2 (float x, float y)
	{
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
	}

	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 ();

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
	}

	/// <summary>
	/// Holds its Euler angles, each kept within 0 to 360 degrees.
	/// </summary>
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion identity => new Quaternion ();

		public Vector3 eulerAngles {
			// This getter returns the set angles only wrapped into 0 to 360. Unity rebuilds them
			// from the rotation, which can give a different equivalent triple.
			get => angles;
			set => angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z));
		}

		static float Wrap (float angle) => (angle % 360 + 360) % 360;
	}

	public record struct Rect (float x, float y, float width, float height);

	public record struct Color (float r, float g, float b, float a);

	public record struct Color32 (byte r, byte g, byte b, byte a)
	{
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}
}
