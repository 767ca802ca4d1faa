using System;
using UnityEngine;
/// <summary>
/// Steers a figure from device tilt and touch, adds a sine sway, and destroys "core" objects it
/// collides with. All parts are looked up by name every frame.
/// </summary>
[System.Serializable]
public class accelcontroller1 : UnityEngine.MonoBehaviour
{
    public int angular9;
    public int angular14;
    public object mypositionx;
    public object mypositionz;
    public int speed = 2;
    public int circularmov;
    public float time;
    public int t = 2;

    public void Start ()
    {
		// The float position is boxed into an object field, so it can only be read back with a
		// cast.
		mypositionx = transform.position.x;
		mypositionz = transform.position.z;
        
		UnityEngine.Debug.Log((mypositionx + " ") + mypositionz); }

    public void OnCollisionEnter (UnityEngine.Collision hit)
    {
		print(hit.gameObject.tag);
		if (hit.gameObject.tag == "core")
			Destroy(hit.gameObject);
	}

    /// <summary>
    /// Order matters: tilt and clamp first, then touch pose (which returns early), then rest pose
    /// and sway, which run only when no touch is held.
    /// </summary>
    public void Update ()
    {
		// Example: accel x 0.5 with t = 2 gives tilt 1, which turns the body 3 degrees this frame.
		float tilt = Input.acceleration.x * t;
		
		// Advances per frame, not per second, so the sway period depends on frame rate.
		time = time + 0.1f;
		// The int cast truncates toward zero: sin 0.9 gives 2.7, which becomes 2. Values are
		// -3..3, and ±3 occurs only at exact peaks.
		circularmov = (int)(Mathf.Sin(time) * 3);
		
		// Body and head turn in opposite directions for the same tilt.
		float angular1 = GameObject.Find("corpobasso").transform.localEulerAngles.y - tilt * 3;
        UnityEngine.Vector3 tempvec1 = GameObject.Find("corpobasso").transform.localEulerAngles;
        float tempfloat1 = angular1;
        tempvec1.y = tempfloat1;
        GameObject.Find("corpobasso").transform.localEulerAngles = tempvec1;
        
		float angular2 = GameObject.Find("testa").transform.localEulerAngles.y + tilt * 3;
        UnityEngine.Vector3 tempvec2 = GameObject.Find("testa").transform.localEulerAngles;
        float tempfloat2 = angular2;
        tempvec2.y = tempfloat2;
        GameObject.Find("testa").transform.localEulerAngles = tempvec2;
        
       	// Float division: a sway of 2 adds about 0.69 degrees of x per frame.
       	float angular3 = GameObject.Find("base").transform.localEulerAngles.x + circularmov/2.9f;
        UnityEngine.Vector3 tempvec3 = GameObject.Find("base").transform.localEulerAngles;
        float tempfloat3 = angular3;
        tempvec3.x = tempfloat3;
        GameObject.Find("base").transform.localEulerAngles = tempvec3;
        
        
        
        // localEulerAngles reads back in 0..360. A y strictly inside (45, 65) snaps to 45, which
        // caps the turn one way. The band only catches a frame step smaller than its 20-degree
        // width.
        if(!(GameObject.Find("corpobasso").transform.localEulerAngles.y >= 65)){
        	if(!(GameObject.Find("corpobasso").transform.localEulerAngles.y <= 45)){
	        	int angular4 = 45; 
   	        	UnityEngine.Vector3 tempvec4 = GameObject.Find("corpobasso").transform.localEulerAngles;
   		     	float tempfloat4 = angular4;
   		     	tempvec4.y = tempfloat4;
   	     		GameObject.Find("corpobasso").transform.localEulerAngles = tempvec4;
   	     	}
   	     }
        
        // A y strictly inside (310, 330) snaps to 330, which caps the other way at -30.
        if(!(GameObject.Find("corpobasso").transform.localEulerAngles.y <= 310)){
        	if(!(GameObject.Find("corpobasso").transform.localEulerAngles.y >= 330)){
	        	int angular5 = 330; 
   	        	UnityEngine.Vector3 tempvec5 = GameObject.Find("corpobasso").transform.localEulerAngles;
   		     	float tempfloat5 = angular5;
   		     	tempvec5.y = tempfloat5;
   	     		GameObject.Find("corpobasso").transform.localEulerAngles = tempvec5;
 	       	}
  	      }
        
        
        
        
        if(!(GameObject.Find("testa").transform.localEulerAngles.y >= 65)){
        	if(!(GameObject.Find("testa").transform.localEulerAngles.y <= 45)){
	        	int angular6 = 45; 
   	        	UnityEngine.Vector3 tempvec6 = GameObject.Find("testa").transform.localEulerAngles;
   		     	float tempfloat6 = angular6;
   		     	tempvec6.y = tempfloat6;
   	     		GameObject.Find("testa").transform.localEulerAngles = tempvec6;
   	     	}
   	     }
        
        if(!(GameObject.Find("testa").transform.localEulerAngles.y <= 310)){
        	if(!(GameObject.Find("testa").transform.localEulerAngles.y >= 330)){
	        	int angular7 = 330; 
   	        	UnityEngine.Vector3 tempvec7 = GameObject.Find("testa").transform.localEulerAngles;
   		     	float tempfloat7 = angular7;
   		     	tempvec7.y = tempfloat7;
   	     		GameObject.Find("testa").transform.localEulerAngles = tempvec7;
 	       	}
  	      }
		
		
		
 

// Only Moved or Stationary touches pose the limbs. Began and Ended fall through to the rest pose.
if (UnityEngine.Input.touchCount > 0)
{
if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved || UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Stationary)
{

// Screen y grows upward from the bottom, so this is the upper half. Screen.height / 2 uses integer
// division.
if (!(UnityEngine.Input.GetTouch(0).position.y < UnityEngine.Screen.height/2))
{
int angular8 = 35;
        UnityEngine.Vector3 tempvec8 = GameObject.Find("Bone_009").transform.localEulerAngles;
       float tempfloat8 = angular8;
       tempvec8.y = tempfloat8;
       GameObject.Find("Bone_009").transform.localEulerAngles = tempvec8;

       float mypositionz2 = 0.01f;
      UnityEngine.Vector3 tempvec33 = GameObject.Find("Bone_011").transform.localPosition;
       float tempfloat33 = mypositionz2;
       tempvec33.z = tempfloat33;
       GameObject.Find("Bone_011").transform.localPosition = tempvec33;

// 315 is -45 expressed in the 0..360 range.
int angular91 = (360 - 45);
        UnityEngine.Vector3 tempvec91 = GameObject.Find("Bone_011").transform.localEulerAngles;
       float tempfloat91 = angular91;
       tempvec91.y = tempfloat91;
       GameObject.Find("Bone_011").transform.localEulerAngles = tempvec91;

int angular142 = 35;
        UnityEngine.Vector3 tempvec142 = GameObject.Find("Bone_014").transform.localEulerAngles;
       float tempfloat142 = angular142;
       tempvec142.y = tempfloat142;
       GameObject.Find("Bone_014").transform.localEulerAngles = tempvec142;

       float mypositionz16 = 0.01f;
      UnityEngine.Vector3 tempvec153 = GameObject.Find("Bone_015").transform.localPosition;
       float tempfloat153 = mypositionz16;
       tempvec153.z = tempfloat153;
       GameObject.Find("Bone_015").transform.localPosition = tempvec153;

int angular151 = (105 + 20);
        UnityEngine.Vector3 tempvec152 = GameObject.Find("Bone_015").transform.localEulerAngles;
       float tempfloat152 = angular151;
       tempvec152.y = tempfloat152;
       GameObject.Find("Bone_015").transform.localEulerAngles = tempvec152;




}else{
int angular8 = -95;
        UnityEngine.Vector3 tempvec8 = GameObject.Find("Bone_009").transform.localEulerAngles;
       float tempfloat8 = angular8;
       tempvec8.y = tempfloat8;
       GameObject.Find("Bone_009").transform.localEulerAngles = tempvec8;

       float mypositionz2 = 0.01f;
      UnityEngine.Vector3 tempvec33 = GameObject.Find("Bone_011").transform.localPosition;
       float tempfloat33 = mypositionz2;
       tempvec33.z = tempfloat33;
       GameObject.Find("Bone_011").transform.localPosition = tempvec33;

int angular91 = 0;
        UnityEngine.Vector3 tempvec91 = GameObject.Find("Bone_011").transform.localEulerAngles;
       float tempfloat91 = angular91;
       tempvec91.y = tempfloat91;
       GameObject.Find("Bone_011").transform.localEulerAngles = tempvec91;

int angular142 = -95;
        UnityEngine.Vector3 tempvec142 = GameObject.Find("Bone_014").transform.localEulerAngles;
       float tempfloat142 = angular142;
       tempvec142.y = tempfloat142;
       GameObject.Find("Bone_014").transform.localEulerAngles = tempvec142;

       float mypositionz16 = 0.01f;
      UnityEngine.Vector3 tempvec153 = GameObject.Find("Bone_015").transform.localPosition;
       float tempfloat153 = mypositionz16;
       tempvec153.z = tempfloat153;
       GameObject.Find("Bone_015").transform.localPosition = tempvec153;

int angular151 = (175 + 10);
        UnityEngine.Vector3 tempvec152 = GameObject.Find("Bone_015").transform.localEulerAngles;
       float tempfloat152 = angular151;
       tempvec152.y = tempfloat152;
       GameObject.Find("Bone_015").transform.localEulerAngles = tempvec152;
}		

// Skips the rest pose and all sway while the touch is held.
return;
}
}




        
        // The rest pose is rewritten every untouched frame, so the limbs snap back at once rather
        // than easing.
        int angular10 = 0;
        UnityEngine.Vector3 tempvec10 = GameObject.Find("Bone_009").transform.localEulerAngles;
       float tempfloat10 = angular10;
       tempvec10.y = tempfloat10;
       GameObject.Find("Bone_009").transform.localEulerAngles = tempvec10;

