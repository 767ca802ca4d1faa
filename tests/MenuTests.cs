/*
 * Checks the stage select menu and three controllers' pause menus by stepping frames and reading
 * GUI.drawn, the GUI focus, the level asked for, the time scale and the audio pause. The gamepad
 * tests hold ButtonVaxis so a selector moves by 0.07 per frame; its rounded value names the
 * focused control, and Fire1 presses that control. TouchButton presses a HUD object, and
 * AssertWinsOnBlackEnemy holds the win checks that three controllers share.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The stage select menu, and the pause menus of the energy, February and January controllers.
/// </summary>
public class MenuTests : Scene
{
	[Fact]
	public void StageSelectClickLoadsItsLevelAndThenShowsLoading()
	{
		Make("menu").AddComponent<StageSelectMenu>();
		Frames(1);
		Assert.Equal(7, GUI.drawn.Length);
		// The click asks for nanozone1 on the next frame, and the frame after that draws only the
		// Loading label.
		GUI.Click("Zone 1");
		Frames(1);
		Assert.Equal("nanozone1", Application.levelAsked);
		Frames(1);
		Assert.Equal(new[] { "label \"Loading\"" }, GUI.drawn);
	}

	[Fact]
	public void StageSelectGamepadMovesFocusAndFire1PressesIt()
	{
		StageSelectMenu menu = Make("menu").AddComponent<StageSelectMenu>();
		Input.SetJoysticks(1);
		Input.SetAxis("ButtonVaxis", 1);
		Frames(1);
		// 0.07 rounds to 0, which names no control.
		Assert.Null(GUI.focusedControl);
		// Eight steps in all, 8 × 0.07 = 0.56, round to 1. Fire1 presses that first control, which
		// asks for nano13, and the selector stays at 0.56.
		Frames(7);
		Assert.Equal("1", GUI.focusedControl);
		Input.SetAxis("ButtonVaxis", 0);
		Input.SetButton("Fire1", true);
		Frames(1);
		Assert.Equal("nano13", Application.levelAsked);
		Assert.Equal(0.56f, menu.selector, 3);
	}

	[Fact]
	public void StageSelectSelectorWrapsAtBothEnds()
	{
		StageSelectMenu menu = Make("menu").AddComponent<StageSelectMenu>();
		Input.SetJoysticks(1);
		// From 6.98 one step up passes the top and wraps to 1; from 0.05 one step down wraps to 7,
		// the last control.
		menu.selector = 6.98f;
		Input.SetAxis("ButtonVaxis", 1);
		Frames(1);
		Assert.Equal(1, menu.selector);
		menu.selector = 0.05f;
		Input.SetAxis("ButtonVaxis", -1);
		Frames(1);
		Assert.Equal(7, menu.selector);
		Assert.Equal("7", GUI.focusedControl);
	}

	[Fact]
	public void EnergyControllerPauseMenuStopsTimeUntilResume()
	{
		Make("car").AddComponent<GameController>();
		Frames(1);
		// Touching gpause opens the menu and sets the time scale to 0.
		TouchButton("gpause");
		Assert.True(Drawn("window \"Pause Menu\""));
		Assert.True(Drawn("button \"Music Off\" [3]"));
		Assert.Equal(0, Time.timeScale);
		GUI.Click("Music Off");
		Frames(1);
		Assert.True(AudioListener.pause);
		GUI.Click("Music On");
		Frames(1);
		Assert.False(AudioListener.pause);
		// Resume clears the menu within two frames and brings the time scale back to 1.
		GUI.Click("Resume");
		Frames(2);
		Assert.Empty(GUI.drawn);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EnergyControllerMenuButtonsAskForLevels()
	{
		GameController controller = Make("car").AddComponent<GameController>();
		Application.loadedLevel = 3;
		controller.isPause = true;
		// Restart asks for the loaded level by its number, here 3, and Main Menu asks for intro2.
		GUI.Click("Restart");
		Frames(1);
		Assert.Equal("3", Application.levelAsked);
		GUI.Click("Main Menu");
		Frames(1);
		Assert.Equal("intro2", Application.levelAsked);
	}

	[Fact]
	public void EnergyControllerJumpButtonSetsExplodeAndHeldTouchDoesNotRepeat()
	{
		GameController controller = Make("car").AddComponent<GameController>();
		// Touching gjump sets explode without pausing. Keeping the touch through the next frame
		// does not set it again.
		TouchButton("gjump");
		Assert.True(controller.explode);
		Assert.False(controller.isPause);
		controller.explode = false;
		Frames(1);
		Assert.False(controller.explode);
	}

	[Fact]
	public void EnergyControllerGamepadFire1PressesTheSelectedButton()
	{
		GameController controller = Make("car").AddComponent<GameController>();
		controller.isPause = true;
		Input.SetJoysticks(1);
		Input.SetAxis("ButtonVaxis", 1);
		Frames(65);
		// 65 steps of 0.07 reach 4.55, which rounds to 5: Resume.
		Assert.Equal("5", GUI.focusedControl);
		Input.SetAxis("ButtonVaxis", 0);
		Input.SetButton("Fire1", true);
		Frames(1);
		Assert.False(controller.isPause);
	}

	[Fact]
	public void EnergyControllerPickupsAndTerrain()
	{
		GameObject car = Make("car");
		GameController controller = car.AddComponent<GameController>();
		GameObject green = Make("g", "greenball"), red = Make("r", "redball"), terrain = Make("t", "Terrain");
		// A greenball and then a redball leave Energy at 301, and both balls are removed.
		Runtime.Collide(car, green);
		Runtime.Collide(car, red);
		Assert.Equal(301, controller.Energy);
		Assert.Null(GameObject.Find("g"));
		Assert.Null(GameObject.Find("r"));
		// Collide with false sets involo, and a plain Collide clears it.
		Runtime.Collide(car, terrain, false);
		Assert.True(controller.involo);
		Runtime.Collide(car, terrain);
		Assert.False(controller.involo);
	}

	/// <summary>
	/// Touching blackenemy shows "You Won", stops veicle2's SeekSteer and clears the text 4 s later.
	/// </summary>
	static void AssertWinsOnBlackEnemy(GameObject car)
	{
		Make("gdisplaydata");
		SeekSteer opponent = Make("veicle2").AddComponent<SeekSteer>();
		Runtime.Collide(car, Make("enemy", "blackenemy"));
		Assert.Equal("You Won", Text("gdisplaydata"));
		Assert.False(opponent.enabled);
		// The text stays through 195 frames and is gone after 200.
		Frames(195);
		Assert.Equal("You Won", Text("gdisplaydata"));
		Frames(5);
		Assert.Equal("", Text("gdisplaydata"));
	}

	[Fact]
	public void EnergyControllerWinsOnBlackEnemyAndClearsTheTextAfterFourSeconds()
	{
		GameObject car = Make("car");
		car.AddComponent<GameController>();
		AssertWinsOnBlackEnemy(car);
	}

	[Fact]
	public void FebruaryControllerFiveButtonMenuPickupsAndWin()
	{
		GameObject car = Make("car");
		mycontroller_febbraio controller = car.AddComponent<mycontroller_febbraio>();
		// The target frame rate of 60 is already set when the component is added, before any frame
		// runs.
		Assert.Equal(60, Application.targetFrameRate);
		Frames(1);
		TouchButton("gpause");
		// The window has five buttons under it, with Resume as control 5.
		Assert.Equal(6, GUI.drawn.Length);
		Assert.True(Drawn("button \"Resume\" [5]"));
		GUI.Click("Resume");
		Frames(2);
		Assert.Empty(GUI.drawn);
		Runtime.Collide(car, Make("g", "greenball"));
		Assert.Equal(301, controller.forwardSpeed);
		AssertWinsOnBlackEnemy(car);
	}

	[Fact]
	public void FebruaryControllerGamepadStepsOneButtonAtATime()
	{
		mycontroller_febbraio controller = Make("car").AddComponent<mycontroller_febbraio>();
		controller.isPause = true;
		Input.SetJoysticks(1);
		Input.SetAxis("ButtonVaxis", 1);
		// After ten steps, 0.7, focus is on control 1, which Fire1 presses to ask for intro2.
		Frames(10);
		Assert.Equal("1", GUI.focusedControl);
		Input.SetAxis("ButtonVaxis", 0);
		Input.SetButton("Fire1", true);
		Frames(1);
		Assert.Equal("intro2", Application.levelAsked);
	}

	[Fact]
	public void JanuaryControllerMenuDrawsAndActsInTheGuiPass()
	{
		GameObject car = Make("car");
		mycontroller_gennaio controller = car.AddComponent<mycontroller_gennaio>();
		Frames(1);
		TouchButton("gpause");
		// This controller draws Music On as control 4.
		Assert.True(Drawn("button \"Music On\" [4]"));
		GUI.Click("Music Off");
		Frames(1);
		Assert.True(AudioListener.pause);
		GUI.Click("Resume");
		Frames(2);
		Assert.False(controller.isPause);
		Assert.Equal(1, Time.timeScale);
		Runtime.Collide(car, Make("g", "greenball"));
		Assert.Equal(301, controller.f);
		AssertWinsOnBlackEnemy(car);
	}

	[Fact]
	public void JanuaryControllerGamepadStepsByOneAndItsWaitStandsStillWhilePaused()
	{
		mycontroller_gennaio controller = Make("car").AddComponent<mycontroller_gennaio>();
		controller.isPause = true;
		Input.SetJoysticks(1);
		Input.SetAxis("ButtonVaxis", 1);
		Frames(3);
		Assert.Equal(3, controller.selector);
		// Each step's coroutine still waits its 0.55 s: paused game time does not pass.
		Assert.Null(GUI.focusedControl);
		Input.SetAxis("ButtonVaxis", 0);
		Input.SetButton("Fire1", true);
		Frames(1);
		// Once Fire1 is pressed, focus shows 3 and that control turns the music off.
		Assert.Equal("3", GUI.focusedControl);
		Assert.True(AudioListener.pause);
	}
}
