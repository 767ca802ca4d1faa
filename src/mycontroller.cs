using UnityEngine;

/// <summary>
/// Controls the first player's vehicle and holds the race state that the other scripts share:
/// coins, golden pieces, laps, the winner and the spawn pose.
/// </summary>
public class mycontroller : MonoBehaviour
{
	[System.NonSerialized]
	public static int score;
	[System.NonSerialized]
	public static object mypos;
	[System.NonSerialized]
	public static object myrot;
	[System.NonSerialized]
	public static int goldenpieces_gained;
	[System.NonSerialized]
	public static int goldenpieces = 9;
	[System.NonSerialized]
	public static int winner_player;
	[System.NonSerialized]
	public static bool ending;
	[System.NonSerialized]
	public static int numberoflap = 3;

	/// <summary>
	/// Static fields keep their values across scene loads, so the race counters are reset here
	/// every time this vehicle starts.
	/// </summary>
	void Start()
	{
		ending = false;
		goldenpieces_gained = 0;
		// The spawn pose is stored as object in statics; restarter casts it back to Vector3 and
		// Quaternion to return this vehicle to the start.
		mypos = transform.position;
		myrot = transform.rotation;
	}
}