       int angular9 = 0;
        UnityEngine.Vector3 tempvec9 = GameObject.Find("Bone_011").transform.localEulerAngles;
       float tempfloat9 = angular9;
       tempvec9.y = tempfloat9;
       GameObject.Find("Bone_011").transform.localEulerAngles = tempvec9;

       float mypositionz3 = 0;
      UnityEngine.Vector3 tempvec32 = GameObject.Find("Bone_011").transform.localPosition;
       float tempfloat32 = mypositionz3;
       tempvec32.z = tempfloat32;
       GameObject.Find("Bone_011").transform.localPosition = tempvec32;

        
        int angular14 = 0;
        UnityEngine.Vector3 tempvec14 = GameObject.Find("Bone_014").transform.localEulerAngles;
       float tempfloat14 = angular14;
       tempvec14.y = tempfloat14;
       GameObject.Find("Bone_014").transform.localEulerAngles = tempvec14;
       
       // 360 - 180 - 7 = 173.
       int angular15 = (360-180-7);
        UnityEngine.Vector3 tempvec15 = GameObject.Find("Bone_015").transform.localEulerAngles;
       float tempfloat15 = angular15;
       tempvec15.y = tempfloat15;
       GameObject.Find("Bone_015").transform.localEulerAngles = tempvec15;
       
