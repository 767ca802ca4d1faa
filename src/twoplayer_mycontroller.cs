using UnityEngine;

/// <summary>
/// Drives a vehicle from axes, joystick and touch/tilt input and steers its front wheels.
/// </summary>
public class twoplayer_mycontroller : MonoBehaviour
{
	public float ForwardForce = 100;
	public float MaxForce = 100;
	public float TurnSpeed = 3;
	public float[] axisInput = new float[4];

	void OnCollisionEnter(Collision hit)
	{
		print(hit.gameObject.tag);
		if (hit.gameObject.tag == "greenball")
		{
			ForwardForce += 50;
			Destroy(hit.gameObject);
		}
		if (hit.gameObject.tag == "redball") Destroy(hit.gameObject);
	}

	void Update()
	{
		Transform frontWheel = transform.Find("ruotedavanti");
		Transform frontWheel1 = transform.Find("ruotedavanti1");

		// Axis input adds force and yaw every frame; the front wheels turn at 0.6 of the body's
		// turn.
		float forward = Input.GetAxis("Vertical") * ForwardForce;
		float turn = Input.GetAxis("Horizontal") * TurnSpeed;
		rigidbody.AddRelativeForce(0, 0, forward);
		transform.Rotate(0, turn, 0);
		frontWheel.Rotate(0, turn * 0.6f, 0);
		frontWheel1.Rotate(0, turn * 0.6f, 0);

		// Touch steering uses this, turning the wheels 1.8 times the body's tilt turn.
		float tilt = Input.acceleration.x * TurnSpeed;

		axisInput[0] = Input.GetAxis("Axis 1");
		axisInput[1] = Input.GetAxis("Axis 2");
		transform.Rotate(0, axisInput[0] * TurnSpeed, 0);
		rigidbody.AddRelativeForce(0, 0, axisInput[1] * ForwardForce);

		if (Input.touchCount > 0)
		{
			TouchPhase phase = Input.GetTouch(0).phase;
			if (phase == TouchPhase.Stationary || phase == TouchPhase.Moved)
			{
				rigidbody.AddRelativeForce(0, 0, ForwardForce);
				AddSteering(frontWheel, tilt * 1.8f);
				AddSteering(frontWheel1, tilt * 1.8f);
				transform.Rotate(0, tilt, 0);
			}
		}

		// Runs after every steering source so the limits hold whatever the input.
		ClampSteering(frontWheel);
		ClampSteering(frontWheel1);

		// The wheels re-centre only while there is no horizontal axis input.
		if (Mathf.Abs(tilt) <= 10 || Input.touchCount == 0)
		{
			if (Mathf.Abs(Input.GetAxis("Horizontal")) == 0)
			{
				ReturnSteering(frontWheel, 0);
				// The second wheel stops returning at 1 degree instead of 0.
				ReturnSteering(frontWheel1, 1);
			}
		}
	}

	/// <summary>
	/// Turns a wheel around its local y axis by the given amount.
	/// </summary>
	static void AddSteering(Transform wheel, float amount)
	{
		Vector3 angles = wheel.localEulerAngles;
		angles.y = wheel.localEulerAngles.y + amount;
		wheel.localEulerAngles = angles;
	}

	/// <summary>
	/// Sets the wheel's local y angle.
	/// </summary>
	static void SetSteering(Transform wheel, float angle)
	{
		Vector3 angles = wheel.localEulerAngles;
		angles.y = angle;
		wheel.localEulerAngles = angles;
	}

	/// <summary>
	/// Keeps the wheel's steering angle within its limits.
	/// </summary>
	static void ClampSteering(Transform wheel)
	{
		if (wheel.localEulerAngles.y > 35 && wheel.localEulerAngles.y < 50)
		{
			SetSteering(wheel, 35);
		}
		if (wheel.localEulerAngles.y < 320 && wheel.localEulerAngles.y > 310)
		{
			SetSteering(wheel, 320);
		}
	}

	/// <summary>
	/// Turns the wheel slowly back towards straight ahead.
	/// </summary>
	static void ReturnSteering(Transform wheel, float minAngle)
	{
		if (wheel.localEulerAngles.y > minAngle && wheel.localEulerAngles.y <= 40)
		{
			SetSteering(wheel, wheel.localEulerAngles.y - 0.5f);
		}
		if (wheel.localEulerAngles.y >= 310 && wheel.localEulerAngles.y < 359)
		{
			SetSteering(wheel, wheel.localEulerAngles.y + 0.5f);
		}
	}
}
