// Stand-in for the Unity engine, not the engine itself: Vector3, Color, Mathf, Random and Time.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	/// <summary>Holds the values it is given, unclamped.</summary>
	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	/// <summary>Seeded with a fixed number, so that a run repeats.</summary>
	public static class Random {
		const int seed = 1;
		static System.Random generator = new System.Random(seed);

		internal static void Seed() {
			generator = new System.Random(seed);
		}

		public static float value { get { return (float)generator.NextDouble(); } }
	}

	/// <summary>Every frame is one fixed step of 1/64 second, a step that floats add up exactly.</summary>
	public static class Time {
		public static float deltaTime { get { return 1f / 64; } }
	}
}
