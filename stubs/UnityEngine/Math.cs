// Stand-in for the engine: its vectors, rotations, colours and math helpers.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(sqrMagnitude);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public override string ToString () => "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
	}

	/// <summary>A rotation; Euler angles turn about z, then x, then y, as the engine's do.</summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion Euler (float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			float s = (float)Math.Sin(degrees * Math.PI / 360);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(degrees * Math.PI / 360));
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(p.x, p.y, p.z);
		}

		/// <summary>The angles in degrees, each in [0, 360).</summary>
		public Vector3 eulerAngles => new Vector3(
			Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static float Degrees (double radians) {
			float d = (float)((radians * 180 / Math.PI + 360) % 360);
			return d >= 360 ? 0 : d;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1, 0, 0, 1);
	}

	public static class Mathf {
		public static float Abs (float f) => Math.Abs(f);
		public static float Clamp (float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static int CeilToInt (float f) => (int)Math.Ceiling(f);

		/// <summary>Lerp that goes the short way round the circle.</summary>
		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			return a + (delta > 180 ? delta - 360 : delta) * Math.Clamp(t, 0, 1);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range (int min, int max) => random.Next(min, max);
	}
}
