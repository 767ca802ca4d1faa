/*
 * Drives a physics vehicle from touch, device tilt and gamepad input, and shows its lap clock,
 * speed and energy on child text meshes. Collisions tagged greenball raise forwardSpeed, and
 * Terrain contact toggles involo, which gates body steering in Update. While start is 0, Update
 * runs a countdown. Once start is 1, it changes speed and light, applies forces, steers, and
 * clamps the front wheels and camera roll every frame. Setting isPause, from the Exit button or
 * CheckTouchButtons, makes OnGUI freeze time and draw the pause window that TheMainMenu fills. The
 * mouse or a gamepad selector can drive that window.
 */
using UnityEngine;

[System.Serializable]
public class mycontroller2p : MonoBehaviour {
	
	public float distToGround;

	public float forwardSpeed = 251;
	public float baseSpeed = 251;
	/// <summary>
	/// Speed floor for the coast-down in Update, and the zero point of the speed bars.
	/// </summary>
	public float previousSpeed = 251;
	public float turnSpeed = 7;
	/// <summary>
	/// Lap clock seconds, added to every driving frame and rolled into mymin at 60.
	/// </summary>
	public float mysec;
	/// <summary>
	/// Countdown seconds, reduced only while start is 0. Nothing is shown until the value drops
	/// below 6, so from 15 there are about nine silent seconds.
	/// </summary>
	public float mysec2 = 15;
	public int mymin;
	public bool joypad;
	public float[] axisInput = new float[4];
	/// <summary>
	/// 0 runs the countdown, 1 runs the driving code. The countdown sets it to 1 when it ends.
	/// </summary>
	public int start = 1;
	public int rotationStep = 1;
	public float wobbleAmount = 0.5f;
	/// <summary>
	/// Integer-divided by ten to give the number of energy bars, so 110 shows 11.
	/// </summary>
	public int gdatav = 110;
	/// <summary>
	/// True after leaving Terrain contact and false on touching it. Horizontal2 turns the body only
	/// while it is false.
	/// </summary>
	public bool involo;
	public bool involo2;
	public Rect MainMenu;
	public bool isPause;
	public bool explode;
		
	/// <summary>
	/// Holds the boxed bool from Input.GetButton and is read through IsTrue, so the initial null
	/// counts as not pressed.
	/// </summary>
	public object joypadGo;
	public object joypadGo2;
	public object joypadEx;
	public object joypadEsc;
	public object joypadNo;
	public object joypadStart;
	public bool player2;
	
	[System.NonSerialized]
	public static int score;
	private RaycastHit hit;
	private Ray ray;
	private GameObject HitGameObject;
	[System.NonSerialized]
	static public GameObject PlayerCamera;	
	public float rayDistance = 1000;
	/// <summary>
	/// Fractional cursor position in the pause menu. Its rounded value is the name of the button to
	/// focus and fire.
	/// </summary>
	public float selector;
	/// <summary>
	/// Added once per OnGUI call while the axis is held, so moving one button takes about 15 calls
	/// (1 / 0.07 ≈ 14.3).
	/// </summary>
	public float sincrement = 0.07f;
	public int selectortotal = 3;
	
	public void Start ()
	{
		// Inset 10 pixels on each side, computed once from the screen size at Start.
		MainMenu = new Rect(10,10,Screen.width-20,Screen.height-20);
	}
	
	public void OnCollisionEnter (Collision hit) {
		print (hit.gameObject.tag);
		if (hit.gameObject.tag == "greenball"){
		// A greenball adds 50 even above 400, because the 400 cap is applied only on frames when
		// the accelerate branch runs.
		forwardSpeed = forwardSpeed +50;
		Destroy (hit.gameObject);}
		if (hit.gameObject.tag == "redball"){
		Destroy (hit.gameObject);}
		if (hit.gameObject.tag == "Terrain")
		involo = false;}
	
	public void OnCollisionExit (Collision hit) {
		if (hit.gameObject.tag == "Terrain")
		involo = true;}
				
	public void Awake()
	{
		// The field is static, so with several instances the last one to wake sets it.
		PlayerCamera = GameObject.Find("Main Camera");
	}
	
