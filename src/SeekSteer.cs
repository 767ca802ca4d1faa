using UnityEngine;

/// <summary>
/// Steers the opponent straight towards its target while enabled.
/// </summary>
public class SeekSteer : MonoBehaviour
{
	public Transform target;

	/// <summary>
	/// Units per second, shared by every opponent; 0 stops them.
	/// </summary>
	[System.NonSerialized]
	public static float speed = 10;

	void Update()
	{
		if (target == null) return;
		Vector3 toTarget = target.position - transform.position;
		float step = speed * Time.deltaTime;
		// The last step lands on the target instead of passing it.
		if (toTarget.magnitude <= step)
		{
			transform.position = target.position;
		}
		else
		{
			transform.position = transform.position + toTarget.normalized * step;
		}
	}
}
