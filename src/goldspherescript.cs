/*
 * Turns a sphere into a respawning coin pickup. When a player body hits it, it hides itself,
 * bursts particles, adds one to the shared score and shows that score. After one second it clears
 * the popup, and twenty seconds later activate makes it appear again.
 */
using UnityEngine;
using System.Collections;

public class goldspherescript : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}

	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, so the waits below pause only
	/// this pickup while the game keeps running.
	/// </summary>
	public IEnumerator OnCollisionEnter (Collision hit) {
		if (hit.gameObject.tag == "Player") 
		{
				// Turning off the collider stops further contacts from scoring again during the 21
				// seconds before the pickup reappears.
				renderer.enabled = false;
				collider.enabled = false;
				particleSystem.enableEmission = true;
				mycontroller.score=mycontroller.score+1;
				((TextMesh)GameObject.Find ("gdisplaydata").GetComponent(typeof(TextMesh))).text=mycontroller.score.ToString();
				((TextMesh)GameObject.Find ("gcoin").GetComponent(typeof(TextMesh))).text="Coin:"+mycontroller.score.ToString();
				yield return new WaitForSeconds (1);
				particleSystem.enableEmission = false;
				((TextMesh)GameObject.Find ("gdisplaydata").GetComponent(typeof(TextMesh))).text=string.Empty;
				yield return new WaitForSeconds (20);
				activate ();
		}
		if (hit.gameObject.tag == "Player2") 
		{
			renderer.enabled = false;
			collider.enabled = false;
			particleSystem.enableEmission = true;
			// Both players add to the same counter, so the "Coin:" label shows their combined
			// total; only the popup label differs per player.
			mycontroller.score=mycontroller.score+1;
			((TextMesh)GameObject.Find ("gdisplaydata2").GetComponent(typeof(TextMesh))).text=mycontroller.score.ToString();
			((TextMesh)GameObject.Find ("gcoin").GetComponent(typeof(TextMesh))).text="Coin:"+mycontroller.score.ToString();
			yield return new WaitForSeconds (1);
			particleSystem.enableEmission = false;
			((TextMesh)GameObject.Find ("gdisplaydata2").GetComponent(typeof(TextMesh))).text=string.Empty;
			yield return new WaitForSeconds (20);
			activate ();
		}
	}
	
	// Update is called once per frame
	public void Update () {
	  
	}
	/// <summary>
	/// Reverses the hiding done on collision; particle emission stays off.
	/// </summary>
	public void activate () {
	                 collider.enabled = true;
	                 renderer.enabled = true;
	}
}
