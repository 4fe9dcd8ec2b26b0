// Stand-in for Unity's value types and math helpers: Vector2, Vector3, Quaternion (keeps Euler
// angles), Color, Mathf, Random, Ray, RaycastHit.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Keeps the Euler angles it was made from; eulerAngles gives each in [0, 360). Composing and
	// turning vectors go through the rotation matrix.
	public struct Quaternion {
		Vector3 euler;

		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }
		public static Quaternion AngleAxis(float angle, Vector3 axis) { return Euler(axis * angle); }

		public Vector3 eulerAngles { get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); } }
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

		// b's turn in a's own axes. Two turns about z only add, so their angles stay exact.
		public static Quaternion operator *(Quaternion a, Quaternion b) {
			if (a.euler.x == 0 && a.euler.y == 0 && b.euler.x == 0 && b.euler.y == 0) return Euler(0, 0, a.euler.z + b.euler.z);
			double[] m = a.Matrix(), n = b.Matrix(), r = new double[9];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++) r[i * 3 + j] = m[i * 3] * n[j] + m[i * 3 + 1] * n[3 + j] + m[i * 3 + 2] * n[6 + j];
			// Back to angles; at a pitch of +-90 degrees the z turn is folded into y.
			double x = Math.Asin(Math.Clamp(-r[5], -1, 1)), y, z = 0;
			if (Math.Abs(r[5]) < 0.999999) {
				y = Math.Atan2(r[2], r[8]);
				z = Math.Atan2(r[3], r[4]);
			} else y = Math.Atan2(-r[6], r[0]);
			const double deg = 180 / Math.PI;
			return Euler((float)(x * deg), (float)(y * deg), (float)(z * deg));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var m = q.Matrix();
			return new Vector3((float)(m[0] * v.x + m[1] * v.y + m[2] * v.z), (float)(m[3] * v.x + m[4] * v.y + m[5] * v.z), (float)(m[6] * v.x + m[7] * v.y + m[8] * v.z));
		}

		// The rotation matrix, rows first: about z, then x, then y, as Unity applies Euler angles.
		double[] Matrix() {
			const double rad = Math.PI / 180;
			double cx = Math.Cos(euler.x * rad), sx = Math.Sin(euler.x * rad), cy = Math.Cos(euler.y * rad), sy = Math.Sin(euler.y * rad);
			double cz = Math.Cos(euler.z * rad), sz = Math.Sin(euler.z * rad);
			return new[] { cy * cz + sy * sx * sz, sy * sx * cz - cy * sz, sy * cx, cx * sz, cx * cz, -sx, cy * sx * sz - sy * cz, sy * sz + cy * sx * cz, cy * cx };
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
	}
}
