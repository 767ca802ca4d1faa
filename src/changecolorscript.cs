/*
 * Drives colour fades on this object's first three materials and on the first material of the
 * object named Torus_MeshPart0, through Fade.use.Colors coroutines. Start records the starting
 * colours and, while the shared intro flag is set, runs a fade of duration 10 on each material
 * with white or red. Update then watches four flags. go repeats a short flash every freq seconds,
 * go2 and go3 run once on the torus and clear themselves, and comeback fades back to the recorded
 * colours after freq_back seconds. The flags and most periods are static, so every instance shares
 * them.
 */
using System;
using UnityEngine;
[System.Serializable]
public class changecolorscript : UnityEngine.MonoBehaviour
{
    public float mysecond;
    public float mysecond2;
    public float mysecond3;
    public float mysecond_back;
    /// <summary>
    /// Static, so shared by every instance and not saved with the component; freq is the go period
    /// in seconds, freq2 the go2 delay and freq3 how long go3 holds green.
    /// </summary>
    [System.NonSerialized]
    public static int freq = 1;
    [System.NonSerialized]
    public static float freq2 = 0.1f;
    [System.NonSerialized]
    public static int freq3 = 10;
    /// <summary>
    /// Trigger flags read in Update; Start clears go, go2 and go3 but leaves comeback as it was.
    /// </summary>
    [System.NonSerialized]
    public static bool go;
    [System.NonSerialized]
    public static bool go2;
    [System.NonSerialized]
    public static bool go3;
    [System.NonSerialized]
    public static bool comeback;
    /// <summary>
    /// Per-instance comeback delay in seconds, editable in the inspector unlike the static periods.
    /// </summary>
    public int freq_back = 3;
    public bool go_back;
    [System.NonSerialized]
    public static bool intro = true;
    /// <summary>
    /// Torus colour captured when a go3 run begins, boxed as object and unboxed when the run ends.
    /// </summary>
    public object oldcolor;
    public Color original1;
    public Color original2;
    public Color original3;
    public Color original4;
    public Color original5;

    public void Start ()
    {
        go = false;
        go2 = false;
        go3 = false;

                
        // Read before the intro fades start, so these are the colours comeback later returns to.
        original1 = GetComponent<Renderer>().materials[0].color;
        original2 = GetComponent<Renderer>().materials[1].color;
        original3 = GetComponent<Renderer>().materials[2].color;
        original4 = GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0].color;
        
        if(intro){
        StartCoroutine(Fade.use.Colors(GetComponent<Renderer>().materials[1], Color.white, GetComponent<Renderer>().materials[1].color, 10, EaseType.InOut));
		StartCoroutine(Fade.use.Colors(GetComponent<Renderer>().materials[0], Color.white, GetComponent<Renderer>().materials[0].color, 10, EaseType.InOut));
		StartCoroutine(Fade.use.Colors(GetComponent<Renderer>().materials[2], Color.red, GetComponent<Renderer>().materials[2].color, 10, EaseType.InOut));
		}
		
		}

    public void Update ()
    {
		if(go){
		// Timer runs only while go is set and is zeroed on firing, so any overshoot is dropped:
		// 1.02 s becomes 0 and the next flash waits a full period again.
		mysecond += Time.deltaTime;
		if(mysecond >= freq){
		      
		StartCoroutine(Fade.use.Colors(GetComponent<Renderer>().materials[1], Color.white, GetComponent<Renderer>().materials[1].color, 0.5f, EaseType.InOut));
		StartCoroutine(Fade.use.Colors(GetComponent<Renderer>().materials[0], Color.white, GetComponent<Renderer>().materials[0].color, 0.5f, EaseType.InOut));
		StartCoroutine(Fade.use.Colors(GetComponent<Renderer>().materials[2], Color.red, GetComponent<Renderer>().materials[2].color, 0.5f, EaseType.InOut));
		
		mysecond = 0;
		}
		}
		
		// One-shot: after freq2 seconds a single red fade runs on the torus, then go2 clears
		// itself.
		if(go2){
		mysecond2 += Time.deltaTime;
		if(mysecond2 >= freq2){
		StartCoroutine(Fade.use.Colors(GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0], Color.red, GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0].color, 0.5f, EaseType.InOut));
		
		mysecond2 = 0;
		go2 = false;
		}
		}
		
		if(go3){
		// mysecond3 is 0 only on the first frame of a run, since it is reset when the run ends, so
		// the colour is captured once per run.
		if(mysecond3 == 0)oldcolor =  GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0].color;
		mysecond3 += Time.deltaTime;
	
		// A new green fade coroutine starts on every frame of the run, about one per frame for
		// freq3 = 10 seconds.
		StartCoroutine(Fade.use.Colors(GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0], GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0].color, Color.green, 0.5f, EaseType.InOut));

		if(mysecond3 >= freq3){
		
		StartCoroutine(Fade.use.Colors(GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0], Color.green, (Color)oldcolor, 0.5f, EaseType.InOut));
		
		
		mysecond3 = 0;
		go3 = false;
		}
		}
		
		
		
		// After freq_back seconds, fades the torus and materials 1 and 2 back to their Start
		// colours and clears the flag; material 0 is not changed here.
		if(comeback){
		
		mysecond_back += Time.deltaTime;
		
		if(mysecond_back >= freq_back){
		StartCoroutine(Fade.use.Colors(GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0], GameObject.Find("Torus_MeshPart0").GetComponent<Renderer>().materials[0].color, original4, 0.5f, EaseType.InOut));
		
		StartCoroutine(Fade.use.Colors(GetComponent<Renderer>().materials[1], GetComponent<Renderer>().materials[1].color, original2, 0.5f, EaseType.InOut));
		StartCoroutine(Fade.use.Colors(GetComponent<Renderer>().materials[2], GetComponent<Renderer>().materials[2].color, original3, 0.5f, EaseType.InOut));
				
		mysecond_back = 0;
		
		comeback = false;
		}
		
		
		}
		
		
    }
}
