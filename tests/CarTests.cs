/*
 * Checks the three car controllers. Each test builds a scene of named objects, attaches a
 * controller, drives it through the Input helpers and steps frames. It then reads back HUD text,
 * local angles, velocities and the controller's own fields. PlayerCar and SecondCar create the
 * wheels, camera and HUD objects before adding the controller, then set start so a test can choose
 * whether the countdown runs. Angle and SetAngle read and write one Euler component, yaw by
 * default or roll when asked. That lets a test seed a wheel or camera angle and then check how the
 * controller clamps or re-centres it.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The player car, the second car and the two-player car.
/// </summary>
public class CarTests : Scene
{
	/// <summary>
	/// Builds the car tagged Player with both front wheels and the camera as its children, and the
	/// six HUD and light objects at top level. The controller is added only after all of them
	/// exist. start defaults to 1; the countdown test passes 0 to make the countdown run.
	/// </summary>
	static mycontroller_noraycast PlayerCar(int start = 1)
	{
		GameObject car = Make("car", "Player");
		foreach (string part in new[] { "ruotedavanti", "ruotedavanti1", "Main Camera" }) Make(part, parent: car);
		foreach (string hud in new[] { "gdisplaydata", "gspeed_data", "gtime_data", "gdata_data", "gpush", "bluelight" }) Make(hud);
		mycontroller_noraycast controller = car.AddComponent<mycontroller_noraycast>();
		controller.start = start;
		return controller;
	}

	/// <summary>
	/// Returns the local z angle when roll is set and the y angle otherwise; the assertions read
	/// turns left of centre in 0..360, so a roll of -3 reads as 357.
	/// </summary>
	static float Angle(string name, bool roll = false)
	{
		Vector3 angles = GameObject.Find(name).transform.localEulerAngles;
		return roll ? angles.z : angles.y;
	}

	/// <summary>
	/// Replaces the whole local rotation with a single yaw, or a single roll when roll is set, so
	/// the other two axes become 0.
	/// </summary>
	static void SetAngle(string name, float angle, bool roll = false)
	{
		Transform transform = GameObject.Find(name).transform;
		transform.localEulerAngles = roll ? new Vector3(0, 0, angle) : new Vector3(0, angle, 0);
	}

	[Fact]
	public void PlayerCarCountsDownThenRunsTheClockAndHud()
	{
		PlayerCar(start: 0);
		// Nineteen half-second frames make 9.5 s of game time, by which point the display shows
		// the 3 of the countdown.
		Frames(19, 0.5f);
		Assert.Equal("|||  3  |||", Text("gdisplaydata"));
		// Eight more frames, 13.5 s in all, reach the green Start message.
		Frames(8, 0.5f);
		Assert.Equal("Start", Text("gdisplaydata"));
		Assert.Equal(Color.green, GameObject.Find("gdisplaydata").GetComponent<TextMesh>().color);
		// One frame later the message is cleared and the race clock reads 0:0.
		Frames(1, 0.5f);
		Assert.Equal("", Text("gdisplaydata"));
		Assert.Equal("0:0", Text("gtime_data"));
		// 120 half-second frames are 60 s, which the clock shows as 1:0: minutes, then seconds
		// with no padding.
		Frames(120, 0.5f);
		Assert.Equal("1:0", Text("gtime_data"));
		Assert.Equal("||||1|||||", Text("gspeed_data"));
		Assert.Equal("|||||||||||", Text("gdata_data"));
		Assert.Equal("[PUSH]", Text("gpush"));
	}

	[Fact]
	public void PlayerCarBoostGrowsSpeedAndLightThenDecays()
	{
		mycontroller_noraycast controller = PlayerCar();
		Light light = GameObject.Find("bluelight").light;
		// One frame of Fire1 raises f to 301.5, and the light's range is then 10 + 301.5 / 200.
		Input.SetButton("Fire1", true);
		Frames(1);
		Assert.Equal(301.5f, controller.f);
		Assert.Equal(10 + 301.5f / 200, light.range, 3);
		// After 250 more frames f sits at 400 and goes no higher, while the light's range has
		// grown to about 51.
		Frames(250);
		Assert.Equal(400, controller.f);
		Assert.InRange(light.range, 50, 52);
		Assert.True(controller.rigidbody.velocity.z > 0);
		// Releasing Fire1 drops f by 1 on the first frame; 200 more frames stop it at 301, not at
		// 199, with the light's range at 0.
		Input.SetButton("Fire1", false);
		Frames(1);
		Assert.Equal(399, controller.f);
		Frames(200);
		Assert.Equal(301, controller.f);
		Assert.Equal(0, light.range);
	}

	[Fact]
	public void PlayerCarPushesReversesAndTurnsTheBodyOnlyOnTheGround()
	{
		mycontroller_noraycast controller = PlayerCar();
		// One frame of full Vertical gives a forward velocity of 301 × 0.02 = 6.02.
		Input.SetAxis("Vertical", 1);
		Frames(1);
		Assert.Equal(301 * 0.02f, controller.rigidbody.velocity.z, 3);
		Input.SetAxis("Vertical", 0);
		// With Vertical back at zero, two frames of Fire2 take the forward velocity below zero.
		Input.SetButton("Fire2", true);
		Frames(2);
		Assert.True(controller.rigidbody.velocity.z < 0);
		Input.SetAxis("Horizontal", 1);
		Frames(1);
		Assert.Equal(3.5f, controller.transform.localEulerAngles.y, 3);
		// The wheels turn 3.5 and re-centre 1 in the same frame.
		Assert.Equal(2.5f, Angle("ruotedavanti"), 3);
		// With involo set, the body yaw stays at 3.5 while the second wheel goes on turning, 2.5 +
		// 3.5 - 1 = 5, so steering reaches the body only on the ground.
		controller.involo = true;
		Frames(1);
		Assert.Equal(3.5f, controller.transform.localEulerAngles.y, 3);
		Assert.Equal(5, Angle("ruotedavanti1"), 3);
	}

	[Fact]
	public void PlayerCarJumpsWhileEnergyLasts()
	{
		mycontroller_noraycast controller = PlayerCar();
		// One frame of Fire3 spends one unit of gdatav, leaving 109, and gives an upward velocity
		// of 7.1.
		Input.SetButton("Fire3", true);
		Frames(1);
		Assert.Equal(109, controller.gdatav);
		Assert.Equal(7.1f, controller.rigidbody.velocity.y, 3);
		// With one unit left, three frames raise y only to 14.2, twice 7.1, and gdatav stops at 0;
		// the energy bar text then reads empty.
		controller.gdatav = 1;
		Frames(3);
		Assert.Equal(0, controller.gdatav);
		Assert.Equal(14.2f, controller.rigidbody.velocity.y, 3);
		Assert.Equal("", Text("gdata_data"));
	}

	[Fact]
	public void PlayerCarTouchAndTiltSteerWheelsCameraAndBody()
	{
		mycontroller_noraycast controller = PlayerCar();
		Input.SetTouch(new Vector2(640, 600), TouchPhase.Stationary);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Frames(1);
		// Tilt 3.5 turns the wheels 6.3, re-centred by 1; the camera rolls -3.5, re-centred by 0.5.
		Assert.Equal(5.3f, Angle("ruotedavanti"), 3);
		Assert.Equal(357, Angle("Main Camera", roll: true), 3);
		// The body yaw is 5.25, which is 1.5 times the tilt's 3.5.
		Assert.Equal(5.25f, controller.transform.localEulerAngles.y, 3);
		// A touch at this point steers the car without setting isPause.
		Assert.False(controller.isPause);
	}

	[Fact]
	public void PlayerCarClampsWheelsAndCameraInTheirBandsOnly()
	{
		PlayerCar();
		SetAngle("ruotedavanti", 40);
		SetAngle("ruotedavanti1", 315);
		SetAngle("Main Camera", 30, roll: true);
		Frames(1);
		// 40 is clamped to 35 and re-centred by 1 to 34; 315 is raised to 320 and then re-centred
		// to 321; a camera roll of 30 goes to 25 and then 24.5.
		Assert.Equal(34, Angle("ruotedavanti"), 3);
		Assert.Equal(321, Angle("ruotedavanti1"), 3);
		Assert.Equal(24.5f, Angle("Main Camera", roll: true), 3);
		SetAngle("ruotedavanti", 60);
		SetAngle("Main Camera", 320, roll: true);
		Frames(1);
		// A wheel at 60 is outside the band that gets clamped, so it stays at 60 and is not
		// re-centred. A camera roll of 320 is raised to 330 and re-centred to 330.5.
		Assert.Equal(60, Angle("ruotedavanti"), 3);
		Assert.Equal(330.5f, Angle("Main Camera", roll: true), 3);
	}

	[Fact]
	public void PlayerCarSwitchesTheOpponentOnInLevelFour()
	{
		PlayerCar();
		SeekSteer opponent = Make("veicle2").AddComponent<SeekSteer>();
		opponent.enabled = false;
		// Level 3 leaves the opponent's SeekSteer off; only level 4 turns it on.
		Application.loadedLevel = 3;
		Frames(1);
		Assert.False(opponent.enabled);
		Application.loadedLevel = 4;
		Frames(1);
		Assert.True(opponent.enabled);
	}

	[Fact]
	public void PlayerCarExitOpensTheMenuAndGreenballAddsSpeed()
	{
		mycontroller_noraycast controller = PlayerCar();
		Input.SetButton("Exit", true);
		Frames(1);
		// Exit draws the pause window and then its three buttons, in this order.
		Assert.Equal(new[] { "window \"Pause Menu\"", "button \"Main Menu\"", "button \"Restart\"", "button \"Play\"" }, GUI.drawn);
		Input.SetButton("Exit", false);
		GUI.Click("Play");
		Frames(1);
		Assert.False(controller.isPause);
		// Touching a greenball-tagged object raises f to 351 and removes the ball.
		Runtime.Collide(controller.gameObject, Make("g", "greenball"));
		Assert.Equal(351, controller.f);
		Assert.Null(GameObject.Find("g"));
	}

	/// <summary>
	/// Builds the car tagged Player2. Its wheels, camera, gauges and light are children of the car,
	/// while gpush and gdisplaydata2 stay at top level.
	/// </summary>
	static mycontroller2p SecondCar(int start = 1)
	{
		GameObject car = Make("car2", "Player2");
		foreach (string part in new[] { "ruotedavantiz", "ruotedavantiz1", "Main Camera", "gtime_data", "gdata_data", "gspeed_data", "bluelight" }) Make(part, parent: car);
		Make("gpush");
		Make("gdisplaydata2");
		mycontroller2p controller = car.AddComponent<mycontroller2p>();
		controller.start = start;
		return controller;
	}

	[Fact]
	public void SecondCarCountsDownOnItsOwnDisplay()
	{
		// Nineteen half-second frames show the 3 on gdisplaydata2. Nine more, 14 s in all, clear
		// it and set start to 1. A further 60 s reads 1:0.
		mycontroller2p controller = SecondCar(start: 0);
		Frames(19, 0.5f);
		Assert.Equal("|||  3  |||", Text("gdisplaydata2"));
		Frames(9, 0.5f);
		Assert.Equal("", Text("gdisplaydata2"));
		Assert.Equal(1, controller.start);
		Frames(120, 0.5f);
		Assert.Equal("1:0", Text("gtime_data"));
	}

	[Fact]
	public void SecondCarThrottleBoostsToFourHundredAndDecaysBelowPreviousSpeed()
	{
		mycontroller2p controller = SecondCar();
		Input.SetButton("Fire1p2", true);
		Frames(1);
		// One frame of Fire1p2 gives an expected forward velocity of 251 × 1.5 × 0.02 = 7.53.
		Assert.Equal(251 * 1.5f * 0.02f, controller.rigidbody.velocity.z, 3);
		Frames(400);
		Assert.Equal(400, controller.forwardSpeed);
		Assert.Equal("|||||||||||||||", Text("gspeed_data"));
		Input.SetButton("Fire1p2", false);
		// Thirty frames after release, forwardSpeed has fallen from 400 to 250, below the 251 of
		// the first boosted frame. The light is off and the gauge is empty.
		Frames(30);
		Assert.Equal(250, controller.forwardSpeed);
		Assert.Equal(0, GameObject.Find("bluelight").light.range);
		Assert.Equal("", Text("gspeed_data"));
		float before = controller.rigidbody.velocity.z;
		Input.SetButton("Fire2p2", true);
		Frames(1);
		// One frame of Fire2p2 takes 250 × 0.02 = 5 off the forward velocity.
		Assert.Equal(before - 250 * 0.02f, controller.rigidbody.velocity.z, 2);
	}

	[Fact]
	public void SecondCarTurnsItsBodyOnlyWhenGrounded()
	{
		mycontroller2p controller = SecondCar();
		Input.SetAxis("Horizontal2", 1);
		Frames(1);
		Assert.Equal(4.9f, controller.transform.localEulerAngles.y, 3);
		Assert.Equal(3.9f, Angle("ruotedavantiz"), 3);
		// Collide with false sets the car airborne, as the involo check in MenuTests shows. The
		// body yaw then holds at 4.9 while the second wheel reaches 3.9 × 2 = 7.8.
		Runtime.Collide(controller.gameObject, Make("ground", "Terrain"), false);
		Frames(1);
		Assert.Equal(4.9f, controller.transform.localEulerAngles.y, 3);
		Assert.Equal(7.8f, Angle("ruotedavantiz1"), 3);
	}

	[Fact]
	public void SecondCarExitPausesStartResumesAndGamepadPressesPlay()
	{
		mycontroller2p controller = SecondCar();
		Input.SetJoysticks(2);
		Input.SetButton("Exit", true);
		Frames(1);
		// With two joysticks, Exit marks the car as player2's, and Play is drawn with control name
		// 3.
		Assert.True(Drawn("button \"Play\" [3]"));
		Assert.True(controller.player2);
		Input.SetButton("Exit", false);
		Input.SetButton("Start", true);
		Frames(1);
		Assert.False(controller.isPause);
		Input.SetButton("Start", false);
		// The test pauses through the field so the selector starts from an open menu.
		controller.isPause = true;
		Input.SetAxis("ButtonVaxis", 1);
		Frames(36);
		// 36 steps of 0.07 reach 2.52, which rounds to 3: Play.
		Assert.Equal("3", GUI.focusedControl);
		Input.SetAxis("ButtonVaxis", 0);
		Input.SetButton("Fire1", true);
		Frames(1);
		Assert.False(controller.isPause);
	}

	[Fact]
	public void TwoPlayerCarMovesFromAxesAndTouchTilt()
	{
		GameObject car = Make("car");
		Make("ruotedavanti", parent: car);
		Make("ruotedavanti1", parent: car);
		twoplayer_mycontroller controller = car.AddComponent<twoplayer_mycontroller>();
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", 1);
		Input.SetAxis("Axis 1", 1);
		Frames(1);
		// One frame with Vertical, Horizontal and Axis 1 all at 1 gives a forward velocity of 2, a
		// body yaw of 6 and a wheel angle of 1.8.
		Assert.Equal(2, controller.rigidbody.velocity.z, 3);
		Assert.Equal(6, car.transform.localEulerAngles.y, 3);
		Assert.Equal(1.8f, Angle("ruotedavanti"), 3);
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Axis 1", 0);
		Input.SetTouch(new Vector2(640, 360), TouchPhase.Moved);
		Input.acceleration = new Vector3(1, 0, 0);
		Frames(1);
		// Tilt 3 turns the wheels 5.4 and the body 3; the wheels then return 0.5.
		Assert.Equal(6.7f, Angle("ruotedavanti"), 3);
		Assert.Equal(9, car.transform.localEulerAngles.y, 3);
		// A greenball hit sets ForwardForce to 150.
		Runtime.Collide(car, Make("g", "greenball"));
		Assert.Equal(150, controller.ForwardForce);
	}

	[Fact]
	public void TwoPlayerCarClampsWheelsAndReturnsThemOnlyWithoutHorizontal()
	{
		GameObject car = Make("car");
		Make("ruotedavanti", parent: car);
		Make("ruotedavanti1", parent: car);
		car.AddComponent<twoplayer_mycontroller>();
		SetAngle("ruotedavanti", 45);
		SetAngle("ruotedavanti1", 312);
		Input.SetAxis("Horizontal", 1);
		Frames(1);
		// While Horizontal is held, the wheels are clamped to 35 and 320 and are not returned.
		Assert.Equal(35, Angle("ruotedavanti"), 3);
		Assert.Equal(320, Angle("ruotedavanti1"), 3);
		Input.SetAxis("Horizontal", 0);
		Frames(1);
		// Once Horizontal is released, each wheel returns 0.5 towards centre per frame.
		Assert.Equal(34.5f, Angle("ruotedavanti"), 3);
		Assert.Equal(320.5f, Angle("ruotedavanti1"), 3);
		SetAngle("ruotedavanti", 0.8f);
		SetAngle("ruotedavanti1", 0.8f);
		Frames(1);
		// The second wheel stops returning at 1 degree.
		Assert.Equal(0.3f, Angle("ruotedavanti"), 3);
		Assert.Equal(0.8f, Angle("ruotedavanti1"), 3);
	}
}
