/*
 * Animates a rigged figure each frame from phone tilt, a sine-wave sway and the first touch, and
 * destroys any colliding object tagged "core". Update first turns the lower body and head in
 * opposite directions by the sideways acceleration. It then snaps their yaw out of two narrow
 * bands so they stop near 45 degrees one way and 330 the other, and rocks the base with the sway.
 * A held touch poses four bones by screen half and ends the frame early. Without one, the bones
 * return to rest and the body, head and two bones swing with the sway.
 */
using System;
using UnityEngine;
[System.Serializable]
public class accelcontroller1 : UnityEngine.MonoBehaviour
{
    public int angular9;
    public int angular14;
    public object mypositionx;
    public object mypositionz;
    public int speed = 2;
    /// <summary>
    /// Whole-degree sway step, recomputed each frame from time; the int cast truncates toward zero,
    /// so a sine of 0.9 gives 2.7 and stores 2.
    /// </summary>
    public int circularmov;
    /// <summary>
    /// Sway phase, advanced by 0.1 per frame rather than per second, so one full sine cycle takes
    /// about 63 frames (2π / 0.1).
    /// </summary>
    public float time;
    /// <summary>
    /// Multiplier on sideways acceleration; with the further ×3 below, each unit of acceleration.x
    /// turns the lower body and head 6 degrees per frame.
    /// </summary>
    public int t = 2;

    /// <summary>
    /// Logs the starting world x and z; the fields are object, so the floats are boxed and turned
    /// to text by the concatenation.
    /// </summary>
    public void Start ()
    {
		mypositionx = transform.position.x;
		mypositionz = transform.position.z;
        
		UnityEngine.Debug.Log((mypositionx + " ") + mypositionz); }

    /// <summary>
    /// Prints every colliding object's tag but destroys only the one tagged "core".
    /// </summary>
    public void OnCollisionEnter (UnityEngine.Collision hit)
    {
		print(hit.gameObject.tag);
		if (hit.gameObject.tag == "core")
			Destroy(hit.gameObject);
	}