       float mypositionz15 = 0;
      UnityEngine.Vector3 tempvec151 = GameObject.Find("Bone_015").transform.localPosition;
       float tempfloat151 = mypositionz15;
       tempvec151.z = tempfloat151;
       GameObject.Find("Bone_015").transform.localPosition = tempvec151;




		  // circularmov * 15 spans -45..45 degrees.
		  float angular11 = GameObject.Find("corpo").transform.localEulerAngles.y + circularmov * 15;
        UnityEngine.Vector3 tempvec11 = GameObject.Find("corpo").transform.localEulerAngles;
        float tempfloat11 = angular11;
        tempvec11.x = tempfloat11;
        GameObject.Find("corpo").transform.localEulerAngles = tempvec11;
        
		float angular21 = GameObject.Find("testa").transform.localEulerAngles.y - circularmov * 15;
        UnityEngine.Vector3 tempvec21 = GameObject.Find("testa").transform.localEulerAngles;
        float tempfloat21 = angular21;
        tempvec21.x = tempfloat21;
        GameObject.Find("testa").transform.localEulerAngles = tempvec21;
        
       	// Bone_009 y was just set to 0, so this leaves it equal to circularmov.
       	float angular31 = GameObject.Find("Bone_009").transform.localEulerAngles.y + circularmov;
        UnityEngine.Vector3 tempvec31 = GameObject.Find("Bone_009").transform.localEulerAngles;
        float tempfloat31 = angular31;
        tempvec31.y = tempfloat31;
        GameObject.Find("Bone_009").transform.localEulerAngles = tempvec31;
        
       	float angular141 = GameObject.Find("Bone_014").transform.localEulerAngles.y - circularmov;
        UnityEngine.Vector3 tempvec141 = GameObject.Find("Bone_014").transform.localEulerAngles;
        float tempfloat141 = angular141;
        tempvec141.y = tempfloat141;
        GameObject.Find("Bone_014").transform.localEulerAngles = tempvec141;
        
	        
		 

    }
}
