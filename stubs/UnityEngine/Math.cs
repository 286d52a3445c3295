// Stand-in for Unity (UnityEngine), which can't run here: its vector and rotation math, handed to
// System.Numerics, in Unity's conventions (left-handed, +z forward, +y up, Euler angles in
// degrees applied z, then x, then y).
using System;
using Num = System.Numerics;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) {}
	internal Num.Vector3 V { get { return new Num.Vector3(x, y, z); } }

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public float magnitude { get { return V.Length(); } }
	public Vector3 normalized { get { return magnitude < 1e-5f ? zero : this / magnitude; } }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.V + b.V); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.V - b.V); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.V); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.V * d); }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.V / d); }

	public static float Dot(Vector3 a, Vector3 b) { return Num.Vector3.Dot(a.V, b.V); }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(Num.Vector3.Cross(a.V, b.V)); }
	public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(Num.Vector3.Lerp(a.V, b.V, Math.Clamp(t, 0f, 1f))); }

	// Turns current toward target by at most maxRadiansDelta, and its length by at most
	// maxMagnitudeDelta.
	public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta) {
		float from = current.magnitude;
		float length = from + Math.Clamp(target.magnitude - from, -maxMagnitudeDelta, maxMagnitudeDelta);
		Vector3 a = current.normalized, b = target.normalized;
		float angle = MathF.Acos(Math.Clamp(Dot(a, b), -1f, 1f));
		if(angle <= maxRadiansDelta || angle < 1e-5f)
			return b * length;
		float t = maxRadiansDelta / angle;
		return (a * MathF.Sin((1 - t) * angle) + b * MathF.Sin(t * angle)) * (length / MathF.Sin(angle));
	}
}

/// <summary>
/// This stub defines no == for Quaternion; Unity's == treats two rotations as equal when their dot
/// product is within a small epsilon of 1.
/// </summary>
public struct Quaternion {
	internal Num.Quaternion q;

	Quaternion(Num.Quaternion q) { this.q = q; }

	public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }

	public static Quaternion Euler(float x, float y, float z) {
		const float rad = MathF.PI / 180f;
		return new Quaternion(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.UnitY, y * rad)
			* Num.Quaternion.CreateFromAxisAngle(Num.Vector3.UnitX, x * rad)
			* Num.Quaternion.CreateFromAxisAngle(Num.Vector3.UnitZ, z * rad));
	}
	public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

	// Read back in [0, 360).
	public Vector3 eulerAngles {
		get {
			float sx = Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1f, 1f);
			if(MathF.Abs(sx) > 0.99999f)	// pitch of +-90: the roll is folded into the yaw
				return new Vector3(sx > 0 ? 90 : 270, Degrees(MathF.Atan2(2 * (q.W * q.Y - q.X * q.Z), 1 - 2 * (q.Y * q.Y + q.Z * q.Z))), 0);
			return new Vector3(Degrees(MathF.Asin(sx)),
				Degrees(MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
				Degrees(MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))));
		}
	}
	static float Degrees(float radians) {
		float d = radians * 180f / MathF.PI % 360f;
		d = d < 0 ? d + 360f : d;
		return d >= 360f ? 0f : d;
	}

	public static Quaternion LookRotation(Vector3 forward) {
		Vector3 f = forward.normalized;
		Vector3 right = Vector3.Cross(Vector3.up, f).normalized;
		if(right.magnitude < 0.5f)
			right = new Vector3(1, 0, 0);
		Vector3 up = Vector3.Cross(f, right);
		return new Quaternion(Num.Quaternion.Normalize(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(
			right.x, right.y, right.z, 0, up.x, up.y, up.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1))));
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(Num.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f))); }
	public static Quaternion Inverse(Quaternion rotation) { return new Quaternion(Num.Quaternion.Inverse(rotation.q)); }
	public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
	public static Vector3 operator *(Quaternion r, Vector3 v) {
		Num.Vector3 t = Num.Vector3.Transform(v.V, r.q);
		return new Vector3(t.X, t.Y, t.Z);
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red { get { return new Color(1, 0, 0, 1); } }
	public static Color blue { get { return new Color(0, 0, 1, 1); } }
}
}
