/*
 * Handles a vehicle's pickups, ground contact, a win event and a pause menu, all driven by Unity's
 * collision, GUI and update messages. Update scans new touches with a raycast from the main camera
 * and sets isPause or explode when the touched object is named gpause or gjump. OnGUI reads
 * isPause on each GUI event, opening the pause window and holding Time.timeScale at 0 while it is
 * set. The window runs TheMainMenu, which maps mouse clicks or a joystick selector onto the same
 * five actions. Its Resume action clears isPause, so the next OnGUI sets timeScale back to 1.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class mycontroller_gennaio : MonoBehaviour {

	public float distToGround;
	/// <summary>
	/// Each greenball hit raises this by 50, and nothing else in this class changes it.
	/// </summary>
	public float f = 251;
	public float f2 = 251;
	public float of = 251;
	public float t = 7;

	// Vars
	public float mysec;
	public float mysec2 = 15;
	public int mymin;
	
	public bool joypad;
	public float[] axisInput = new float[4];
	
	public int start;
	
	
	public int ret = 1;
	public float ret2 = 0.5f;

	
	public int gdatav = 110;
	
	public bool involo;
	public bool involo2;
	
	public Rect MainMenu;
	public bool isPause;
	
	/// <summary>
	/// Static, so one value is shared by every instance and is not saved with the component.
	/// </summary>
	[System.NonSerialized] public static int score;
	
	private RaycastHit hit;
	private Ray ray; 
	private GameObject HitGameObject;
	/// <summary>
	/// Static and filled in Awake, so every instance shares the last camera found.
	/// </summary>
	[System.NonSerialized] public static GameObject PlayerCamera;
	public float rayDistance = 1000;

	public bool explode;

	public object joypadGo;
	public object joypadGo2;
	public object joypadEx;
	public object joypadEsc;
	public object joypadNo;
	public object joypadStart;
	
	/// <summary>
	/// Joystick menu cursor. Its rounded value names the focused button, from "1" (Main Menu) to
	/// "5" (Resume).
	/// </summary>
	public float selector;
	public float sincrement = 1.0F;
	public int selectortotal = 5;

	public bool mute;

	public bool player2;

	public bool stopbutton;
	
	public float mysecb;
	
	public bool trail = true;
	
	public bool trail_remover = true;

    public void Start()
    {
        // Insets the pause window by 10 pixels on every side. On a 1920x1080 screen it sits at
        // (10,10) and measures 1900x1060.
        MainMenu = new Rect(10, 10, Screen.width - 20, Screen.height - 20);
    }

    public void Update()
    {
        CheckTouchButtons();
    }

    /// <summary>
    /// Returns IEnumerator so Unity runs it as a coroutine, which lets the blackenemy branch wait
    /// before clearing the text. Every tag is logged, even tags that match no branch.
    /// </summary>
    public IEnumerator OnCollisionEnter(Collision hit)
    {
        print(hit.gameObject.tag);
        if (hit.gameObject.tag == "greenball")
        {

            f += 50;
            Destroy(hit.gameObject);
        }
        if (hit.gameObject.tag == "redball")
        {
            Destroy(hit.gameObject);
        }
        if (hit.gameObject.tag == "Terrain")
        {
            involo = false;
        }
        // Touching the blackenemy shows "You Won" and disables the SeekSteer on veicle2, which
        // stops that vehicle's steering.
        if (hit.gameObject.tag == "blackenemy")
        {
            (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).text = "You Won";
            (GameObject.Find("veicle2").GetComponent(typeof(SeekSteer)) as SeekSteer).enabled = false;
            // WaitForSeconds counts scaled time, so the 4 seconds stretch while timeScale is below
            // 1.
            yield return new WaitForSeconds(4);
            (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).text = "";
        }
    }


    /// <summary>
    /// Leaving Terrain marks the car airborne, and a new Terrain contact in OnCollisionEnter clears
    /// the flag again.
    /// </summary>
    public void OnCollisionExit(Collision hit)
    {
        if (hit.gameObject.tag == "Terrain")
        {
            involo = true;
        }

    }

    public void Awake()
    {
        PlayerCamera = GameObject.Find("Main Camera");
    }

    public void OnGUI()
    {

        if (isPause)
        {
            // The window callback ignores its id and starts a new TheMainMenu coroutine on every
            // GUI event while paused.
            GUI.Window(0, MainMenu, id => StartCoroutine(TheMainMenu()), "Pause Menu");
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public IEnumerator TheMainMenu()
    {
        // The style is rebuilt and the font reloaded by name from Resources on every call.
        var style = new GUIStyle(GUI.skin.button);
        style.fontSize = 40;
        var font = Resources.Load("Technonomicon", typeof(Font)) as Font;
        style.font = font;
        style.normal.textColor = Color.cyan;

        // Control names "1" to "5" match the rounded selector values, so GUI.FocusControl can
        // highlight the button that the stick points at.
        GUI.SetNextControlName("1");
        var mainMenu = GUILayout.Button("Main Menu", style);
        GUI.SetNextControlName("2");
        var restart = GUILayout.Button("Restart", style);
        
        GUI.SetNextControlName("3");
        var musicOff = GUILayout.Button("Music Off", style);
        
        GUI.SetNextControlName("4");
        var musicOn = GUILayout.Button("Music On", style);
        
        GUI.SetNextControlName("5");
        var resume = GUILayout.Button("Resume", style);

        // The joystick path only runs when at least one joystick name is reported.
        if (Input.GetJoystickNames().Length > 0)
        {

            var ButtonY = Input.GetAxis("ButtonVaxis");
            if (ButtonY > 0)
            {
                // Moving up steps forward and wraps past the end, so 5 + 1 = 6 becomes 1. The 0.55
                // s wait throttles the repeat.
                selector += sincrement;
                if (!(selector <= selectortotal))
                {
                    selector = 1;
                }
                yield return new WaitForSeconds(0.55f);
            }
            else
            {
                if (ButtonY < 0)
                {
                    // Moving down only wraps once the value goes below 0, so 0 - 1 = -1 becomes 5.
                    selector -= sincrement;
                    if (!(selector >= 0))
                    {
                        selector = selectortotal;
                    }
                    yield return new WaitForSeconds(0.55f);
                }
            }

            GUI.FocusControl(Mathf.Round(selector).ToString());


            var fire1 = Input.GetButton("Fire1");
            if (fire1)
            {

                // While Fire1 is held, the selected button's flag is forced true, so the action
                // code below treats it like a click.
                if (Mathf.Round(selector) == 1)
                {
                    mainMenu = true;
                }
                if (Mathf.Round(selector) == 2)
                {
                    restart = true;
                }
                if (Mathf.Round(selector) == 3)
                {
                    musicOff = true;
                }
                if (Mathf.Round(selector) == 4)
                {
                    musicOn = true;
                }
                if (Mathf.Round(selector) == 5)
                {
                    resume = true;
                }

            }
        }
        

        if (mainMenu)
            {
                Application.LoadLevel("intro2");
            }

        //Restart level if the button is pressed
        if (restart)
        {
            Application.LoadLevel(Application.loadedLevel);
        }

     // AudioListener.pause silences all audio in the scene, not only the music.
     if (musicOff)
        {
            AudioListener.pause = true;
        }

 if (musicOn)
        {
            AudioListener.pause = false;
        }

        if (resume)
        {
            isPause = false;
        }
        


    }

    //
    // FUNCTIONS
    //
    ///////////// COLLISIONS

    public void OnCollisionStay_(Collision colinfo)
    {
        // Every contact overwrites involo, so the last contact in the list decides the result.
        foreach (var col in colinfo.contacts)
        {

            if (col.otherCollider.gameObject.tag == "Terrain")
            {
                print("collision!");
                involo = false;
            }
            else
            {
                involo = true;
            }
        }
    }

    //
    //// Contro movimento
    public void CheckTouchButtons()
    {
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                // Construct a ray from the current touch coordinates
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                // Only colliders within 10 units of the camera along the touch ray are tested.
                if (Physics.Raycast(ray, out hit, 10))
                {

                    if (hit.collider.gameObject.name == "gpause")
                    {
                        isPause = true;
                    }

                    if (hit.collider.gameObject.name == "gjump")
                    {
                        explode = true;
                    }


                }
            }
        }
    }
}
