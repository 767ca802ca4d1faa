/*
 * Draws a menu of seven buttons, each loading a named scene, and lets a joystick move a fractional
 * cursor across them. The vertical axis nudges selector on each OnGUI call. Its rounded value
 * names the control to focus, and Fire1 acts as a press of the matching button. Once a load
 * starts, loading hides the buttons and shows a Loading label instead.
 */
using UnityEngine;

[System.Serializable]
public class StageSelectMenu : MonoBehaviour {
	 
	/// <summary>
	/// Set true just before every LoadLevel call. After that, OnGUI on this instance only draws the
	/// label.
	/// </summary>
	public bool loading;
	
	public object mylabel;
	
	/// <summary>
	/// Moves by sincrement on every OnGUI call while the stick is held, so one button step takes
	/// about 1 / 0.07 ≈ 15 calls.
	/// </summary>
	public float selector = 0.0f;
	public float sincrement = 0.07f;
	/// <summary>
	/// Matches the seven control names "1" to "7" set below.
	/// </summary>
	public int selectortotal = 7;
	
	
	void Start () {
	   
	}
	
	void Update () {
		
	}
	
	void OnLevelWasLoaded () {
	}
	
	void OnGUI () {
			
			// The style is rebuilt on each call, so the loading branch's size and colour changes
			// never carry over to the buttons.
			GUIStyle buttonstyle = new GUIStyle(GUI.skin.button);
		   	buttonstyle.fontSize = 40;
			Font f = (Font)Resources.Load("Technonomicon", typeof(Font));
		   	buttonstyle.font = f;
		   	buttonstyle.normal.textColor = Color.cyan;
			
			if (!loading) {
				GUI.SetNextControlName ("1");
				bool stage1 = GUI.Button(new Rect(Screen.width/2, 5, 300, 100), "Stage 1", buttonstyle);
				
				GUI.SetNextControlName ("2");
				bool stage2 = GUI.Button(new Rect(Screen.width/2, 110, 300, 100), "Stage 2", buttonstyle);
				
				GUI.SetNextControlName ("3");
				bool zone1 = GUI.Button(new Rect(Screen.width/2, 220, 300, 100), "Zone 1", buttonstyle);

				GUI.SetNextControlName ("4");
				bool stage3 = GUI.Button(new Rect(Screen.width/2, 330, 300, 100), "Stage 3", buttonstyle);

				GUI.SetNextControlName ("5");
				bool stage4 = GUI.Button(new Rect(Screen.width/2, 440, 300, 100), "Stage 4", buttonstyle);

				GUI.SetNextControlName ("6");
				bool split1 = GUI.Button(new Rect(Screen.width - 300, 5, 300, 100), "2P/Stage3", buttonstyle);

				GUI.SetNextControlName ("7");
				bool back1 = GUI.Button(new Rect(Screen.width/2, 550, 300, 100), "Back", buttonstyle);
				
				if (Input.GetJoystickNames().Length > 0) {
					
					float stick = Input.GetAxis("ButtonVaxis");
					
					
					if (stick > 0) {
						
						selector = selector + sincrement;
						// Wraps around: 6.98 + 0.07 = 7.05 exceeds 7 and jumps to 1. Going down
						// below 0 jumps to 7.
						if (selector > selectortotal)
							selector = 1;
					}
					if (stick < 0) {
						selector = selector - sincrement;
						if (selector < 0)
							selector = selectortotal;
					}
					
					// Rounding turns 2.45 into "2". Values under 0.5 round to "0", which names no
					// control, so nothing gets focus.
					string stringified = Mathf.Round(selector).ToString();
					if (stringified != "0")
						GUI.FocusControl (stringified);
					
					if(Input.GetButton("Fire1")) {
					
						if (Mathf.Round(selector) == 1)
							stage1 = true;
					
						if (Mathf.Round(selector) == 2)
							stage2 = true;
					
						if (Mathf.Round(selector) == 3)
							zone1 = true;
					
						if (Mathf.Round(selector) == 4)
							stage3 = true;
					
						if (Mathf.Round(selector) == 5)
							stage4 = true;
					
						if (Mathf.Round(selector) == 6)
							split1 = true;
					
						if (Mathf.Round(selector) == 7)
							back1 = true;
				
					}
				} 
				
				if (stage1) {
					loading = true;
					Application.LoadLevel("nano13");
				}
				
				if (stage2) {
					loading = true;
					Application.LoadLevel("nano14");
				}
				
				if (zone1) {
					loading = true;
					Application.LoadLevel("nanozone1");
				}
				
				if (stage3) {
					loading = true;
					Application.LoadLevel("nano15");
				}
				
				if (stage4) {
					loading = true;
					Application.LoadLevel("nano16");
				}
				
				if (split1) {
					loading = true;
					Application.LoadLevel("nano15_split");
				}
				
				if (back1) {
					loading = true;
					Application.LoadLevel("intro2");
				}
			}
			else {
				buttonstyle.fontSize = 60;
				buttonstyle.normal.textColor = Color.magenta;
				GUI.Label(new Rect((Screen.width/2), 220, 600, 100), "Loading", buttonstyle);
			}
		
	}
}
