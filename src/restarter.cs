/*
 * Respawns Player or Player2 objects that touch this object. It shows Out of Bound on that
 * player's display and waits one second. Then it restores the pose stored by that player's
 * controller and clears the player's EndLineCollision flag.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Puts a player that left the track back at its starting position.
/// </summary>
public class restarter : MonoBehaviour
{
	IEnumerator OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject.tag == "Player")
		{
			GameObject.Find("gdisplaydata").GetComponent<TextMesh>().text = "Out of Bound";
			yield return new WaitForSeconds(1);
			// The casts unbox the stored pose, so the controller's Start must already have set it.
			hit.gameObject.transform.position = (Vector3)mycontroller.mypos;
			hit.gameObject.transform.rotation = (Quaternion)mycontroller.myrot;
			EndLineCollision.check1 = false;
			GameObject.Find("gdisplaydata").GetComponent<TextMesh>().text = string.Empty;
		}
		if (hit.gameObject.tag == "Player2")
		{
			GameObject.Find("gdisplaydata2").GetComponent<TextMesh>().text = "Out of Bound";
			yield return new WaitForSeconds(1);
			hit.gameObject.transform.position = (Vector3)mycontroller_secondplayer.mypos;
			hit.gameObject.transform.rotation = (Quaternion)mycontroller_secondplayer.myrot;
			EndLineCollision.check2 = false;
			GameObject.Find("gdisplaydata2").GetComponent<TextMesh>().text = string.Empty;
		}
	}
}
