// Stand-in for the Unity engine, not Unity's code: the value types and small helpers that the
// game's scripts use.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
	}

	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => magnitude == 0 ? this : this * (1 / magnitude);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
}

/// <summary>
/// A rotation, held here as the angles it was made from.
/// </summary>
public struct Quaternion
{
	public Vector3 eulerAngles;

	public Quaternion(Vector3 eulerAngles)
	{
		this.eulerAngles = eulerAngles;
	}
}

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
}

public struct Color
{
	public float r, g, b, a;

	public Color(float r, float g, float b, float a = 1)
	{
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color white => new Color(1, 1, 1);
	public static Color red => new Color(1, 0, 0);
	public static Color green => new Color(0, 1, 0);
	public static Color yellow => new Color(1, 1, 0);
	public static Color cyan => new Color(0, 1, 1);
	public static Color magenta => new Color(1, 0, 1);

	/// <summary>
	/// t is clamped to 0..1.
	/// </summary>
	public static Color Lerp(Color a, Color b, float t)
	{
		t = Math.Clamp(t, 0, 1);
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}

	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
}

public struct Bounds
{
	public Vector3 center, extents;

	public Bounds(Vector3 center, Vector3 extents)
	{
		this.center = center;
		this.extents = extents;
	}
}

public struct Ray
{
	public Vector3 origin, direction;

	public Ray(Vector3 origin, Vector3 direction)
	{
		this.origin = origin;
		this.direction = direction;
	}
}

public struct RaycastHit
{
	public Collider collider;
}

public struct ContactPoint
{
	public Collider otherCollider;
}

/// <summary>
/// A contact with another object, as each side's scripts receive it.
/// </summary>
public class Collision
{
	public GameObject gameObject { get; }
	public ContactPoint[] contacts { get; }

	public Collision(GameObject other)
	{
		gameObject = other;
		contacts = new[] { new ContactPoint { otherCollider = other.GetComponent<Collider>() } };
	}
}

public enum TouchPhase
{
	Began,
	Moved,
	Stationary,
	Ended,
	Canceled,
}

public struct Touch
{
	public Vector2 position { get; set; }
	public TouchPhase phase { get; set; }
}

/// <summary>
/// Keys by their character code where they have one.
/// </summary>
public enum KeyCode
{
	None = 0,
	Backspace = 8,
	Tab = 9,
	Return = 13,
	Escape = 27,
	Space = 32,
	A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
	UpArrow = 273, DownArrow, RightArrow, LeftArrow,
	RightShift = 303, LeftShift, RightControl, LeftControl,
}

public static class Mathf
{
	/// <summary>
	/// Halves round to the even number.
	/// </summary>
	public static float Round(float f) => (float)Math.Round(f);
	public static float Floor(float f) => (float)Math.Floor(f);
	public static float Sin(float f) => (float)Math.Sin(f);
	public static float Abs(float f) => Math.Abs(f);
	public static float Max(float a, float b) => Math.Max(a, b);
}

public static class Random
{
	public static float value => (float)Runtime.random.NextDouble();
}

public static class Debug
{
	public static void Log(object message)
	{
		Console.WriteLine(message);
	}
}

/// <summary>
/// The stand-in has no assets: every load gives null.
/// </summary>
public static class Resources
{
	public static Object Load(string path, Type systemTypeInstance) => null;
}

/// <summary>
/// Waits that many seconds of scaled time.
/// </summary>
public class WaitForSeconds
{
	internal readonly float seconds;

	public WaitForSeconds(float seconds)
	{
		this.seconds = seconds;
	}
}

public class Coroutine
{
}
