// Stand-in for the Unity engine (UnityEngine), not Unity itself: the values that the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0) { }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }

		public static Vector3 MoveTowards(Vector3 courant, Vector3 cible, float pas)
		{
			Vector3 d = cible - courant;
			float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return distance <= pas ? cible : courant + d * (pas / distance);
		}

		public override string ToString() { return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})"); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Euler keeps the angles exactly as given in this stub, unlike Unity, which reads
		/// eulerAngles back normalized to 0 to 360, so Euler(0, 0, -10) gives z = -10 here but 350
		/// in Unity.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Bounds
	{
		public Vector3 extents;
	}

	public enum KeyCode { Space = 32 }

	public class HideInInspector : Attribute { }

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }

		public static float Min(float a, float b) { return Math.Min(a, b); }

		public static float MoveTowards(float courant, float cible, float pas)
		{
			return Math.Abs(cible - courant) <= pas ? cible : courant + Math.Sign(cible - courant) * pas;
		}
	}
}
