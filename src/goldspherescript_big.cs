/*
 * Makes a one-time golden piece that counts each player's progress toward a target and can end the
 * match. A hit from either tagged player hides it, plays particles and adds to that player's
 * count. It then shows "gained/total" for one second, checks the win conditions and destroys the
 * object. Update refreshes the "point:" labels every frame, and shows a second label only in split
 * levels.
 */
using UnityEngine;
using System.Collections;

public class goldspherescript_big : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	}

	/// <summary>
	/// Runs as a coroutine, so the win checks happen only after the one-second display; the
	/// collider is already off by then, so the piece cannot be counted twice.
	/// </summary>
	public IEnumerator OnCollisionEnter (Collision hit) {
		if (hit.gameObject.tag == "Player") 
		{
			renderer.enabled = false;
			collider.enabled = false;
			particleSystem.enableEmission = true;
			mycontroller.goldenpieces_gained=mycontroller.goldenpieces_gained+1;
			((TextMesh)GameObject.Find ("gdisplaydata").GetComponent(typeof(TextMesh))).text=mycontroller.goldenpieces_gained.ToString()+"/"+mycontroller.goldenpieces;
			yield return new WaitForSeconds (1);
			particleSystem.enableEmission = false;
			((TextMesh)GameObject.Find ("gdisplaydata").GetComponent(typeof(TextMesh))).text=string.Empty;
			// Solo win: this player alone has reached the target, for example 5 of 5 makes player
			// 1 the winner.
			if (mycontroller.goldenpieces_gained>=mycontroller.goldenpieces)
				{mycontroller.winner_player=1;mycontroller.ending=true;}
			// In split levels the match also ends once both players together reach the target. The
			// else belongs to the inner if, so a tie such as 3 and 3 of 6 makes player 2 the
			// winner.
			if (Application.loadedLevelName.Contains("_split") && (mycontroller.goldenpieces_gained+mycontroller_secondplayer.goldenpieces_gained)>=mycontroller.goldenpieces)
			if (mycontroller.goldenpieces_gained>mycontroller_secondplayer.goldenpieces_gained){mycontroller.winner_player=1;mycontroller.ending=true;}
			else {mycontroller.winner_player=2;mycontroller.ending=true;}
			Destroy (gameObject);
		}
		if (hit.gameObject.tag == "Player2") 
		{
			renderer.enabled = false;
			collider.enabled = false;
			particleSystem.enableEmission = true;
			mycontroller_secondplayer.goldenpieces_gained=mycontroller_secondplayer.goldenpieces_gained+1;
			((TextMesh)GameObject.Find ("gdisplaydata2").GetComponent(typeof(TextMesh))).text=mycontroller_secondplayer.goldenpieces_gained.ToString()+"/"+mycontroller_secondplayer.goldenpieces;
			yield return new WaitForSeconds (1);
			particleSystem.enableEmission = false;
			((TextMesh)GameObject.Find ("gdisplaydata2").GetComponent(typeof(TextMesh))).text=string.Empty;
			// Player 2's own target is read from the second controller, but the combined check
			// below compares against the first controller's target.
			if (mycontroller_secondplayer.goldenpieces_gained>=mycontroller_secondplayer.goldenpieces)
				{mycontroller.winner_player=2;mycontroller.ending=true;}
			if (Application.loadedLevelName.Contains("_split") && (mycontroller.goldenpieces_gained+mycontroller_secondplayer.goldenpieces_gained)>=mycontroller.goldenpieces)
			if (mycontroller.goldenpieces_gained>mycontroller_secondplayer.goldenpieces_gained){mycontroller.winner_player=1;mycontroller.ending=true;}
			else {mycontroller.winner_player=2;mycontroller.ending=true;}
			Destroy (gameObject);
		}
	}
	
	public void activate () {
		collider.enabled = true;
		renderer.enabled = true;
	}
	/// <summary>
	/// Rewritten every frame; the second player's label reuses the first controller's target as its
	/// denominator.
	/// </summary>
	public void Update () {
		((TextMesh)GameObject.Find ("gpoint").GetComponent(typeof(TextMesh))).text="point:"+mycontroller.goldenpieces_gained+"/"+mycontroller.goldenpieces.ToString ();
		if (Application.loadedLevelName.Contains("_split"))
		((TextMesh)GameObject.Find ("gpoint2").GetComponent(typeof(TextMesh))).text="point:"+mycontroller_secondplayer.goldenpieces_gained+"/"+mycontroller.goldenpieces.ToString ();
	}
}
