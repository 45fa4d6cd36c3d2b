// Stand-in for the Unity 4 engine (UnityEngine): the value types, styles and skins that the
// game's scripts use.
using System;

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		/// <summary>
		/// Unlike Unity, which labels each field and shows decimals, this prints bare rounded
		/// numbers, such as (10, 20, 100, 50).
		/// </summary>
		public override string ToString()
		{
			return string.Format("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		/// <summary>
		/// Unity gives zero for any magnitude at or below 1e-5; this stub divides whenever the
		/// magnitude is above 0.
		/// </summary>
		public Vector3 normalized
		{
			get { return magnitude > 0 ? this * (1 / magnitude) : this; }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}

		public override string ToString()
		{
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// a + (b - a) * t, with t clamped to 0..1, as the engine has it: past the end the result
		/// can differ from b by float rounding.
		/// </summary>
		public static float Lerp(float a, float b, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			return a + (b - a) * t;
		}
	}

	public enum TextAnchor
	{
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}

	/// <summary>
	/// Unity defines many more keys, with Escape at 27; here there are only these two.
	/// </summary>
	public enum KeyCode
	{
		None,
		Escape
	}

	public class RectOffset
	{
		public int top;
	}

	public class GUIStyleState
	{
		public Texture2D background;

		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;

		public int fontSize;

		public TextAnchor alignment;

		public GUIStyleState normal = new GUIStyleState();

		public RectOffset padding = new RectOffset();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			font = other.font;
			fontSize = other.fontSize;
			alignment = other.alignment;
			normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
			padding = new RectOffset { top = other.padding.top };
		}
	}

	public class GUISkin
	{
		public Font font;

		public GUIStyle button = new GUIStyle();

		public GUIStyle label = new GUIStyle();
	}
}
