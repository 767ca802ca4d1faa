/*
 * Checks mycontroller_secondplayer, the coin orb and golden piece scripts, restarter and
 * SeekSteer. Much of the race state is static on mycontroller and mycontroller_secondplayer: laps,
 * pieces, ending, winner_player and score. So tests set what they read first, and some put values
 * back at the end. Several results show only after frames pass: a piece is removed 50 frames after
 * it is taken, and a hit on the black enemy ends the race 200 frames later.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The second player's rules, coins, golden pieces, out of bounds and the opponent.
/// </summary>
public class RaceTests : Scene
{
	static GameObject SecondPlayer()
	{
		GameObject car = Make("car2", "Player2");
		car.AddComponent<mycontroller_secondplayer>();
		return car;
	}

	[Fact]
	public void SecondPlayerStartResetsCountersAndRecordsTheSpawnPose()
	{
		// Stale values from an earlier race, which the first frame must clear.
		mycontroller_secondplayer.ending = true;
		mycontroller_secondplayer.numberoflap_done = 2;
		mycontroller_secondplayer.goldenpieces_gained = 5;
		// The lap count is taken from mycontroller's static on the first frame.
		mycontroller.numberoflap = 5;
		GameObject car = SecondPlayer();
		car.transform.position = new Vector3(3, 0, 7);
		car.transform.Rotate(0, 90, 0);
		Frames(1);
		Assert.False(mycontroller_secondplayer.ending);
		Assert.Equal(5, mycontroller_secondplayer.numberoflap);
		Assert.Equal(0, mycontroller_secondplayer.numberoflap_done);
		Assert.Equal(0, mycontroller_secondplayer.goldenpieces_gained);
		// The pose at the first frame is kept in mypos and myrot, read back here through casts.
		Assert.Equal(new Vector3(3, 0, 7), (Vector3)mycontroller_secondplayer.mypos);
		Assert.Equal(90, ((Quaternion)mycontroller_secondplayer.myrot).eulerAngles.y);
		// The shared lap count goes back to 3 because the static outlives this test.
		mycontroller.numberoflap = 3;
	}

	[Fact]
	public void SecondPlayerPickupsAndTerrainStopTheJumpers()
	{
		GameObject car = SecondPlayer();
		mycontroller_secondplayer player = car.GetComponent<mycontroller_secondplayer>();
		ParticleSystem jumper = Make("jumper02").particleSystem;
		Make("jumper12");
		// A greenball sets EnergyLevel to 100 and gdatav2 to 125. A redball then takes 10 off, to
		// 115, and is removed.
		Runtime.Collide(car, Make("g", "greenball"));
		Assert.Equal(100, player.EnergyLevel);
		Assert.Equal(125, player.gdatav2);
		Runtime.Collide(car, Make("r", "redball"));
		Assert.Equal(115, player.gdatav2);
		Assert.Null(GameObject.Find("r"));
		// Touching terrain turns off emission on both jumper particle systems.
		Runtime.Collide(car, Make("ground", "Terrain"));
		Assert.False(jumper.enableEmission);
		Assert.False(GameObject.Find("jumper12").particleSystem.enableEmission);
	}

	[Fact]
	public void SecondPlayerEndsTheRaceAtNinePiecesOrTheEndLine()
	{
		GameObject car = SecondPlayer();
		mycontroller.winner_player = 0;
		mycontroller.ending = false;
		mycontroller_secondplayer.ending = false;
		mycontroller_secondplayer.goldenpieces_gained = 8;
		GameObject piece = Make("piece", "goldenpieces");
		// With 8 pieces gained, a piece does not end the race; with 9, it ends it and makes player
		// 2 the winner.
		Runtime.Collide(car, piece);
		Assert.False(mycontroller_secondplayer.ending);
		mycontroller_secondplayer.goldenpieces_gained = 9;
		Runtime.Collide(car, piece);
		Assert.True(mycontroller_secondplayer.ending);
		Assert.Equal(2, mycontroller.winner_player);
		// The end line sets mycontroller's ending flag.
		Runtime.Collide(car, Make("line", "endingline"));
		Assert.True(mycontroller.ending);
	}

	[Fact]
	public void SecondPlayerHitByTheBlackEnemyStopsItThenEndsTheRace()
	{
		GameObject car = SecondPlayer();
		Make("gdisplaydata2");
		SeekSteer opponent = Make("veicle2").AddComponent<SeekSteer>();
		SeekSteer.speed = 10;
		mycontroller.ending = false;
		Runtime.Collide(car, Make("enemy", "blackenemy"));
		Assert.Equal("Hit!", Text("gdisplaydata2"));
		Assert.False(opponent.enabled);
		Assert.Equal(0, SeekSteer.speed);
		// The race ends only once the Hit! text clears at 200 frames, with player 2 as the winner.
		Frames(195);
		Assert.False(mycontroller.ending);
		Frames(5);
		Assert.Equal("", Text("gdisplaydata2"));
		Assert.True(mycontroller.ending);
		Assert.Equal(2, mycontroller.winner_player);
	}

	[Fact]
	public void CoinOrbCountsFlashesAndComesBackAfterTwentySeconds()
	{
		GameObject orb = Make("orb");
		orb.AddComponent<goldspherescript>();
		orb.particleSystem.enableEmission = false;
		Make("gdisplaydata");
		Make("gdisplaydata2");
		Make("gcoin");
		GameObject car = Make("car", "Player");
		mycontroller.score = 0;
		// Two hits in a row count once: the score is 1, the orb's renderer goes off and its
		// particles start.
		Runtime.Collide(car, orb);
		Runtime.Collide(car, orb);
		Assert.Equal(1, mycontroller.score);
		Assert.Equal("1", Text("gdisplaydata"));
		Assert.Equal("Coin:1", Text("gcoin"));
		Assert.False(orb.GetComponent<Renderer>().enabled);
		Assert.True(orb.particleSystem.enableEmission);
		// After 50 frames the particles stop and the text clears. The collider stays off until
		// 1050 frames, when collider and renderer come back.
		Frames(50);
		Assert.False(orb.particleSystem.enableEmission);
		Assert.Equal("", Text("gdisplaydata"));
		Frames(995);
		Assert.False(orb.GetComponent<Collider>().enabled);
		Frames(5);
		Assert.True(orb.GetComponent<Collider>().enabled);
		Assert.True(orb.GetComponent<Renderer>().enabled);
		// The score is shared, so a Player2 hit shows the total of 2 on its own display and in
		// gcoin.
		Runtime.Collide(Make("car2", "Player2"), orb);
		Assert.Equal("2", Text("gdisplaydata2"));
		Assert.Equal("Coin:2", Text("gcoin"));
	}

	static GameObject GoldenPiece(string name = "piece")
	{
		GameObject piece = Make(name);
		piece.AddComponent<goldspherescript_big>();
		return piece;
	}

	/// <summary>
	/// Sets both cars' piece counts, the total and the race result. All of these are static, so
	/// every scenario starts from known values.
	/// </summary>
	static void ResetPieces(int first, int second, int total = 9)
	{
		mycontroller.goldenpieces_gained = first;
		mycontroller_secondplayer.goldenpieces_gained = second;
		mycontroller.goldenpieces = total;
		mycontroller.winner_player = 0;
		mycontroller.ending = false;
	}

	[Fact]
	public void GoldenPieceCountsShowsPointsAndIsDestroyedAfterOneSecond()
	{
		ResetPieces(7, 0);
		foreach (string hud in new[] { "gdisplaydata", "gpoint" }) Make(hud);
		GameObject car = Make("car", "Player");
		GoldenPiece("other");
		// 7 + 1 shows 8/9 at once. The piece lasts 49 more frames and is gone at 50, with the text
		// cleared.
		Runtime.Collide(car, GoldenPiece());
		Assert.Equal("8/9", Text("gdisplaydata"));
		Frames(49);
		Assert.NotNull(GameObject.Find("piece"));
		Assert.Equal("point:8/9", Text("gpoint"));
		Frames(1);
		Assert.Null(GameObject.Find("piece"));
		Assert.Equal("", Text("gdisplaydata"));
		Assert.False(mycontroller.ending);
		// The ninth piece ends the race for player 1 another 50 frames on.
		Runtime.Collide(car, GameObject.Find("other"));
		Frames(50);
		Assert.True(mycontroller.ending);
		Assert.Equal(1, mycontroller.winner_player);
	}

	[Fact]
	public void GoldenPieceSplitLevelLargerShareWinsAndATieGoesToPlayerTwo()
	{
		Application.loadedLevelName = "nano15_split";
		foreach (string hud in new[] { "gdisplaydata", "gdisplaydata2", "gpoint", "gpoint2" }) Make(hud);
		GameObject car = Make("car", "Player"), car2 = Make("car2", "Player2");
		ResetPieces(5, 3);
		// In the split level, 5 + 1 = 6 against 3 makes player 1 the winner once the piece is
		// done.
		Runtime.Collide(car, GoldenPiece());
		Frames(50);
		Assert.Equal(1, mycontroller.winner_player);
		ResetPieces(1, 2, 4);
		// 1 + 1 = 2 against 2, with a total of 4, ends the race as a tie, which goes to player 2.
		// The watcher piece is left for the next pickup.
		Runtime.Collide(car, GoldenPiece("tie"));
		GoldenPiece("watcher");
		Frames(50);
		Assert.True(mycontroller.ending);
		Assert.Equal(2, mycontroller.winner_player);
		ResetPieces(4, 4);
		// Player 2's pickup at 4 to 4 shows 5/9 on its own display, and the larger share makes it
		// the winner.
		Runtime.Collide(car2, GameObject.Find("watcher"));
		Assert.Equal("5/9", Text("gdisplaydata2"));
		Frames(1);
		Assert.Equal("point:5/9", Text("gpoint2"));
		Frames(49);
		Assert.Equal(2, mycontroller.winner_player);
		// The total goes back to 9 because it is static.
		mycontroller.goldenpieces = 9;
	}

	[Fact]
	public void OutOfBoundsPutsEachPlayerBackAtItsSpawnPose()
	{
		GameObject car = Make("car", "Player"), car2 = SecondPlayer();
		car.AddComponent<mycontroller>();
		car.transform.position = new Vector3(1, 2, 3);
		car.transform.Rotate(0, 45, 0);
		car2.transform.position = new Vector3(-4, 0, 0);
		Make("gdisplaydata");
		Make("gdisplaydata2");
		GameObject wall = Make("wall");
		wall.AddComponent<restarter>();
		// The first frame records each car's spawn pose; the wall must undo the moves made after
		// it.
		Frames(1);
		car.transform.position = new Vector3(50, 0, 50);
		car.transform.Rotate(0, 90, 0);
		car2.transform.position = new Vector3(9, 9, 9);
		// Both checkpoint flags are set so their reset can be seen.
		EndLineCollision.check1 = EndLineCollision.check2 = true;
		Runtime.Collide(car, wall);
		Runtime.Collide(car2, wall);
		Assert.Equal("Out of Bound", Text("gdisplaydata"));
		Assert.Equal("Out of Bound", Text("gdisplaydata2"));
		// 50 frames later each car is back at its recorded pose, both flags are clear and the
		// messages are gone.
		Frames(50);
		Assert.Equal(new Vector3(1, 2, 3), car.transform.position);
		Assert.Equal(45, car.transform.localEulerAngles.y);
		Assert.Equal(new Vector3(-4, 0, 0), car2.transform.position);
		Assert.False(EndLineCollision.check1);
		Assert.False(EndLineCollision.check2);
		Assert.Equal("", Text("gdisplaydata"));
		Assert.Equal("", Text("gdisplaydata2"));
	}

	[Fact]
	public void OpponentSeeksItsTargetWhileEnabledAndMoving()
	{
		GameObject opponent = Make("veicle2");
		SeekSteer steer = opponent.AddComponent<SeekSteer>();
		steer.target = Make("goal").transform;
		steer.target.position = new Vector3(0, 0, 10);
		SeekSteer.speed = 5;
		// At speed 5, fifty frames carry the opponent 5 along z towards the target at 10.
		Frames(50);
		Assert.Equal(5, opponent.transform.position.z, 3);
		// Disabling the component, and later setting speed 0, each hold the opponent still.
		steer.enabled = false;
		Frames(50);
		Assert.Equal(5, opponent.transform.position.z, 3);
		steer.enabled = true;
		SeekSteer.speed = 0;
		Frames(50);
		Assert.Equal(5, opponent.transform.position.z, 3);
		SeekSteer.speed = 5;
		// A hundred frames at speed 5 would cover 10, but the opponent stops on the target.
		Frames(100);
		Assert.Equal(new Vector3(0, 0, 10), opponent.transform.position);
	}
}
