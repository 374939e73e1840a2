// Stand-in for Unity's Vector2, Vector3, Quaternion, Mathf, Random and Color.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}

		public static Vector3 one {
			get { return new Vector3 (1, 1, 1); }
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
			return new Vector3 (Mathf.SmoothDamp (current.x, target.x, ref currentVelocity.x, smoothTime),
				Mathf.SmoothDamp (current.y, target.y, ref currentVelocity.y, smoothTime),
				Mathf.SmoothDamp (current.z, target.z, ref currentVelocity.z, smoothTime));
		}
	}

	// Only the identity is used: Instantiate places copies unturned.
	public struct Quaternion {

		public static Quaternion identity {
			get { return new Quaternion (); }
		}
	}

	public static class Mathf {

		// A critically damped spring that reaches the target in about smoothTime, one frame a call.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			// Uses the exact exponential with no speed limit or overshoot check, whereas Unity's
			// Mathf.SmoothDamp uses a polynomial approximation and clamps the result so it never
			// passes the target.
			double w = 2 / smoothTime, t = Time.deltaTime, c = current - target;
			double a = currentVelocity + w * c, e = Math.Exp (-w * t);
			currentVelocity = (float)((currentVelocity - w * a * t) * e);
			return (float)(target + (c + a * t) * e);
		}

		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		// max is excluded.
		public static int Range (int min, int max) {
			return random.Next (min, max);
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

		public static Color red {
			get { return new Color (1, 0, 0, 1); }
		}

		public static Color white {
			get { return new Color (1, 1, 1, 1); }
		}
	}
}
