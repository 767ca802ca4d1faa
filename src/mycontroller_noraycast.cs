/*
 * Drives a physics car: a countdown at scene start, then per-frame thrust, boost, jumps, steering
 * and HUD text. Update runs a two-state machine on start. While start is 0, mysec2 counts down and
 * writes 3, 2, 1 and Start to gdisplaydata, then start becomes 1 and the in-game block runs every
 * frame from then on. That block shares f as both the thrust per frame and the speed shown, involo
 * as the airborne flag kept by collisions, gdatav as the jump charge count, and isPause, which
 * OnGUI turns into Time.timeScale. Steering ends each frame by clamping and re-centring the front
 * wheels and the camera through their Euler angles.
 */
using System;
using UnityEngine;

[System.Serializable]
public class mycontroller_noraycast : MonoBehaviour {

	public float distToGround;
	/// <summary>
	/// Forward force applied per frame and the speed shown on the HUD. Greenballs add 50, boost
	/// adds 0.5 a frame up to 400, and without boost it falls back toward of.
	/// </summary>
	public float f = 301;
	/// <summary>
	/// Resting value that f decays back to while neither a touch nor Fire1 is held.
	/// </summary>
	public float of = 301;
	/// <summary>
	/// Scales the horizontal axis and the accelerometer x into steering, so a tilt reading of 1
	/// gives 7.
	/// </summary>
	public float t = 7;

	// Vars
	public float mysec;
	/// <summary>
	/// Seconds left in the start countdown. The race begins once it reaches 1, about 14 seconds of
	/// scaled time after the scene starts.
	/// </summary>
	public float mysec2 = 15;
	public int mymin;
	
	public bool joypad;
	public float[] axisInput = new float[4];
	
	/// <summary>
	/// 0 while counting down and 1 once racing. Update checks it to choose which block to run.
	/// </summary>
	public int start;
	
	
	/// <summary>
	/// Degrees per frame by which the front wheels are eased back toward straight when tilt is
	/// small.
	/// </summary>
	public int ret = 1;
	/// <summary>
	/// Degrees per frame by which the camera roll is eased back toward level.
	/// </summary>
	public float ret2 = 0.5f;

	
	/// <summary>
	/// Jump charges. Each frame that a jump fires spends one, and the HUD shows one bar for every
	/// whole ten.
	/// </summary>
	public int gdatav = 110;
	
	/// <summary>
	/// True while airborne. A Terrain hit clears it, and body yaw is applied only while it is
	/// false.
	/// </summary>
	public bool involo;
	
	public Rect MainMenu;
	public bool isPause;
	
	[System.NonSerialized] public static int score;
	

    public void Start()
    {
        // Half of the collider's height, read from its world bounds at start.
        distToGround = collider.bounds.extents.y;
        MainMenu = new Rect(10, 10, Screen.width - 20, Screen.height - 20);

    }

    public void OnCollisionEnter(Collision hit)
    {
        print(hit.gameObject.tag);
        // A greenball adds 50 to f, which raises both thrust and the speed readout.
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
    }


    public void OnCollisionExit(Collision hit)
    {
    }

