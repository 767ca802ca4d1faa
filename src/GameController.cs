/*
 * Handles the player object's collisions, a pause menu and on-screen touch buttons. Update polls
 * touches every frame, and a touch that hits the object named "gpause" sets isPause. OnGUI reads
 * isPause to draw the pause window and freeze or restore the time scale. Green balls add energy
 * and are destroyed, and red balls are destroyed. Terrain contact clears involo on enter and sets
 * it on exit. Hitting a "blackenemy" shows "You Won" for four seconds and disables the SeekSteer
 * component on "veicle2".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameController : MonoBehaviour {
	public float distToGround;
	public float Energy;
	public float MaxEnergy;
	public float StartEnergy;
	public float Countdown;
	public float mysec;
	public float mysec2;
	public int mymin;
	public bool joypad;
	public float[] axisInput;
	public int start;
	public int RetryCount;
	public float RetryInterval;
	public int gdatav;
	public bool involo;
	public bool involo2;
	public Rect MainMenu;
	public bool isPause;
	public bool explode;
	public System.Object joypadGo;
	public System.Object joypadGo2;
	public System.Object joypadEx;
	public System.Object joypadEsc;
	public System.Object joypadNo;
	public System.Object joypadStart;
	public bool player2;
	public bool trail;
	public bool trail_remover;
	[System.NonSerialized]
	public static int score;
	RaycastHit hit;
	Ray ray;
	GameObject HitGameObject;
	[System.NonSerialized]
	public static GameObject PlayerCamera;
	public float rayDistance;
	public float selector;
	public float sincrement;
	public int selectortotal;
	public bool mute;
	public bool stopbutton;
	public float mysecb;
	public GameController() {
		this.Energy = 251;
		this.MaxEnergy = 251;
		// StartEnergy copies the 251 just assigned, so it begins equal to Energy and MaxEnergy.
		this.StartEnergy = this.Energy;
		this.Countdown = 7;
		this.mysec2 = 15;
		this.axisInput = new float[4];
		this.RetryCount = 1;
		this.RetryInterval = 0.5f;
		this.gdatav = 110;
		this.trail = true;
		this.trail_remover = true;
		this.rayDistance = 1000;
		this.sincrement = 0.07f;
		this.selectortotal = 5;
	}
	public virtual void  Start () {
		// Insets the pause window by 10 pixels on each side; an 800x600 screen gives a 780x580
		// window at (10,10).
		MainMenu = new Rect ( 10, 10, Screen.width - 20, Screen.height - 20 );
	}
	
	public virtual void  Update () {
		CheckTouchButtons ();
	}
	
	/// <summary>
	/// Returning IEnumerator lets Unity run this collision message as a coroutine, which is what
	/// allows the four-second wait below.
	/// </summary>
	public virtual IEnumerator  OnCollisionEnter ( Collision hit  ) {
		print ( hit.gameObject.tag );
		if ( hit.gameObject.tag == "greenball" )
		{
			// Nothing here caps Energy at MaxEnergy, so from 251 one green ball gives 301.
			Energy += 50;
			Destroy ( hit.gameObject );
		}
		if ( hit.gameObject.tag == "redball" )
		{
			Destroy ( hit.gameObject );
		}
		if ( hit.gameObject.tag == "Terrain" )
		{
			involo = false;
		}
		if ( hit.gameObject.tag == "blackenemy" )
		{
			( ( TextMesh ) GameObject.Find ( "gdisplaydata" ).GetComponent ( typeof ( TextMesh ) ) ).text = "You Won";
			( ( SeekSteer ) GameObject.Find ( "veicle2" ).GetComponent ( typeof ( SeekSteer ) ) ).enabled = false;
			// WaitForSeconds uses scaled time, so while the pause menu holds timeScale at 0 the
			// text stays up.
			yield return new WaitForSeconds ( 4 );
			( ( TextMesh ) GameObject.Find ( "gdisplaydata" ).GetComponent ( typeof ( TextMesh ) ) ).text = string.Empty;
		}
	}
	
	public virtual void  OnCollisionExit ( Collision hit  ) {
		if ( hit.gameObject.tag == "Terrain" )
		{
			involo = true;
		}
	}
	
	public virtual void  Awake () {
		// The field is static, so every instance shares the camera found by the latest Awake.
		PlayerCamera = GameObject.Find ( "Main Camera" );
	}
	
	public virtual void  OnGUI () {
		if ( isPause )
		{
			GUI.Window ( 0, MainMenu, windowId => TheMainMenu (), "Pause Menu" );
			// Reapplied on every GUI event while paused; once Resume clears isPause, the next call
			// restores a scale of 1.
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
	
	public virtual void  TheMainMenu () {
		GUIStyle buttonStyle = new GUIStyle ( GUI.skin.button );
		buttonStyle.fontSize = 40;
		Font font = (Font) Resources.Load ( "Technonomicon" , typeof ( Font ) );
		buttonStyle.font = font;
		buttonStyle.normal.textColor = Color.cyan;
		GUI.SetNextControlName ( "1" );
		bool mainMenu = GUILayout.Button ( "Main Menu", buttonStyle);
		GUI.SetNextControlName ( "2" );
		bool restart = GUILayout.Button ( "Restart", buttonStyle);
		GUI.SetNextControlName ( "3" );
		bool musicOff = GUILayout.Button ( "Music Off", buttonStyle);
		GUI.SetNextControlName ( "4" );
		bool musicOn = GUILayout.Button ( "Music On", buttonStyle);
		GUI.SetNextControlName ( "5" );
		bool resume = GUILayout.Button ( "Resume" , buttonStyle);
		// Joystick navigation is used only when at least one joystick name is reported.
		if ( ( Input.GetJoystickNames () ).Length > 0 )
		{
			float stick = Input.GetAxis ( "ButtonVaxis" );
			if ( stick > 0 )
			{
				// OnGUI runs several times per frame (layout and repaint events), so each 0.07 step
				// is applied once per event, not once per frame.
				selector = selector + sincrement;
				// Wraps past the last button back to the first; 4.98 + 0.07 = 5.05 exceeds 5, so
				// selector becomes 1.
				if ( selector > selectortotal )
				{
					selector = 1;
				}
			}
			if ( stick < 0 )
			{
				selector = selector - sincrement;
				if ( selector < 0 )
				{
					// Wraps below zero to the last button, so moving up from the first lands on
					// "Resume".
					selector = selectortotal;
				}
			}
			// Rounded values "1" to "5" match the control names set above, so focus follows the
			// stick; values under 0.5 round to "0" and leave focus unchanged.
			string mys = Mathf.Round ( selector ).ToString ();
			if ( mys != "0" )
			{
				GUI.FocusControl ( mys );
			}
			// Holding Fire1 triggers the focused button in the same way a mouse click would.
			if ( Input.GetButton ( "Fire1" ) )
			{
				if ( Mathf.Round ( selector ) == 1 )
				{
					mainMenu = true;
				}
				if ( Mathf.Round ( selector ) == 2 )
				{
					restart = true;
				}
				if ( Mathf.Round ( selector ) == 3 )
				{
					musicOff = true;
				}
				if ( Mathf.Round ( selector ) == 4 )
				{
					musicOn = true;
				}
				if ( Mathf.Round ( selector ) == 5 )
				{
					resume = true;
				}
			}
		}
		if ( mainMenu )
		{
			Application.LoadLevel ( "intro2" );
		}
		if ( restart )
		{
			// Reloads the currently loaded level by its index, restarting the scene.
			Application.LoadLevel ( Application.loadedLevel );
		}
		if ( musicOff )
		{
			// AudioListener.pause silences all listener audio, not only music.
			AudioListener.pause = true;
		}
		if ( musicOn )
		{
			AudioListener.pause = false;
		}
		if ( resume )
		{
			isPause = false;
		}
	}
	
	public virtual void  OnCollisionStay_ ( Collision colinfo  ) {
		int index = 0;
		ContactPoint[] contacts = colinfo.contacts;
		for ( ; index < contacts.Length; ++index )
		{
			ContactPoint c = contacts [ index ];
			if ( c.otherCollider.gameObject.tag == "Terrain" )
			{
				print ( "collision!" );
				involo = false;
			}
			else
			{
				involo = true;
			}
		}
	}
	
	public virtual void  CheckTouchButtons () {
		int index = 0;
		Touch[] touches = Input.touches;
		for ( ; index < touches.Length; ++index )
		{
			Touch touch = touches [ index ];
			if ( touch.phase == TouchPhase.Began )
			{
				ray = Camera.main.ScreenPointToRay ( touch.position );
				// Only colliders within 10 units of the camera along the touch ray are tested.
				if ( Physics.Raycast ( ray, out hit, 10 ) )
				{
					if ( hit.collider.gameObject.name == "gpause" )
					{
						isPause = true;
					}
					if ( hit.collider.gameObject.name == "gjump" )
					{
						explode = true;
					}
				}
			}
		}
	}
}