	public void OnGUI()
	{
		// Time.timeScale is set on every GUI event. While it is 0, Time.deltaTime is 0, so the lap
		// clock and countdown stop, but Update still reads the pause buttons.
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
		
		
		// The names "1" to "3" match the rounded selector strings, so GUI.FocusControl can move
		// focus to the button the gamepad picks.
		GUI.SetNextControlName("1");
		var mainMenu = GUILayout.Button("Main Menu", buttonStyle1);
		GUI.SetNextControlName("2");
		var restart = GUILayout.Button("Restart", buttonStyle1);
		GUI.SetNextControlName("3");
		var play = GUILayout.Button("Play", buttonStyle1);
	
	
if(Input.GetJoystickNames().Length > 0) {
		var joyv = Input.GetAxis("ButtonVaxis");
		
		if(joyv > 0)
			{
			selector += sincrement;
				if(selector > selectortotal)
					{
						// Stepping up past 3 wraps to 1, not 0, so the cursor starts again on the
						// first button.
						selector = 1;
					}
			}
			
			
			if(joyv < 0)
			{
			selector -= sincrement;
				if(selector < 0)
				{
					// Stepping down goes through values that round to 0 before wrapping. From 1,
					// about 8 steps reach below 0.5, and about 7 more go below 0, where it jumps
					// to 3.
					selector = selectortotal;
				}
			}
			
			var sel_string = Mathf.Round(selector).ToString();
			// A rounded 0 names no button, so focus is left as it was.
			if(!Equals(sel_string, "0"))
			GUI.FocusControl(sel_string);
		
		// Fire1 sets the same flags a mouse click would, so both input paths reach the one set of
		// actions below.
		if (Input.GetButton("Fire1"))
		{
				if(Mathf.Round(selector) == 1)
				mainMenu = true;
				
				if(Mathf.Round(selector) == 2)
				restart = true;
				
				if(Mathf.Round(selector) == 3)
				play = true;
				}
}				
		// Reloads by scene name or current index, so the scene's objects and fields start fresh.
		if(mainMenu) Application.LoadLevel("intro2");
		if(restart) Application.LoadLevel(Application.loadedLevel);
		if(play)     isPause = false;
	}
	
	public void OnCollisionStay_ (Collision colinfo) 
	{
            // Each contact overwrites involo, so the last contact in the list decides the result.
            foreach (ContactPoint contact in colinfo.contacts)
			{	
				if(contact.otherCollider.gameObject.tag == "Terrain") 
				{
				print("collision!");
					involo = false;
				}else {involo = true;}                           
			}
	}
		
	public void CheckTouchButtons()
	{
	
	// Only touches that begin this frame count. The ray goes from the main camera and reaches 10
	// units, and the hit object's name picks the action.
	foreach (Touch touch in Input.touches) {
             if (touch.phase == TouchPhase.Began) {
                 Ray ray = Camera.main.ScreenPointToRay(touch.position);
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
	
	private static bool IsTrue(object value)
	{
		// Gives true only for a boxed true. Null or a value of any other type gives false.
		return value is bool && (bool)value;
	}
	
	private void SetLocalAngleY(string childName, float value)
	{
		// Vector3 is a struct, so the angles are copied, changed and assigned back. The named
		// child must exist under this transform.
		Transform child = transform.Find(childName);
		Vector3 angles = child.localEulerAngles;
		angles.y = value;
		child.localEulerAngles = angles;
	}
	
	private void SetLocalAngleZ(string childName, float value)
	{
		Transform child = transform.Find(childName);
		Vector3 angles = child.localEulerAngles;
		angles.z = value;
		child.localEulerAngles = angles;
	}
		
	
	public void Update () 
	{
	// Exit is read before Start, so holding both in one frame leaves the game unpaused.
	joypadEsc = Input.GetButton("Exit");	
		if(IsTrue(joypadEsc))
		isPause = true;
		
	joypadStart = Input.GetButton("Start");	
		if(IsTrue(joypadStart))
		isPause = false;
		
	
 if(start == 0)
{
mysec2 -= Time.deltaTime;
		// The stages cover 5–6, 3–4, 2–3 and 1–2. Between 4 and 5 the "3" text simply stays.
		if(mysec2 >= 5 && mysec2 < 6 )
		{
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).text = "|||  3  |||";
		}

		
		if(mysec2 >= 3 && mysec2 < 4 )
		{
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).text = "||   2   ||";
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).color = Color.magenta; 
		}
		
		if(mysec2 >= 2 && mysec2 < 3)
		{
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).text = "|     1     |";
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).color = Color.yellow; 
		}

		if(mysec2 >= 1 && mysec2 < 2)
		{
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).text = "Start";
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).color = Color.green; 
		}
	
		
		// Ends the countdown and zeroes the lap clock, so timing starts from the "Start" message.
		if(mysec2 <= 1)
		{
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).text = "";
		(GameObject.Find("gdisplaydata2").GetComponent("TextMesh") as TextMesh).color = Color.cyan; 
		start = 1;
		mysec = 0;}
		
}


