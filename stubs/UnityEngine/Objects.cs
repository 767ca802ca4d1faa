// Stand-in for the Unity engine, not Unity's code: objects, components and scripts, as far as the
// game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Base of everything the engine owns.
/// </summary>
public class Object
{
	public string name { get; set; }

	/// <summary>
	/// Destroying a GameObject takes it and its children out of the scene at once and ends their
	/// messages and coroutines.
	/// </summary>
	public static void Destroy(Object obj)
	{
		if (obj is GameObject gameObject)
		{
			Runtime.Destroy(gameObject);
		}
	}
}

/// <summary>
/// A named object in the scene that holds components; it always has a Transform.
/// </summary>
public class GameObject : Object
{
	internal readonly List<Component> components = new List<Component>();
	internal bool destroyed;

	public string tag { get; set; } = "Untagged";
	public Transform transform { get; }

	public GameObject(string name)
	{
		this.name = name;
		transform = (Transform)AddComponent(typeof(Transform));
		Runtime.objects.Add(this);
	}

	/// <summary>
	/// The first live object with that name, or null.
	/// </summary>
	public static GameObject Find(string name)
	{
		return Runtime.objects.Find(o => o.name == name);
	}

	public T GetComponent<T>() where T : Component
	{
		return (T)GetComponent(typeof(T));
	}

	/// <summary>
	/// Engine components are made on first use; a script that was never added gives null.
	/// </summary>
	public Component GetComponent(Type type)
	{
		foreach (Component component in components)
		{
			if (type.IsInstanceOfType(component)) return component;
		}
		if (type.IsAbstract || type.IsSubclassOf(typeof(MonoBehaviour)) || type.Assembly != typeof(Component).Assembly) return null;
		return AddComponent(type);
	}

	public Component GetComponent(string type)
	{
		foreach (Component component in components)
		{
			if (component.GetType().Name == type) return component;
		}
		Type engineType = typeof(Component).Assembly.GetType("UnityEngine." + type);
		return engineType != null && engineType.IsSubclassOf(typeof(Component)) ? GetComponent(engineType) : null;
	}

	public Component[] GetComponents(Type type)
	{
		return components.FindAll(type.IsInstanceOfType).ToArray();
	}

	public T AddComponent<T>() where T : Component
	{
		return (T)AddComponent(typeof(T));
	}

	/// <summary>
	/// A script's Awake runs at once; its Start waits for the next frame.
	/// </summary>
	public Component AddComponent(Type type)
	{
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		if (component is MonoBehaviour script)
		{
			Runtime.AddScript(script);
		}
		return component;
	}

	public Light light => GetComponent<Light>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
}

/// <summary>
/// A part of a GameObject, with the shortcuts to its sibling components.
/// </summary>
public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;

	public string tag
	{
		get => gameObject.tag;
		set => gameObject.tag = value;
	}

	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
	public Component GetComponent(string type) => gameObject.GetComponent(type);

	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Collider collider => GetComponent<Collider>();
	public Renderer renderer => GetComponent<Renderer>();
	public Light light => GetComponent<Light>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
}

/// <summary>
/// A component that can be switched off; a disabled script gets no Start, Update or OnGUI.
/// </summary>
public class Behaviour : Component
{
	public bool enabled { get; set; } = true;
}

/// <summary>
/// Base of the game's scripts. Their messages are found by name, private or public.
/// </summary>
public class MonoBehaviour : Behaviour
{
	internal bool started;

	/// <summary>
	/// Runs the routine at once up to its first yield; the player loop goes on with it.
	/// </summary>
	public Coroutine StartCoroutine(IEnumerator routine)
	{
		return Runtime.StartCoroutine(this, routine);
	}

	public static void print(object message)
	{
		Debug.Log(message);
	}
}

/// <summary>
/// Position and angles of an object. Position adds the parent's position; angles are kept in
/// 0..360 as Unity reports them.
/// </summary>
public class Transform : Component
{
	Transform parentTransform;
	readonly List<Transform> children = new List<Transform>();
	Vector3 angles;

	public Vector3 localPosition { get; set; }

	public Transform parent
	{
		get => parentTransform;
		set
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
	}

	public Vector3 position
	{
		get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
		set => localPosition = parentTransform == null ? value : value - parentTransform.position;
	}

	public Vector3 localEulerAngles
	{
		get => angles;
		set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
	}

	public Quaternion rotation
	{
		get => new Quaternion(angles);
		set => localEulerAngles = value.eulerAngles;
	}

	public void Rotate(float xAngle, float yAngle, float zAngle)
	{
		localEulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);
	}

	/// <summary>
	/// A direct child by name, or null.
	/// </summary>
	public Transform Find(string name)
	{
		return children.Find(c => c.gameObject.name == name && !c.gameObject.destroyed);
	}

	internal IEnumerable<Transform> Children => children.ToArray();

	static float Wrap(float angle)
	{
		angle %= 360;
		if (angle < 0) angle += 360;
		return angle >= 360 ? 0 : angle;
	}
}
