// Stand-in for Unity (UnityEngine): the value types the scripts use.
using System;

namespace UnityEngine
{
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

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }

		/// <summary>
		/// Any index other than 0 or 1 reads z here; Unity throws IndexOutOfRangeException for an
		/// index outside 0 to 2.
		/// </summary>
		public float this [int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		/// <summary>Approximate, as in Unity: equal when less than 1e-5 apart.</summary>
		public static bool operator == (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude < 1e-5f;
		}

		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			// Equals here uses the approximate ==, unlike Unity, where Equals compares the three
			// components exactly.
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>Kept as euler angles in this stand-in.</summary>
	public struct Quaternion
	{
		Vector3 euler;

		public static Quaternion identity { get { return new Quaternion (); } }

		public Vector3 eulerAngles { get { return euler; } }

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { euler = euler };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public static Color operator * (Color c, float f)
		{
			return new Color (c.r * f, c.g * f, c.b * f, c.a * f);
		}

		public override string ToString ()
		{
			return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}
}
