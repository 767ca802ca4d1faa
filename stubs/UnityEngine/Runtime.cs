// Stand-in for the Unity engine, not Unity's code: the player loop that runs the scripts, driven
// by a host or a test in place of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Runs frames as Unity's player loop does: Start before a script's first Update, then Update,
/// coroutines, rigidbodies and the GUI pass. Collisions are raised by the host.
/// </summary>
public static class Runtime
{
	class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public int frame;
		/// <summary>
		/// Scaled time since Reset at which the routine goes on.
		/// </summary>
		public double resumeAt;
	}

	internal static readonly List<GameObject> objects = new List<GameObject>();
	static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	static readonly List<Routine> routines = new List<Routine>();
	internal static System.Random random = new System.Random(0);
	static double time;
	static int frameCount;

	/// <summary>
	/// Clears the scene, input, time, GUI and level, for the next run or test.
	/// </summary>
	public static void Reset()
	{
		objects.Clear();
		scripts.Clear();
		routines.Clear();
		random = new System.Random(0);
		time = 0;
		frameCount = 0;
		Time.deltaTime = 0;
		Time.timeScale = 1;
		Input.axes.Clear();
		Input.buttons.Clear();
		Input.keys.Clear();
		Input.touchList.Clear();
		Input.joystickNames = new string[0];
		Input.acceleration = default;
		AudioListener.pause = false;
		GUI.Reset();
		Application.Reset();
	}

	/// <summary>
	/// Runs one frame of that many seconds, scaled by Time.timeScale.
	/// </summary>
	public static void Frame(float seconds = 0.02f)
	{
		frameCount++;
		Time.deltaTime = seconds * Time.timeScale;
		time += Time.deltaTime;
		foreach (MonoBehaviour script in scripts.ToArray())
		{
			if (Alive(script) && script.enabled && !script.started)
			{
				script.started = true;
				Send(script, "Start");
			}
		}
		foreach (MonoBehaviour script in scripts.ToArray())
		{
			if (Alive(script) && script.enabled) Send(script, "Update");
		}
		foreach (Routine routine in routines.ToArray())
		{
			// The small margin lets fifty frames of 0.02 s make one second.
			if (routine.frame < frameCount && time + 1e-5 >= routine.resumeAt && routines.Contains(routine)) Step(routine);
		}
		foreach (GameObject gameObject in objects.ToArray())
		{
			foreach (Rigidbody body in gameObject.GetComponents(typeof(Rigidbody)))
			{
				gameObject.transform.position += body.velocity * Time.deltaTime;
			}
		}
		GUI.BeginPass();
		foreach (MonoBehaviour script in scripts.ToArray())
		{
			if (Alive(script) && script.enabled) Send(script, "OnGUI");
		}
		GUI.EndPass();
		Input.EndFrame();
	}

	/// <summary>
	/// Sends OnCollisionEnter, or OnCollisionExit when they part, to the scripts of both objects,
	/// each with the other as the contact. An object whose collider is off touches nothing.
	/// </summary>
	public static void Collide(GameObject a, GameObject b, bool enter = true)
	{
		if (a.destroyed || b.destroyed) return;
		if (enter && !(a.GetComponent<Collider>().enabled && b.GetComponent<Collider>().enabled)) return;
		string message = enter ? "OnCollisionEnter" : "OnCollisionExit";
		Component[] scriptsOfA = a.GetComponents(typeof(MonoBehaviour)), scriptsOfB = b.GetComponents(typeof(MonoBehaviour));
		foreach (MonoBehaviour script in scriptsOfA) Send(script, message, new Collision(b));
		foreach (MonoBehaviour script in scriptsOfB) Send(script, message, new Collision(a));
	}

	internal static void AddScript(MonoBehaviour script)
	{
		scripts.Add(script);
		Send(script, "Awake");
	}

	internal static void Destroy(GameObject gameObject)
	{
		gameObject.destroyed = true;
		objects.Remove(gameObject);
		scripts.RemoveAll(s => s.gameObject == gameObject);
		routines.RemoveAll(r => r.owner.gameObject == gameObject);
		foreach (Transform child in gameObject.transform.Children) Destroy(child.gameObject);
	}

	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
	{
		Routine routine = new Routine { owner = owner, body = body };
		routines.Add(routine);
		Step(routine);
		return new Coroutine();
	}

	/// <summary>
	/// Runs a routine to its next yield: null waits a frame, WaitForSeconds that much scaled time.
	/// </summary>
	static void Step(Routine routine)
	{
		bool running;
		try
		{
			running = routine.body.MoveNext();
		}
		catch (Exception e)
		{
			Report(e, routine.owner, "coroutine");
			running = false;
		}
		if (!running || !Alive(routine.owner))
		{
			routines.Remove(routine);
			return;
		}
		routine.frame = frameCount;
		routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
	}

	/// <summary>
	/// Calls a message by name if the script has it; one that returns IEnumerator runs as a
	/// coroutine. An exception is printed and the frame goes on, as in Unity.
	/// </summary>
	static void Send(MonoBehaviour script, string message, Collision collision = null)
	{
		MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null) return;
		try
		{
			object result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { collision });
			if (result is IEnumerator routine) StartCoroutine(script, routine);
		}
		catch (TargetInvocationException e)
		{
			Report(e.InnerException, script, message);
		}
	}

	static bool Alive(MonoBehaviour script) => !script.gameObject.destroyed;

	static void Report(Exception e, MonoBehaviour script, string where)
	{
		Debug.Log(e.GetType().Name + ": " + e.Message + " in " + script.GetType().Name + "." + where);
	}
}
