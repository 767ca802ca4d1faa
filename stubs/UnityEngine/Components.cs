// Stand-in for the Unity engine, not Unity's code: the engine components that the game's scripts
// use. No rendering and no real physics.
using System;

namespace UnityEngine;

/// <summary>
/// 3D text; only its text and colour are kept.
/// </summary>
public class TextMesh : Component
{
	public string text { get; set; } = "";
	public Color color { get; set; } = Color.white;
}

public class Light : Behaviour
{
	public float range { get; set; } = 10;
}

public class ParticleSystem : Component
{
	public bool enableEmission { get; set; } = true;
}

public class Material : Object
{
	public Color color { get; set; } = Color.white;
}

/// <summary>
/// Holds three white materials, one set for the life of the renderer.
/// </summary>
public class Renderer : Component
{
	public bool enabled { get; set; } = true;
	public Material[] materials { get; } = { new Material(), new Material(), new Material() };
}

/// <summary>
/// A box of half size 0.5 each way around the object's position.
/// </summary>
public class Collider : Component
{
	public bool enabled { get; set; } = true;
	public Bounds bounds => new Bounds(transform.position, new Vector3(0.5f, 0.5f, 0.5f));
}

/// <summary>
/// A body of mass 1 with no gravity, drag or collision detection: forces change its velocity,
/// and each frame moves it by that velocity.
/// </summary>
public class Rigidbody : Component
{
	public Vector3 velocity { get; set; }

	/// <summary>
	/// The force is turned by the body's yaw.
	/// </summary>
	public void AddRelativeForce(float x, float y, float z)
	{
		double yaw = transform.localEulerAngles.y * Math.PI / 180;
		float sin = (float)Math.Sin(yaw), cos = (float)Math.Cos(yaw);
		velocity += new Vector3(x * cos + z * sin, y, z * cos - x * sin) * Time.deltaTime;
	}

	/// <summary>
	/// Lifts the body by the force when it lies within the radius of the position.
	/// </summary>
	public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
	{
		if ((transform.position - explosionPosition).magnitude <= explosionRadius)
		{
			velocity += new Vector3(0, explosionForce * Time.deltaTime, 0);
		}
	}
}

/// <summary>
/// The main camera looks along +z from the screen plane, so a screen point is a ray from
/// (x, y, 0).
/// </summary>
public class Camera
{
	public static Camera main { get; } = new Camera();

	public Ray ScreenPointToRay(Vector3 position)
	{
		return new Ray(new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
	}
}

public class Font : Object
{
}
