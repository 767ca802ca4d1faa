/*
 * Checks accelcontroller1, which poses a figure's named parts from tilt, a rest sway and the touch
 * position. Also checks polygonAI moving an enemy onto a capsule and jumping to a spawner when it
 * hits a core. Figure makes every part before adding the script, and Angles reads a part's local
 * Euler angles.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The tilt figure and the polygon enemy.
/// </summary>
public class FigureTests : Scene
{
	static GameObject Figure()
	{
		foreach (string part in new[] { "corpobasso", "testa", "base", "corpo", "Bone_009", "Bone_011", "Bone_014", "Bone_015" }) Make(part);
		GameObject figure = Make("figure");
		figure.AddComponent<accelcontroller1>();
		return figure;
	}

	static Vector3 Angles(string name) => GameObject.Find(name).transform.localEulerAngles;

	[Fact]
	public void TiltTurnsBodyAndHeadOppositeWaysWithinTheirBands()
	{
		Figure();
		Input.acceleration = new Vector3(0.5f, 0, 0);
		// One frame of tilt 0.5 turns the lower body by -3, read as 357, and the head by +3.
		Frames(1);
		Assert.Equal(357, Angles("corpobasso").y, 3);
		Assert.Equal(3, Angles("testa").y, 3);
		Frames(19);
		// The body stops at 330 and the head at 45.
		Assert.Equal(330, Angles("corpobasso").y, 3);
		Assert.Equal(45, Angles("testa").y, 3);
	}

	[Fact]
	public void FigureSwaysAtRestAndTouchHalvesGiveTwoLimbPoses()
	{
		Figure();
		Frames(4);
		// After four frames the sway is 1: the body tips 15, the base 1/2.9, the arms 1 each way.
		Assert.Equal(15, Angles("corpo").x, 3);
		Assert.Equal(1 / 2.9f, Angles("base").x, 3);
		Assert.Equal(1, Angles("Bone_009").y, 3);
		Assert.Equal(359, Angles("Bone_014").y, 3);
		Assert.Equal(173, Angles("Bone_015").y, 3);
		// A touch at y 600 gives the first pose and moves Bone_015 0.01 along z.
		Input.SetTouch(new Vector2(640, 600), TouchPhase.Stationary);
		Frames(1);
		Assert.Equal(35, Angles("Bone_009").y, 3);
		Assert.Equal(315, Angles("Bone_011").y, 3);
		Assert.Equal(125, Angles("Bone_015").y, 3);
		Assert.Equal(0.01f, GameObject.Find("Bone_015").transform.localPosition.z, 3);
		// A touch at y 100, in the other half of the screen, gives the second pose.
		Input.SetTouch(new Vector2(640, 100), TouchPhase.Moved);
		Frames(1);
		Assert.Equal(265, Angles("Bone_009").y, 3);
		Assert.Equal(0, Angles("Bone_011").y, 3);
		Assert.Equal(185, Angles("Bone_015").y, 3);
		// With no touch, Bone_015 is back at its rest angle of 173 and Bone_011's z offset is 0.
		Input.SetTouch(null);
		Frames(1);
		Assert.Equal(0, GameObject.Find("Bone_011").transform.localPosition.z, 3);
		Assert.Equal(173, Angles("Bone_015").y, 3);
	}

	[Fact]
	public void FigureDestroysACoreItHits()
	{
		GameObject figure = Figure();
		// A figure's hit removes the object tagged core.
		Runtime.Collide(figure, Make("core", "core"));
		Assert.Null(GameObject.Find("core"));
	}

	[Fact]
	public void PolygonEnemyStepsTowardsTheCapsuleAndJumpsToASpawnerOnCore()
	{
		GameObject enemy = Make("enemy");
		enemy.transform.position = new Vector3(0, 5, 0);
		Make("mycapsule").transform.position = new Vector3(6, 0, -6);
		enemy.AddComponent<polygonAI>();
		// Each frame moves the enemy 2 along x and -2 along z towards the capsule at (6, 0, -6),
		// keeping its height of 5. Five frames put it on the capsule's x and z.
		Frames(1);
		Assert.Equal(new Vector3(2, 5, -2), enemy.transform.position);
		Frames(4);
		Assert.Equal(new Vector3(6, 5, -6), enemy.transform.position);
		GameObject.Find("mycapsule").transform.position = enemy.transform.position;
		for (int i = 1; i <= 4; i++) Make("spawer" + i).transform.position = new Vector3(100 * i, 0, -100 * i);
		GameObject core = Make("core", "core");
		bool moved = false;
		// The spawner is picked at random, so twenty hits are tried. Each must leave the enemy at
		// height 5, either where it was or on a spawner's x = -z line at 100 to 400, and at least
		// one must move it.
		for (int i = 0; i < 20; i++)
		{
			Vector3 before = enemy.transform.position;
			Runtime.Collide(enemy, core);
			Vector3 after = enemy.transform.position;
			Assert.Equal(5, after.y);
			Assert.Equal(-after.x, after.z);
			Assert.Contains(after.x, new float[] { before.x, 100, 200, 300, 400 });
			moved |= after.x != before.x;
		}
		Assert.True(moved);
	}
}
