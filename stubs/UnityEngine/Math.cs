// Stand-in for the Unity engine's value types and maths: only the members that the scripts and
// the start call.
namespace UnityEngine {

public struct Vector2 {
	public float x, y;

	public Vector2 (float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator * (float d, Vector3 a) => a * d;
	public static Vector3 operator / (Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);

	public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);

	public void Normalize () {
		float length = magnitude;
		this = length > 1e-5f ? this / length : new Vector3(0, 0, 0);
	}

	public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

	public static Vector3 Cross (Vector3 a, Vector3 b) =>
		new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public struct Quaternion {
	/// <summary>
	/// It carries no rotation here, unlike Unity's identity (0, 0, 0, 1).
	/// </summary>
	public static Quaternion identity => new Quaternion();
}

public struct Color {
	public float r, g, b, a;

	public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf {
	public const float Infinity = float.PositiveInfinity;

	public static float Sqrt (float f) => (float)System.Math.Sqrt(f);
	// Halves round to the even number, as in the engine.
	public static float Round (float f) => (float)System.Math.Round(f);
	public static int RoundToInt (float f) => (int)System.Math.Round(f);
	public static int Abs (int value) => System.Math.Abs(value);
}

public static class Random {
	static readonly System.Random random = new System.Random();

	// max is left out for whole numbers and taken in for floats.
	public static int Range (int min, int max) => random.Next(min, max);
	public static float Range (float min, float max) => min + (max - min) * random.Next(int.MaxValue) / (float)(int.MaxValue - 1);
}
}