    public void OnGUI()
    {

        if (isPause)
        {
            // timeScale 0 makes Time.deltaTime 0, so physics, the countdown and the race clock all
            // freeze while the menu is open.
            GUI.Window(0, MainMenu, id => TheMainMenu(), "Pause Menu");
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Each GUILayout.Button returns true on the event it is clicked, so its action runs once. Main
    /// Menu loads scene intro2, and Restart reloads the current scene by build index.
    /// </summary>
    public void TheMainMenu()
    {
        var style = new GUIStyle(GUI.skin.button);
        style.fontSize = 40;
        var font = Resources.Load("Technonomicon", typeof(Font)) as Font;
        style.font = font;
        style.normal.textColor = Color.cyan;

        if (GUILayout.Button("Main Menu", style))
        {
            Application.LoadLevel("intro2");
        }

        //Restart level if the button is pressed
        if (GUILayout.Button("Restart", style))
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        if (GUILayout.Button("Play", style))
        {
            // Clearing isPause lets the next OnGUI restore timeScale 1 and close the window.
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

    public void Update()
    {
        // && binds tighter than ||, so Exit alone pauses. A touch pauses only if held or moving in
        // the left quarter of the screen above its bottom quarter. On 1920x1080, a touch at
        // (300,600) passes because 600 > 270 and 300 < 480.
        if (Input.GetButton("Exit") || Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved) && !(Input.GetTouch(0).position.y <= Screen.height / 4) && !(Input.GetTouch(0).position.x >= Screen.width / 4) && !isPause)
        {
            isPause = true;
        }

        //
        //// Countdown starter
        if (start == 0)
        {
            // Counts down in scaled time, so the countdown stops while paused.
            mysec2 -= Time.deltaTime;

            // Each window shows one label. Between 5 and 4 no branch matches, so "3" stays up
            // until 4 is crossed, and above 6 the text is left as it is.
            if (mysec2 >= 5 && mysec2 < 6)
            {
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).text = "|||  3  |||";
            }
            if (mysec2 >= 3 && mysec2 < 4)
            {
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).text = "||   2   ||";
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).color = Color.magenta;
            }
            if (mysec2 >= 2 && mysec2 < 3)
            {
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).text = "|     1     |";
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).color = Color.yellow;
            }
            if (mysec2 >= 1 && mysec2 < 2)
            {
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).text = "Start";
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).color = Color.green;
            }
            if (mysec2 <= 1)
            {
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).text = "";
                (GameObject.Find("gdisplaydata").GetComponent(typeof(TextMesh)) as TextMesh).color = Color.cyan;
                // From the next frame the in-game block runs instead and the countdown stops.
                start = 1;
                mysec = 0;
            }

        }
        //
        //// in Game stuffs
        if (start == 1)
        {
            // Build index 4 re-enables the SeekSteer on veicle2 every frame of the race.
            if (Application.loadedLevel == 4)
            {
                (GameObject.Find("veicle2").GetComponent(typeof(SeekSteer)) as SeekSteer).enabled = true;
            }
            mysec += Time.deltaTime;
            // The clock rolls over at 60, keeping the part past it. The seconds are shown unpadded,
            // so 1 minute 5 seconds reads "1:5".
            if (mysec >= 60)
            {
                mysec -= 60;
                mymin += 1;
            }

            //// GUI TEXTS

            (GameObject.Find("gspeed_data").GetComponent(typeof(TextMesh)) as TextMesh).text = "||||" + Mathf.Floor(f - 300) + "|||||";
            (GameObject.Find("gtime_data").GetComponent(typeof(TextMesh)) as TextMesh).text = mymin + ":" + Mathf.Floor(mysec);
            // The bar has one pipe per whole ten charges, so 110 gives 11 pipes and 109 gives 10.
            string theData = "";
            for (var l = 0; l < gdatav / 10; l++)
            {
                theData = theData + "|";
            }
            (GameObject.Find("gdata_data").GetComponent(typeof(TextMesh)) as TextMesh).text = theData;

            //// MOVIMENTO VEICOLO

            //Retromarcia
            float v = Input.GetAxis("Vertical") * f;

            // Laterale
            float h = Input.GetAxis("Horizontal") * t;
            

            // Applicazione di direzioni e velocita
            this.rigidbody.AddRelativeForce(0, 0, v);
            // Body yaw follows the stick only on the ground. A full stick of 7 turns the car 3.5
            // degrees a frame.
            if (!involo)
            {
                this.transform.Rotate(0, h * 0.5f, 0);
            }

            // The front wheels turn with the stick even in the air.
            this.transform.Find("ruotedavanti").Rotate(0, h * 0.5f, 0);
            this.transform.Find("ruotedavanti1").Rotate(0, h * 0.5f, 0);

            // Accelerometro
            float y = Input.acceleration.y * f;
            // Tilt steering value used by the touch block and by the re-centring test below.
            float x = Input.acceleration.x * t;

            // Axis Pad ( Axis 1 per PS e Axis 2 per Xbox )
            axisInput[0] = Input.GetAxis("Axis 1");
            axisInput[1] = Input.GetAxis("Axis 2");


            // Fire2 pushes backward with the same force that Fire1 pushes forward.
            if (Input.GetButton("Fire2"))
            {
                this.rigidbody.AddRelativeForce(0, 0, -f);
            }

            var fire1 = Input.GetButton("Fire1");
            if (fire1)
            {
                this.rigidbody.AddRelativeForce(0, 0, f);
            }

            if (Input.touchCount > 0 || fire1)
            {
                // Any touch or Fire1 counts as boost, adding 0.5 a frame until f is capped at 400.
                f += 0.5f;
                if (!(f <= 400))
                {
                    f = 400;
                }
                // The blue light grows by f/200 a frame, about 1.5 at f 301, and stops growing
                // once its range reaches 50.
                if (!(GameObject.Find("bluelight").light.range >= 50))
                {
                    GameObject.Find("bluelight").light.range = GameObject.Find("bluelight").light.range + f / 200;
                }

            }
            else if (Input.touchCount == 0 || !fire1)
            {
                // Decays in steps of 1 while f is above of, so it can settle below of: 301.5 drops
                // to 300.5 and stays.
                if (!(f <= of))
                {
                    f -= 1;
                }

                // Without boost the range drops by f/20 a frame, about 15 at f 301, down to 0, so
                // the light fades much faster than it grows.
                GameObject.Find("bluelight").light.range = Mathf.Max(0, GameObject.Find("bluelight").light.range - f / 20);
            }

            // // Explosion by joypad or touch

            var fire3 = Input.GetButton("Fire3");
            var exploded = false;
            float power = 355;
            float radius = 200;
            var explosionPos = transform.position;
            // A jump fires on Fire3 or on a touch held or moving anywhere above the bottom quarter
            // of the screen, so a touch in the pause zone also jumps.
            if (fire3 || Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved) && !(Input.GetTouch(0).position.y <= Screen.height / 4))
            {

                // One charge is spent each frame that the input is held, so 110 charges last 110
                // frames.
                if (gdatav > 0 && !isPause)
                {
                    // AddExplosionForce takes force, position, radius and upward modifier in that
                    // order, so this applies a force of 355 with a radius of 200, centred on the
                    // car itself with an upward modifier of 1.
                    this.rigidbody.AddExplosionForce(power, explosionPos, radius, 1);
                    (GameObject.Find("gpush").GetComponent(typeof(TextMesh)) as TextMesh).text = "[EXPL]";
                    exploded = true;
                    gdatav--;
                }
            }

            // gpush shows the input mode, except on a frame that jumped, which keeps "[EXPL]".
            if (Input.GetJoystickNames().Length > 0) {
                joypad = true;
                if (!exploded) (GameObject.Find("gpush").GetComponent(typeof(TextMesh)) as TextMesh).text = "[GPAD]";

            } else {
                joypad = false;
                if (!exploded) (GameObject.Find("gpush").GetComponent(typeof(TextMesh)) as TextMesh).text = "[PUSH]";

            }

            //// STEERING

            if (Input.touchCount > 0)
            {
                // A held touch drives forward with force f and steers by tilt: the wheels turn x *
                // 1.8 and, on the ground, the body turns x * 1.5 degrees a frame.
                if (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    this.rigidbody.AddRelativeForce(0, 0, f);
                    var NewYpos = this.transform.Find("ruotedavanti").localEulerAngles;
                    NewYpos.y = this.transform.Find("ruotedavanti").localEulerAngles.y + x * 1.8f;
                    this.transform.Find("ruotedavanti").localEulerAngles = NewYpos;

                    var NewYpos2 = this.transform.Find("ruotedavanti1").localEulerAngles;
                    NewYpos2.y = this.transform.Find("ruotedavanti1").localEulerAngles.y + x * 1.8f;
                    this.transform.Find("ruotedavanti1").localEulerAngles = NewYpos2;

                    // The camera rolls against the tilt only when no joypad is detected.
                    if (!joypad)
                    {
                        var NewYpos5 = this.transform.Find("Main Camera").localEulerAngles;
                        NewYpos5.z = this.transform.Find("Main Camera").localEulerAngles.z - x;
                        this.transform.Find("Main Camera").localEulerAngles = NewYpos5;

                    }
                    if (!involo)
                    {
                        this.transform.Rotate(0, x * 1.5f, 0);
                    }
                }
            }

            // Limiti Steering Ruotaeavanti
            if (!(this.transform.Find("ruotedavanti").localEulerAngles.y <= 35))
            {
                // Euler y reads from 0 to 360, so right turns sit just above 0 and left turns just
                // below 360. Angles between 35 and 50 snap to 35, so 42 becomes 35, and wider
                // angles are left alone.
                if (!(this.transform.Find("ruotedavanti").localEulerAngles.y >= 50))
                {
                    var NewYpos7 = this.transform.Find("ruotedavanti").localEulerAngles;
                    NewYpos7.y = 35;
                    this.transform.Find("ruotedavanti").localEulerAngles = NewYpos7;
                }
            }
            if (!(this.transform.Find("ruotedavanti").localEulerAngles.y >= 320))
            {
                // Angles between 310 and 320 snap to 320, giving a left limit of 40 degrees, so
                // 315 becomes 320.
                if (!(this.transform.Find("ruotedavanti").localEulerAngles.y <= 310))
                {
                    var NewYpos8 = this.transform.Find("ruotedavanti").localEulerAngles;
                    NewYpos8.y = 320;
                    this.transform.Find("ruotedavanti").localEulerAngles = NewYpos8;
                }
            }


            // Limiti Steering Ruotaeavanti1
            if (!(this.transform.Find("ruotedavanti1").localEulerAngles.y <= 35))
            {
                // The same 35-degree right limit for the second front wheel.
                if (!(this.transform.Find("ruotedavanti1").localEulerAngles.y >= 50))
                {
                    var NewYpos9 = this.transform.Find("ruotedavanti1").localEulerAngles;
                    NewYpos9.y = 35;
                    this.transform.Find("ruotedavanti1").localEulerAngles = NewYpos9;
                }
            }
            if (!(this.transform.Find("ruotedavanti1").localEulerAngles.y >= 320))
            {
                // The same 320 left limit for the second front wheel.
                if (!(this.transform.Find("ruotedavanti1").localEulerAngles.y <= 310))
                {
                    var NewYpos10 = this.transform.Find("ruotedavanti1").localEulerAngles;
                    NewYpos10.y = 320;
                    this.transform.Find("ruotedavanti1").localEulerAngles = NewYpos10;
                }
            }

            // Limiti Steering Maincamera
            if (!(this.transform.Find("Main Camera").localEulerAngles.z <= 25))
            {
                // Camera roll between 25 and 50 snaps to 25.
                if (!(this.transform.Find("Main Camera").localEulerAngles.z >= 50))
                {
                    var NewYpos11 = this.transform.Find("Main Camera").localEulerAngles;
                    NewYpos11.z = 25;
                    this.transform.Find("Main Camera").localEulerAngles = NewYpos11;
                }
            }
            if (!(this.transform.Find("Main Camera").localEulerAngles.z >= 330))
            {
                // Camera roll between 310 and 330 snaps to 330.
                if (!(this.transform.Find("Main Camera").localEulerAngles.z <= 310))
                {
                    var NewYpos12 = this.transform.Find("Main Camera").localEulerAngles;
                    NewYpos12.z = 330;
                    this.transform.Find("Main Camera").localEulerAngles = NewYpos12;
                }
            }

            // Reset angoli
            if (!(Mathf.Abs(x) >= 15))
            {
                // Steering Ruotaeavanti
                if (!(this.transform.Find("ruotedavanti").localEulerAngles.y <= 1))
                {
                    // The re-centring runs while |x| is under 15, a tilt reading below about 2.1.
                    // Wheels in (1, 40] lose ret each frame, so 35 reaches 1 after 34 frames.
                    if (!(this.transform.Find("ruotedavanti").localEulerAngles.y > 40))
                    {
                        var NewYpos13 = this.transform.Find("ruotedavanti").localEulerAngles;
                        NewYpos13.y = this.transform.Find("ruotedavanti").localEulerAngles.y - ret;
                        this.transform.Find("ruotedavanti").localEulerAngles = NewYpos13;
                    }
                }


                if (!(this.transform.Find("ruotedavanti").localEulerAngles.y < 310))
                {
                    // Wheels in [310, 359) gain ret each frame until they reach 359.
                    if (!(this.transform.Find("ruotedavanti").localEulerAngles.y >= 359))
                    {
                        var NewYpos14 = this.transform.Find("ruotedavanti").localEulerAngles;
                        NewYpos14.y = this.transform.Find("ruotedavanti").localEulerAngles.y + ret;
                        this.transform.Find("ruotedavanti").localEulerAngles = NewYpos14;
                    }
                }
                // Steering Ruotaeavanti1
                if (!(this.transform.Find("ruotedavanti1").localEulerAngles.y <= 1))
                {
                    // Same right-side re-centring for the second front wheel.
                    if (!(this.transform.Find("ruotedavanti1").localEulerAngles.y > 40))
                    {
                        var NewYpos15 = this.transform.Find("ruotedavanti1").localEulerAngles;
                        NewYpos15.y = this.transform.Find("ruotedavanti1").localEulerAngles.y - ret;
                        this.transform.Find("ruotedavanti1").localEulerAngles = NewYpos15;
                    }
                }


                if (!(this.transform.Find("ruotedavanti1").localEulerAngles.y < 310))
                {
                    // Same left-side re-centring for the second front wheel.
                    if (!(this.transform.Find("ruotedavanti1").localEulerAngles.y >= 359))
                    {
                        var NewYpos16 = this.transform.Find("ruotedavanti1").localEulerAngles;
                        NewYpos16.y = this.transform.Find("ruotedavanti1").localEulerAngles.y + ret;
                        this.transform.Find("ruotedavanti1").localEulerAngles = NewYpos16;
                    }
                }
                //Steering camera
                if (!(this.transform.Find("Main Camera").localEulerAngles.z <= 300))
                {
                    // Roll in (300, 358) gains 0.5 a frame, so 330 reaches 358 after 56 frames.
                    if (!(this.transform.Find("Main Camera").localEulerAngles.z >= 358))
                    {
                        var NewYpos = this.transform.Find("Main Camera").localEulerAngles;
                        NewYpos.z = this.transform.Find("Main Camera").localEulerAngles.z + ret2;
                        this.transform.Find("Main Camera").localEulerAngles = NewYpos;
                    }
                }
                if (!(this.transform.Find("Main Camera").localEulerAngles.z <= 2))
                {
                    // Roll in (2, 55) loses 0.5 a frame until it is at or below 2.
                    if (!(this.transform.Find("Main Camera").localEulerAngles.z >= 55))
                    {
                        var NewYpos3 = this.transform.Find("Main Camera").localEulerAngles;
                        NewYpos3.z = this.transform.Find("Main Camera").localEulerAngles.z - ret2;
                        this.transform.Find("Main Camera").localEulerAngles = NewYpos3;
                    }
                }


            }
        }
    }
}