if(start == 1)
{
		// joypadGo is read later in this method, so this test sees the value from the previous
		// frame.
		if ((Input.touchCount > 0 || IsTrue(joypadGo)) && isPause == false)
		{
		// At 0.5 per frame, going from 251 to the 400 cap takes 298 frames.
		forwardSpeed += 0.5f;
		if(forwardSpeed > 400)
		{
			forwardSpeed = 400;
		}
		// Each frame the range grows by forwardSpeed/200, which is 2 at 400, until it reaches 50.
		if (GameObject.Find("bluelight").light.range < 50)
		{
		
		transform.Find("bluelight").light.range = GameObject.Find("bluelight").light.range + (forwardSpeed/200);
		}
	}
	else 
	
	if (Input.touchCount == 0 || IsTrue(joypadGo) == false)
	{
		// Speed drops 10 per frame while above previousSpeed, so it can stop up to 10 below it,
		// e.g. 255 goes to 245. The light shrinks by forwardSpeed/20, about 12.5 at 251, down to 0.
		if (forwardSpeed > previousSpeed)
		{
			forwardSpeed -= 10;
		}
		transform.Find("bluelight").light.range = Mathf.Max(0, GameObject.Find("bluelight").light.range - (forwardSpeed/20));
	}


		mysec += Time.deltaTime;
	
	// Seconds roll over at 60, keeping the part past it. The text is not zero-padded, e.g. 2:7.
	if(mysec >= 60)
	{
		mysec -= 60;
		mymin++;
	}

	(transform.Find("gtime_data").GetComponent("TextMesh") as TextMesh).text = mymin + ":" + Mathf.Floor(mysec);
		
		var energyBars ="";
		// gdatav/10 is integer division, so 115 would still give 11 bars.
		for(var i = 0; i < gdatav/10; i++)
		{
		energyBars = energyBars + "|";
		}
		(transform.Find("gdata_data").GetComponent("TextMesh") as TextMesh).text = energyBars;
		
		var speedBars = "";
		// The bound is a float. At 400 against 251 it is 14.9, so i2 runs 0 to 14 and draws 15
		// bars. At or below previousSpeed no bars are drawn.
		for(var i2 = 0; i2 < (forwardSpeed - previousSpeed)/10; i2++)
		{
		speedBars = speedBars + "|";
		}
		
		(transform.Find("gspeed_data").GetComponent("TextMesh") as TextMesh).text = speedBars;
	
		
		
		var val = Input.GetAxis("Vertical") * forwardSpeed;
		var val2 = Input.GetAxis("Horizontal2") * turnSpeed;
		
		joypadGo = Input.GetButton("Fire1p2");
		

		
		
		// Pushes along the vehicle's own forward axis, at 1.5 times the speed, while Fire1p2 is
		// held.
		if (IsTrue(joypadGo) && isPause == false)
              GetComponent<Rigidbody>().AddRelativeForce(0, 0, forwardSpeed*1.5f);
              
               // The body turns only when grounded and not paused. The two front wheels below turn
               // with the same input in the air and while paused too.
               if (involo == false && isPause == false)
              transform.Rotate(0, val2 *0.7f, 0);
              
              		
          transform.Find ("ruotedavantiz").Rotate(0, val2 *0.7f, 0);
          transform.Find ("ruotedavantiz1").Rotate(0, val2 *0.7f, 0);
  
              
		var accel_val = Input.acceleration.y * forwardSpeed;
		var accel_val2 = Input.acceleration.x * turnSpeed;
		
		axisInput [0] = Input.GetAxis("Axis 1");
		axisInput [1] = Input.GetAxis("Axis 2");
		
		
		joypadNo= Input.GetButton("Fire2p2");
		
		
		// Fire2p2 pushes backward with the full forwardSpeed.
		if (IsTrue(joypadNo) && isPause == false)
              GetComponent<Rigidbody>().AddRelativeForce(0, 0, -forwardSpeed);
              
  if(Input.GetJoystickNames().Length > 0) {
               joypad = true;
                (GameObject.Find("gpush").GetComponent("TextMesh") as TextMesh).text = "[GPAD]";

              }else{
              joypad = false;
              (GameObject.Find("gpush").GetComponent("TextMesh") as TextMesh).text = "[PUSH]";
              }            
              
			if(isPause == false)
			{	
               if(Input.touchCount > 0) {

     // Only the first touch counts, and only while it is held still or moving, so a tap's begin
     // and end frames do not push.
     if(Input.GetTouch(0).phase == TouchPhase.Stationary||Input.GetTouch(0).phase == TouchPhase.Moved) {
					     
					GetComponent<Rigidbody>().AddRelativeForce(0, 0, forwardSpeed*0.8f);

					SetLocalAngleY ("ruotedavantiz", transform.Find ("ruotedavantiz").localEulerAngles.y + (accel_val2*1.8f));
					SetLocalAngleY ("ruotedavantiz1", transform.Find ("ruotedavantiz1").localEulerAngles.y + (accel_val2*1.8f));
				
				        
					if(joypad == false) 						{	
					// The camera rolls opposite to the wheel turn, and only when no gamepad is
					// connected.
					SetLocalAngleZ ("Main Camera", transform.Find ("Main Camera").localEulerAngles.z - accel_val2);
					}
							
					}				
				    	
	   		   }
			}
		
					// Tilt turns the body whether or not a touch is held.
					if (joypad == false && isPause == false)
				    transform.Rotate(0, accel_val2*1.5f, 0);
				
				// Euler angles come back as 0–360, so 35–50 is a right turn past the limit and
				// 310–320 is a left turn past −40. For example, 42 snaps to 35 and 315 snaps to
				// 320. Angles outside these bands are left alone.
				if (transform.Find ("ruotedavantiz").localEulerAngles.y > 35 && transform.Find ("ruotedavantiz").localEulerAngles.y < 50)
				{
				SetLocalAngleY ("ruotedavantiz", 35);
				}
				
				if (transform.Find ("ruotedavantiz").localEulerAngles.y < 320 && transform.Find ("ruotedavantiz").localEulerAngles.y > 310)
				{
				SetLocalAngleY ("ruotedavantiz", 320);
				}
				
				if (transform.Find ("ruotedavantiz1").localEulerAngles.y > 35 && transform.Find ("ruotedavantiz1").localEulerAngles.y < 50)
				{
				SetLocalAngleY ("ruotedavantiz1", 35);
				}
				
				if (transform.Find ("ruotedavantiz1").localEulerAngles.y < 320 && transform.Find ("ruotedavantiz1").localEulerAngles.y > 310)
				{
				SetLocalAngleY ("ruotedavantiz1", 320);
				}
				
				// Camera roll is held between +25 and −30 (330) the same way.
				if (transform.Find ("Main Camera").localEulerAngles.z > 25 && transform.Find ("Main Camera").localEulerAngles.z < 50)
				{
				SetLocalAngleZ ("Main Camera", 25);
				}
				
				if (transform.Find ("Main Camera").localEulerAngles.z < 330 && transform.Find ("Main Camera").localEulerAngles.z > 310)
				{
				SetLocalAngleZ ("Main Camera", 330);
				}
				
				// The self-centering below runs only while tilt input is small.
				if(Mathf.Abs(accel_val2) < 30){
				
					// Each frame the wheels step rotationStep degrees toward 0 and the camera
					// steps wobbleAmount. The bands stop short of 0 (1 and 359 for the wheels, 2
					// and 358 for the camera), so they settle instead of stepping back and forth.
					if (transform.Find ("ruotedavantiz").localEulerAngles.y > 1 && transform.Find ("ruotedavantiz").localEulerAngles.y <= 40 )
					{
					SetLocalAngleY ("ruotedavantiz", transform.Find ("ruotedavantiz").localEulerAngles.y  - rotationStep);
								}
					
					if (transform.Find ("ruotedavantiz").localEulerAngles.y >= 310 && transform.Find ("ruotedavantiz").localEulerAngles.y < 359 )
					{
					SetLocalAngleY ("ruotedavantiz", transform.Find ("ruotedavantiz").localEulerAngles.y  + rotationStep);
					}
				
				
					if (transform.Find ("ruotedavantiz1").localEulerAngles.y > 1 && transform.Find ("ruotedavantiz1").localEulerAngles.y <= 40 )
					{
					SetLocalAngleY ("ruotedavantiz1", transform.Find ("ruotedavantiz1").localEulerAngles.y  - rotationStep);
								}
					
					if (transform.Find ("ruotedavantiz1").localEulerAngles.y >= 310 && transform.Find ("ruotedavantiz1").localEulerAngles.y < 359 )
					{
					SetLocalAngleY ("ruotedavantiz1", transform.Find ("ruotedavantiz1").localEulerAngles.y  + rotationStep);
					}
					
					
					
					if (transform.Find ("Main Camera").localEulerAngles.z  > 300 && transform.Find ("Main Camera").localEulerAngles.z  < 358 )
					{
					SetLocalAngleZ ("Main Camera", transform.Find ("Main Camera").localEulerAngles.z + wobbleAmount);
					}
					
					if (transform.Find ("Main Camera").localEulerAngles.z  > 2 && transform.Find ("Main Camera").localEulerAngles.z  < 55 )
					{
					SetLocalAngleZ ("Main Camera", transform.Find ("Main Camera").localEulerAngles.z - wobbleAmount);
					}
				}
				
				
// A second connected gamepad marks two-player mode.
if(Input.GetJoystickNames().Length > 1) {
               player2 = true;
                
               }else{
              player2 = false;
      
              } 
				
				
				}
				
}
			
		
		}
