using System.Collections;
using UnityEngine;

/// <summary>
/// Colour fades for materials, run as coroutines by the caller's StartCoroutine.
/// </summary>
public class Fade
{
	/// <summary>
	/// The shared instance that scripts call.
	/// </summary>
	public static Fade use = new Fade();

	/// <summary>
	/// Sets the colour each frame from start to end over the given seconds of scaled time, shaped
	/// by the ease, and ends exactly on end.
	/// </summary>
	public IEnumerator Colors(Material material, Color start, Color end, float duration, EaseType easeType)
	{
		float elapsed = 0;
		while (elapsed < duration)
		{
			material.color = Color.Lerp(start, end, Ease(elapsed / duration, easeType));
			yield return null;
			elapsed += Time.deltaTime;
		}
		material.color = end;
	}

	/// <summary>
	/// In starts slow, Out ends slow, InOut does both; None is linear.
	/// </summary>
	static float Ease(float t, EaseType easeType)
	{
		switch (easeType)
		{
			case EaseType.In:
				return t * t;
			case EaseType.Out:
				return t * (2 - t);
			case EaseType.InOut:
				return t * t * (3 - 2 * t);
			default:
				return t;
		}
	}
}
