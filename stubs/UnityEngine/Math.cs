// Stand-in of the Unity engine (not Unity itself): the math types, Random and AnimationCurve that the
// scripts use, written from their callers.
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub, and there is no setter; Unity's
		/// indexer also sets components and throws for indices outside 0 to 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>Kept as the Euler angles it was made from.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Matrix4x4 {
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 }; } }

		public static Matrix4x4 Ortho (float left, float right, float bottom, float top, float zNear, float zFar) {
			return new Matrix4x4 {
				m00 = 2 / (right - left), m03 = -(right + left) / (right - left),
				m11 = 2 / (top - bottom), m13 = -(top + bottom) / (top - bottom),
				m22 = -2 / (zFar - zNear), m23 = -(zFar + zNear) / (zFar - zNear), m33 = 1
			};
		}

		/// <summary>Translation, then rotation about z, x and y in that order, then scale.</summary>
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			Vector3 r = q.eulerAngles * (float)(Math.PI / 180);
			float cx = (float)Math.Cos(r.x), sx = (float)Math.Sin(r.x), cy = (float)Math.Cos(r.y), sy = (float)Math.Sin(r.y);
			float cz = (float)Math.Cos(r.z), sz = (float)Math.Sin(r.z);
			return new Matrix4x4 {
				m00 = (cy * cz + sy * sx * sz) * s.x, m01 = (sy * sx * cz - cy * sz) * s.y, m02 = sy * cx * s.z, m03 = pos.x,
				m10 = cx * sz * s.x, m11 = cx * cz * s.y, m12 = -sx * s.z, m13 = pos.y,
				m20 = (cy * sx * sz - sy * cz) * s.x, m21 = (sy * sz + cy * sx * cz) * s.y, m22 = cy * cx * s.z, m23 = pos.z, m33 = 1
			};
		}

		public Vector3 MultiplyPoint3x4 (Vector3 p) {
			return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}
	}

	public static class Random {
		static System.Random source = new System.Random();

		/// <summary>Between min and max, both included.</summary>
		public static float Range (float min, float max) {
			return min + (max - min) * source.Next(1 << 24) / ((1 << 24) - 1);
		}

		/// <summary>Between min included and max excluded.</summary>
		public static int Range (int min, int max) {
			return source.Next(min, max);
		}
	}

	public struct Keyframe {
		public float time, value;

		public Keyframe (float time, float value) {
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>Linear between its keys; the end values hold outside them.</summary>
	public class AnimationCurve {
		public Keyframe[] keys;

		public AnimationCurve (params Keyframe[] keys) {
			this.keys = keys;
		}

		public float Evaluate (float time) {
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++) {
				Keyframe a = keys[i - 1], b = keys[i];
				// Keys are joined by straight lines in this stub; in Unity a Keyframe made from
				// time and value alone has flat tangents, so the curve eases between keys and the
				// midpoint of two keys is generally not their average.
				if (time < b.time) return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
			}
			return keys[keys.Length - 1].value;
		}
	}
}
