// Stand-in for Unity's value types and maths (UnityEngine), not Unity's code: only what the
// game scripts, the example and the tests use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public override string ToString () { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs(f); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling(f); }
	}
}
