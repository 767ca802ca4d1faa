// Stand-in for the Unity engine, not Unity's code: time, screen, input, the immediate-mode GUI,
// levels, audio and raycasts, as far as the game's scripts use them. Input and clicks are state
// that a host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Time
{
	/// <summary>
	/// The frame's length times timeScale.
	/// </summary>
	public static float deltaTime { get; internal set; }
	public static float timeScale { get; set; } = 1;
}

public static class Screen
{
	public static int width => 1280;
	public static int height => 720;
}

/// <summary>
/// Axes, buttons, keys, touches, tilt and joysticks as the host last set them.
/// </summary>
public static class Input
{
	internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	internal static readonly HashSet<string> buttons = new HashSet<string>();
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
	internal static readonly List<Touch> touchList = new List<Touch>();
	internal static string[] joystickNames = new string[0];

	public static Vector3 acceleration { get; set; }
	public static int touchCount => touchList.Count;
	public static Touch[] touches => touchList.ToArray();

	public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
	public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
	public static bool GetKey(KeyCode key) => keys.Contains(key);
	public static Touch GetTouch(int index) => touchList[index];
	public static string[] GetJoystickNames() => joystickNames;

	public static void SetAxis(string axisName, float value) => axes[axisName] = value;

	public static void SetButton(string buttonName, bool down)
	{
		if (down) buttons.Add(buttonName);
		else buttons.Remove(buttonName);
	}

	public static void SetKey(KeyCode key, bool down)
	{
		if (down) keys.Add(key);
		else keys.Remove(key);
	}

	public static void SetJoysticks(int count)
	{
		joystickNames = new string[count];
		for (int i = 0; i < count; i++) joystickNames[i] = "Joystick " + (i + 1);
	}

	/// <summary>
	/// One finger at a screen point; null lifts every finger.
	/// </summary>
	public static void SetTouch(Vector2? position, TouchPhase phase = TouchPhase.Began)
	{
		touchList.Clear();
		if (position.HasValue) touchList.Add(new Touch { position = position.Value, phase = phase });
	}

	/// <summary>
	/// After a frame a touch that began is held still, and one that ended is gone.
	/// </summary>
	internal static void EndFrame()
	{
		touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
		for (int i = 0; i < touchList.Count; i++)
		{
			if (touchList[i].phase == TouchPhase.Began) touchList[i] = new Touch { position = touchList[i].position, phase = TouchPhase.Stationary };
		}
	}
}

public class GUIStyleState
{
	public Color textColor;
}

public class GUIStyle
{
	public int fontSize;
	public Font font;
	public GUIStyleState normal = new GUIStyleState();
	public GUIStyleState hover = new GUIStyleState();

	public GUIStyle()
	{
	}

	public GUIStyle(GUIStyle other)
	{
		fontSize = other.fontSize;
		font = other.font;
		normal.textColor = other.normal.textColor;
		hover.textColor = other.hover.textColor;
	}
}

public class GUISkin
{
	public GUIStyle button { get; } = new GUIStyle();
}

/// <summary>
/// One GUI pass a frame. A button is true when the host clicked its label for this pass; each
/// pass records what it drew, and focus stays until it is moved.
/// </summary>
public static class GUI
{
	public delegate void WindowFunction(int id);

	static readonly List<string> drawnThisPass = new List<string>();
	static string nextControlName, clickPending, clicked;
	static bool inPass;

	public static GUISkin skin { get; } = new GUISkin();
	public static string[] drawn { get; private set; } = new string[0];
	public static string focusedControl { get; private set; }

	public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
	{
		drawnThisPass.Add("window \"" + text + "\"");
		func(id);
		return clientRect;
	}

	public static bool Button(Rect position, string text, GUIStyle style) => Press(text);

	public static void Label(Rect position, string text, GUIStyle style)
	{
		drawnThisPass.Add("label \"" + text + "\"");
	}

	public static void SetNextControlName(string name) => nextControlName = name;
	public static void FocusControl(string name) => focusedControl = name;

	/// <summary>
	/// Clicks the button with that label in the next GUI pass.
	/// </summary>
	public static void Click(string text) => clickPending = text;

	internal static bool Press(string text)
	{
		if (inPass) drawnThisPass.Add("button \"" + text + "\"" + (nextControlName == null ? "" : " [" + nextControlName + "]"));
		nextControlName = null;
		return inPass && text == clicked;
	}

	internal static void BeginPass()
	{
		drawnThisPass.Clear();
		clicked = clickPending;
		clickPending = null;
		inPass = true;
	}

	internal static void EndPass()
	{
		inPass = false;
		clicked = null;
		drawn = drawnThisPass.ToArray();
	}

	internal static void Reset()
	{
		inPass = false;
		drawn = new string[0];
		nextControlName = clickPending = clicked = focusedControl = null;
	}
}

public static class GUILayout
{
	public static bool Button(string text, GUIStyle style) => GUI.Press(text);
}

/// <summary>
/// There are no scenes: a level asked for is recorded and printed.
/// </summary>
public static class Application
{
	public static int loadedLevel { get; set; }
	public static string loadedLevelName { get; set; } = "";
	public static int targetFrameRate { get; set; } = -1;
	public static string levelAsked { get; private set; }

	public static void LoadLevel(string name)
	{
		levelAsked = name;
		Debug.Log("LoadLevel " + name);
	}

	public static void LoadLevel(int index) => LoadLevel(index.ToString());

	internal static void Reset()
	{
		loadedLevel = 0;
		loadedLevelName = "";
		targetFrameRate = -1;
		levelAsked = null;
	}
}

public static class AudioListener
{
	public static bool pause { get; set; }
}

public static class Physics
{
	/// <summary>
	/// The nearest live object with an enabled collider whose box the ray meets within the distance.
	/// </summary>
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
	{
		hitInfo = default;
		float nearest = maxDistance;
		foreach (GameObject gameObject in Runtime.objects)
		{
			Collider collider = gameObject.GetComponent<Collider>();
			if (collider.enabled && Meets(ray, collider.bounds, out float distance) && distance <= nearest)
			{
				nearest = distance;
				hitInfo.collider = collider;
			}
		}
		return hitInfo.collider != null;
	}

	static bool Meets(Ray ray, Bounds box, out float distance)
	{
		distance = 0;
		float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
		float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
		float[] center = { box.center.x, box.center.y, box.center.z };
		float[] extents = { box.extents.x, box.extents.y, box.extents.z };
		float near = 0, far = float.MaxValue;
		for (int i = 0; i < 3; i++)
		{
			float low = center[i] - extents[i], high = center[i] + extents[i];
			if (direction[i] == 0)
			{
				if (origin[i] < low || origin[i] > high) return false;
				continue;
			}
			float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
		}
		distance = near;
		return near <= far;
	}
}
