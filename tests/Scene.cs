using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, builds the objects its script looks up and runs frames
/// as the host does.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		Runtime.Reset();
	}

	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name) { tag = tag };
		if (parent != null) gameObject.transform.parent = parent.transform;
		return gameObject;
	}

	protected static void Frames(int count, float seconds = 0.02f)
	{
		for (int i = 0; i < count; i++) Runtime.Frame(seconds);
	}

	protected static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	/// <summary>
	/// A touch that begins on the screen button placed at (100, 600).
	/// </summary>
	protected static void TouchButton(string name)
	{
		Make(name).transform.position = new Vector3(100, 600, 5);
		Input.SetTouch(new Vector2(100, 600));
		Frames(1);
	}

	protected static bool Drawn(string item) => GUI.drawn.Contains(item);
}