    public void Update ()
    {
		// Sideways tilt, e.g. acceleration.x 0.5 × 2 = 1, which becomes a 3 degree turn below.
		float tilt = Input.acceleration.x * t;
		
		time = time + 0.1f;
		circularmov = (int)(Mathf.Sin(time) * 3);
		
        // Euler angles are copied, edited and written back because Vector3 is a struct and the
        // transform property returns a copy. The lower body turns against the tilt, the head with
        // it. Each named object must be active in the scene, or Find returns null and the access
        // throws.
        UnityEngine.Vector3 tempvec1 = GameObject.Find("corpobasso").transform.localEulerAngles;
        tempvec1.y = GameObject.Find("corpobasso").transform.localEulerAngles.y - tilt * 3;
        GameObject.Find("corpobasso").transform.localEulerAngles = tempvec1;
        
        UnityEngine.Vector3 tempvec2 = GameObject.Find("testa").transform.localEulerAngles;
        tempvec2.y = GameObject.Find("testa").transform.localEulerAngles.y + tilt * 3;
        GameObject.Find("testa").transform.localEulerAngles = tempvec2;
        
        UnityEngine.Vector3 tempvec3 = GameObject.Find("base").transform.localEulerAngles;
        // Base pitch accumulates circularmov / 2.9 per frame, e.g. 2 / 2.9 ≈ 0.69 degrees, so it
        // rocks back and forth with the sine rather than being set to an angle.
        tempvec3.x = GameObject.Find("base").transform.localEulerAngles.x + circularmov/2.9f;
        GameObject.Find("base").transform.localEulerAngles = tempvec3;
        
        
        
        // localEulerAngles.y reads back in 0 to 360, so a turn just past 45 lands in the open band
        // 45 to 65 and is snapped to 45; e.g. 50 becomes 45, while 65 to 310 is left alone. This
        // acts as a stop only while one frame's turn stays under the 20 degree band width.
        if(!(GameObject.Find("corpobasso").transform.localEulerAngles.y >= 65)){
        	if(!(GameObject.Find("corpobasso").transform.localEulerAngles.y <= 45)){
   	        	UnityEngine.Vector3 tempvec4 = GameObject.Find("corpobasso").transform.localEulerAngles;
   		     	tempvec4.y = 45;
   	     		GameObject.Find("corpobasso").transform.localEulerAngles = tempvec4;
   	     	}
   	     }
        
        // Mirror stop on the other side: a yaw in the band 310 to 330, just past -30, is set to
        // 330, e.g. 320 becomes 330.
        if(!(GameObject.Find("corpobasso").transform.localEulerAngles.y <= 310)){
        	if(!(GameObject.Find("corpobasso").transform.localEulerAngles.y >= 330)){
   	        	UnityEngine.Vector3 tempvec5 = GameObject.Find("corpobasso").transform.localEulerAngles;
   		     	tempvec5.y = 330;
   	     		GameObject.Find("corpobasso").transform.localEulerAngles = tempvec5;
 	       	}
  	      }
        
        
        
        
        // Same two stops for the head, applied after its tilt turn in the same frame.
        if(!(GameObject.Find("testa").transform.localEulerAngles.y >= 65)){
        	if(!(GameObject.Find("testa").transform.localEulerAngles.y <= 45)){
   	        	UnityEngine.Vector3 tempvec6 = GameObject.Find("testa").transform.localEulerAngles;
   		     	tempvec6.y = 45;
   	     		GameObject.Find("testa").transform.localEulerAngles = tempvec6;
   	     	}
   	     }
        
        if(!(GameObject.Find("testa").transform.localEulerAngles.y <= 310)){
        	if(!(GameObject.Find("testa").transform.localEulerAngles.y >= 330)){
   	        	UnityEngine.Vector3 tempvec7 = GameObject.Find("testa").transform.localEulerAngles;
   		     	tempvec7.y = 330;
   	     		GameObject.Find("testa").transform.localEulerAngles = tempvec7;
 	       	}
  	      }
		
		
		
 

// Only the first touch is used, and only while held (Moved or Stationary); a touch in its Began or
// Ended frame falls through to the rest pose below.
if (UnityEngine.Input.touchCount > 0)
{
if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved || UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Stationary)
{

// Touch y is measured from the screen bottom, so this branch is the upper half; integer halving
// puts y 540 on a 1080-pixel screen into it.
if (!(UnityEngine.Input.GetTouch(0).position.y < UnityEngine.Screen.height/2))
{
        // Upper-half pose: Bone_009 and Bone_014 at 35 degrees, Bone_011 at 315 and Bone_015 at
        // 125, with both end bones pushed 0.01 along local z.
        UnityEngine.Vector3 tempvec8 = GameObject.Find("Bone_009").transform.localEulerAngles;
       tempvec8.y = 35;
       GameObject.Find("Bone_009").transform.localEulerAngles = tempvec8;

      UnityEngine.Vector3 tempvec33 = GameObject.Find("Bone_011").transform.localPosition;
       tempvec33.z = 0.01f;
       GameObject.Find("Bone_011").transform.localPosition = tempvec33;

        UnityEngine.Vector3 tempvec91 = GameObject.Find("Bone_011").transform.localEulerAngles;
       tempvec91.y = (360 - 45);
       GameObject.Find("Bone_011").transform.localEulerAngles = tempvec91;

        UnityEngine.Vector3 tempvec142 = GameObject.Find("Bone_014").transform.localEulerAngles;
       tempvec142.y = 35;
       GameObject.Find("Bone_014").transform.localEulerAngles = tempvec142;

      UnityEngine.Vector3 tempvec153 = GameObject.Find("Bone_015").transform.localPosition;
       tempvec153.z = 0.01f;
       GameObject.Find("Bone_015").transform.localPosition = tempvec153;

        UnityEngine.Vector3 tempvec152 = GameObject.Find("Bone_015").transform.localEulerAngles;
       tempvec152.y = (105 + 20);
       GameObject.Find("Bone_015").transform.localEulerAngles = tempvec152;




}else{
        // Lower-half pose: -95 is stored and later read back as 265; Bone_011 goes to 0 and
        // Bone_015 to 185, with the same 0.01 z offset.
        UnityEngine.Vector3 tempvec8 = GameObject.Find("Bone_009").transform.localEulerAngles;
       tempvec8.y = -95;
       GameObject.Find("Bone_009").transform.localEulerAngles = tempvec8;

      UnityEngine.Vector3 tempvec33 = GameObject.Find("Bone_011").transform.localPosition;
       tempvec33.z = 0.01f;
       GameObject.Find("Bone_011").transform.localPosition = tempvec33;

        UnityEngine.Vector3 tempvec91 = GameObject.Find("Bone_011").transform.localEulerAngles;
       tempvec91.y = 0;
       GameObject.Find("Bone_011").transform.localEulerAngles = tempvec91;

        UnityEngine.Vector3 tempvec142 = GameObject.Find("Bone_014").transform.localEulerAngles;
       tempvec142.y = -95;
       GameObject.Find("Bone_014").transform.localEulerAngles = tempvec142;

      UnityEngine.Vector3 tempvec153 = GameObject.Find("Bone_015").transform.localPosition;
       tempvec153.z = 0.01f;
       GameObject.Find("Bone_015").transform.localPosition = tempvec153;

        UnityEngine.Vector3 tempvec152 = GameObject.Find("Bone_015").transform.localEulerAngles;
       tempvec152.y = (175 + 10);
       GameObject.Find("Bone_015").transform.localEulerAngles = tempvec152;
}		

// Leaving here skips the rest pose and the sway, so the held pose is not overwritten this frame.
return;
}
}




        
        // No held touch: every frame the four bones return to rest, Bone_015 at 173 degrees, and
        // the z offsets are cleared.
        UnityEngine.Vector3 tempvec10 = GameObject.Find("Bone_009").transform.localEulerAngles;
       tempvec10.y = 0;
       GameObject.Find("Bone_009").transform.localEulerAngles = tempvec10;

