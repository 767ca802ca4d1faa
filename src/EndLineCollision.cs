using UnityEngine;

/// <summary>
/// Holds the end-line flags of the two players; restarter clears a player's flag when it puts
/// that car back at the start.
/// </summary>
public class EndLineCollision : MonoBehaviour
{
	[System.NonSerialized]
	public static bool check1;
	[System.NonSerialized]
	public static bool check2;
}
