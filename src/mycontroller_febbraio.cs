/*
 * Handles the player vehicle's collisions, pause window and touch buttons. Update only polls
 * touches, so this script does no driving, countdown or HUD work. OnCollisionEnter runs as a
 * coroutine: touching a blackenemy object shows "You Won", disables SeekSteer on veicle2, and
 * clears the text after a wait. OnGUI freezes time and draws a five-button pause menu while
 * isPause is set. A gamepad selector can drive the menu, and two of its buttons pause and resume
 * all audio.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mycontroller_febbraio : MonoBehaviour {
	
	public float distToGround;

	public float forwardSpeed = 251;
	public float baseSpeed = 251;
	public float previousSpeed = 251;
	public float turnSpeed = 7;
	public float mysec;
	public float mysec2 = 15;
	public int mymin;
	public bool joypad;
	public float[] axisInput = new float[4];
	public int start;
	public int rotationStep = 1;
	public float wobbleAmount = 0.5f;
	public int gdatav = 110;
	public bool involo;
	public bool involo2;
	public Rect MainMenu;
	public bool isPause;
	public bool explode;
		
	public object joypadGo;
	public object joypadGo2;
	public object joypadEx;
	public object joypadEsc;
	public object joypadNo;
	public object joypadStart;
	public bool player2;
	public bool trail = true;
	public bool trail_remover = true;
	public int best;
	
	[System.NonSerialized]
	public static int score;
	private RaycastHit hit;
	private Ray ray;
	private GameObject HitGameObject;
	[System.NonSerialized]
	static public GameObject PlayerCamera;	
	public float rayDistance = 1000;
	public float selector;
	public float sincrement = 0.07f;
	/// <summary>
	/// Matches the five named buttons in TheMainMenu.
	/// </summary>
	public int selectortotal = 5;
	public bool mute;
	public bool stopbutton;
	public float mysecb;
	
	public void Start ()
	{
		MainMenu = new Rect(10,10,Screen.width-20,Screen.height-20);
	}
	
	public void Update()
	{
		// isPause set here by a gpause touch is what OnGUI reads to show the menu.
		CheckTouchButtons();
	}
	
	
	/// <summary>
	/// Unity runs an IEnumerator collision message as a coroutine, so the wait below does not block
	/// the frame.
	/// </summary>
	public IEnumerator OnCollisionEnter (Collision hit) {
		print (hit.gameObject.tag);
		if (hit.gameObject.tag == "greenball"){
		forwardSpeed = forwardSpeed +50;
		Destroy (hit.gameObject);}
		if (hit.gameObject.tag == "redball"){
		Destroy (hit.gameObject);}
		if (hit.gameObject.tag == "Terrain")
		involo = false;
		
		if (hit.gameObject.tag == "blackenemy")
		{
			(GameObject.Find("gdisplaydata").GetComponent("TextMesh") as TextMesh).text = "You Won";
			(GameObject.Find("veicle2").GetComponent("SeekSteer") as SeekSteer).enabled = false;
			// WaitForSeconds uses scaled time, so pausing (timeScale 0) keeps the message on
			// screen until play resumes.
			yield return new WaitForSeconds(4);
			(GameObject.Find("gdisplaydata").GetComponent("TextMesh") as TextMesh).text = "";
		}
		}
		
	public void OnCollisionExit (Collision hit) {
		if (hit.gameObject.tag == "Terrain")
		involo = true;}
				
		
	public void Awake()
	{
		// Caps the rate of frames, and so of GUI events, which sets how fast a held axis moves the
		// selector.
		Application.targetFrameRate = 60;
		PlayerCamera = GameObject.Find("Main Camera");
	}
	
	public void OnGUI()
	{
		if(isPause == true)
		{
		GUI.Window(0, MainMenu, windowId => TheMainMenu(), "Pause Menu");
		Time.timeScale = 0;
		}
		else
		{
		Time.timeScale = 1;
		}
	}
	
	public void TheMainMenu()
	{
		GUIStyle buttonStyle1 = new GUIStyle(GUI.skin.button);
		buttonStyle1.fontSize = 40;
		Font myFont1 = (Font)Resources.Load("Technonomicon", typeof(Font));
		buttonStyle1.font = myFont1	;
		buttonStyle1.normal.textColor = Color.cyan;
		buttonStyle1.hover.textColor = Color.magenta;
		
		// The names "1" to "5" are the strings the rounded selector produces for GUI.FocusControl.
		GUI.SetNextControlName("1");
		var mainMenu = GUILayout.Button("Main Menu", buttonStyle1);
		GUI.SetNextControlName("2");
		var restart = GUILayout.Button("Restart", buttonStyle1);
		GUI.SetNextControlName("3");
		var musicOff = GUILayout.Button("Music Off", buttonStyle1);
		GUI.SetNextControlName("4");
		var musicOn = GUILayout.Button("Music On", buttonStyle1);
		GUI.SetNextControlName("5");
		var resume = GUILayout.Button("Resume", buttonStyle1);

	
	
if(Input.GetJoystickNames().Length > 0) {
		var joyv = Input.GetAxis("ButtonVaxis");
		
		if(joyv > 0)
			{
			// With a step of 0.07 a GUI event and selectortotal 5, the rounded selector runs from 1
			// to 5 and then wraps.
			selector += sincrement;
				if(selector > selectortotal)
					{
						selector = 1;
					}
			}
			
			
			if(joyv < 0)
			{
			selector -= sincrement;
				if(selector < 0)
				{
					// Below 0 the cursor wraps to the last button, Resume. Values under 0.5 round
					// to 0 and focus nothing.
					selector = selectortotal;
				}
			}
			
			var sel_string = Mathf.Round(selector).ToString();
			if(!Equals(sel_string, "0"))
			GUI.FocusControl(sel_string);
		
		if (Input.GetButton("Fire1"))
		{
				if(Mathf.Round(selector) == 1)
				mainMenu = true;
				
				if(Mathf.Round(selector) == 2)
				restart = true;
				
				if(Mathf.Round(selector) == 3)
				musicOff = true;
				
				if(Mathf.Round(selector) == 4)
				musicOn = true;
				
				if(Mathf.Round(selector) == 5)
				resume = true;
				}
}				
		if(mainMenu) Application.LoadLevel("intro2");
		if(restart) Application.LoadLevel(Application.loadedLevel);
		// AudioListener.pause silences all listener audio. If both audio flags are set in one
		// call, On wins because it runs last.
		if(musicOff) AudioListener.pause = true;        
		if(musicOn) AudioListener.pause = false;        
		if(resume) isPause = false;
	}
	
	public void OnCollisionStay_ (Collision colinfo) 
	{
            foreach (ContactPoint contact in colinfo.contacts)
			{	
				// Each contact overwrites involo, so only the last contact in the list counts.
				if(contact.otherCollider.gameObject.tag == "Terrain") 
				{
				print("collision!");
					involo = false;
				}else {involo = true;}                           
			}
	}
		
	public void CheckTouchButtons()
	{
	
	foreach (Touch touch in Input.touches) {
             if (touch.phase == TouchPhase.Began) {
                 Ray ray = Camera.main.ScreenPointToRay(touch.position);
                 // Only new touches are tested, with a 10-unit ray from the main camera, and the
                 // hit object's name picks pause or explode.
                 if (Physics.Raycast(ray, out hit, 10))
                 {
                  if (hit.collider.gameObject.name == "gpause")
                      isPause = true;
                   
                   if (hit.collider.gameObject.name == "gjump")
                      explode = true;
                  }
                
     }
	}
	}
		
}
