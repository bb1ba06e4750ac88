// Stand-in for Unity's value types and enums that the scripts call (UnityEngine: Vector2, Vector3,
// Rect, Mathf, Color, Ray, RaycastHit, KeyCode, ...): only the members they use.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0)
		{
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a + -b;
			return (float) System.Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>
		/// Moves current toward target by at most maxDistanceDelta, without passing it.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			return current + (target + -current) * (maxDistanceDelta / distance);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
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

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static float Min (float a, float b)
		{
			return a < b ? a : b;
		}

		public static float Max (float a, float b)
		{
			return a > b ? a : b;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color yellow { get { return new Color { r = 1f, g = 0.92f, b = 0.016f, a = 1f }; } }
	}

	/// <summary>
	/// An empty struct in this stub, unlike Unity's Ray, which carries an origin and a direction.
	/// </summary>
	public struct Ray
	{
	}

	public struct RaycastHit
	{
	}

	/// <summary>
	/// Only these four keys exist in this stub, unlike Unity's full KeyCode enum, so the host's key
	/// command rejects any other name.
	/// </summary>
	public enum KeyCode
	{
		None,
		Escape,
		RightArrow,
		LeftArrow
	}

	public enum PlayMode
	{
		StopSameLayer,
		StopAll
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	public enum ScreenOrientation
	{
		LandscapeLeft
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}
}