        UnityEngine.Vector3 tempvec9 = GameObject.Find("Bone_011").transform.localEulerAngles;
       tempvec9.y = 0;
       GameObject.Find("Bone_011").transform.localEulerAngles = tempvec9;

      UnityEngine.Vector3 tempvec32 = GameObject.Find("Bone_011").transform.localPosition;
       tempvec32.z = 0;
       GameObject.Find("Bone_011").transform.localPosition = tempvec32;

        
        UnityEngine.Vector3 tempvec14 = GameObject.Find("Bone_014").transform.localEulerAngles;
       tempvec14.y = 0;
       GameObject.Find("Bone_014").transform.localEulerAngles = tempvec14;
       
        UnityEngine.Vector3 tempvec15 = GameObject.Find("Bone_015").transform.localEulerAngles;
       tempvec15.y = (360-180-7);
       GameObject.Find("Bone_015").transform.localEulerAngles = tempvec15;
       
      UnityEngine.Vector3 tempvec151 = GameObject.Find("Bone_015").transform.localPosition;
       tempvec151.z = 0;
       GameObject.Find("Bone_015").transform.localPosition = tempvec151;




        // x is set from the current y plus the sway, e.g. y 10 and circularmov 2 give x 40; the
        // head uses the opposite sign.
        UnityEngine.Vector3 tempvec11 = GameObject.Find("corpo").transform.localEulerAngles;
        tempvec11.x = GameObject.Find("corpo").transform.localEulerAngles.y + circularmov * 15;
        GameObject.Find("corpo").transform.localEulerAngles = tempvec11;
        
        UnityEngine.Vector3 tempvec21 = GameObject.Find("testa").transform.localEulerAngles;
        tempvec21.x = GameObject.Find("testa").transform.localEulerAngles.y - circularmov * 15;
        GameObject.Find("testa").transform.localEulerAngles = tempvec21;
        
        UnityEngine.Vector3 tempvec31 = GameObject.Find("Bone_009").transform.localEulerAngles;
        // Bone_009 was just reset to 0, so this leaves its yaw equal to circularmov, and Bone_014
        // at its negative, e.g. -2 reading back as 358.
        tempvec31.y = GameObject.Find("Bone_009").transform.localEulerAngles.y + circularmov;
        GameObject.Find("Bone_009").transform.localEulerAngles = tempvec31;
        
        UnityEngine.Vector3 tempvec141 = GameObject.Find("Bone_014").transform.localEulerAngles;
        tempvec141.y = GameObject.Find("Bone_014").transform.localEulerAngles.y - circularmov;
        GameObject.Find("Bone_014").transform.localEulerAngles = tempvec141;
        
	        
		 

    }
}
