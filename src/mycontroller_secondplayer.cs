/*
 * Keeps the second player's race state and reacts to collisions by the other object's tag. Start
 * resets the static lap and golden piece counters and copies the lap target from mycontroller. It
 * also stores the spawn pose that restarter reads back. Green and red balls change EnergyLevel and
 * gdatav2 and are destroyed. Golden pieces, the ending line and a black enemy can end the race
 * with player 2 as winner. Terrain contact sets or clears involo.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Controls the second player's vehicle: pickups, ending conditions and ground contact.
/// </summary>
public class mycontroller_secondplayer : MonoBehaviour
{
	public KeyCode Player2Back;
	public KeyCode Player2Jump;
	public KeyCode Player2Fire;
	public float ThrustPower = 7;
	public float EnergyLevel = 50;
	public float MaxEnergy = 100;
	public int gdatav2 = 110;
	public bool involo;
	public bool explode;
	public int RetryCount = 1;
	public float RetryDelay = 0.5f;
	public bool trail = true;
	public bool trail_remover = true;
	public float turnAmountp2;
	public object joypadGo2p;
	public object joypadEx;
	public object joypadNo2;

	/// <summary>
	/// Boxed spawn position from Start. restarter casts it back to Vector3 to respawn this player.
	/// </summary>
	[System.NonSerialized]
	public static object mypos;
	[System.NonSerialized]
	public static object myrot;
	[System.NonSerialized]
	public static bool ending;
	[System.NonSerialized]
	public static int numberoflap_done;
	[System.NonSerialized]
	public static int goldenpieces_gained;
	[System.NonSerialized]
	public static int numberoflap = 3;
	[System.NonSerialized]
	public static bool jumpers = true;
	[System.NonSerialized]
	public static int goldenpieces = 9;

	void Start()
	{
		ending = false;
		// The lap target comes from the first player's controller, so both players use the same
		// value.
		numberoflap = mycontroller.numberoflap;
		numberoflap_done = 0;
		goldenpieces_gained = 0;
		mypos = transform.position;
		myrot = transform.rotation;
		joypadGo2p = Input.GetKey(Player2Fire);
		joypadNo2 = Input.GetKey(Player2Back);
		joypadEx = Input.GetKey(Player2Jump);
	}

	/// <summary>
	/// This runs as a coroutine so the blackenemy branch can pause. Each tag test is separate, so
	/// every collision checks all of them.
	/// </summary>
	IEnumerator OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject.tag == "greenball")
		{
			EnergyLevel += 50;
			gdatav2 += 15;
			Destroy(hit.gameObject);
		}
		if (hit.gameObject.tag == "redball")
		{
			gdatav2 -= 10;
			Destroy(hit.gameObject);
		}
		// This needs goldenpieces_gained to reach goldenpieces (9 by default). It sets this
		// class's own ending flag, not mycontroller.ending.
		if (hit.gameObject.tag == "goldenpieces" && goldenpieces_gained >= goldenpieces)
		{
			mycontroller.winner_player = 2;
			ending = true;
		}
		if (hit.gameObject.tag == "endingline")
		{
			mycontroller.winner_player = 2;
			mycontroller.ending = true;
		}
		if (hit.gameObject.tag == "Terrain")
		{
			// OnCollisionExit sets involo again when terrain contact ends.
			involo = false;
			if (jumpers)
			{
				GameObject.Find("jumper02").particleSystem.enableEmission = false;
				GameObject.Find("jumper12").particleSystem.enableEmission = false;
			}
		}
		if (hit.gameObject.tag == "blackenemy")
		{
			GameObject.Find("gdisplaydata2").GetComponent<TextMesh>().text = "Hit!";
			GameObject.Find("veicle2").GetComponent<SeekSteer>().enabled = false;
			SeekSteer.speed = 0;
			// The Hit! message stays for four seconds before it is cleared and the race ends.
			yield return new WaitForSeconds(4);
			GameObject.Find("gdisplaydata2").GetComponent<TextMesh>().text = string.Empty;
			mycontroller.winner_player = 2;
			mycontroller.ending = true;
		}
	}

	void OnCollisionExit(Collision hit)
	{
		if (hit.gameObject.tag == "Terrain") involo = true;
	}
}
