/*
 * Each frame this object steps toward the object named mycapsule on x and z by speed units. When
 * it hits a core-tagged object, it is moved to one of four named spawners. Start logs the starting
 * x and z.
 */
using UnityEngine;

/// <summary>
/// Moves towards the player's capsule and jumps to a random spawner when it hits the core.
/// </summary>
public class polygonAI : MonoBehaviour
{
	public object mypositionx;
	public object mypositionz;
	public int speed = 2;

	void Start()
	{
		mypositionx = transform.position.x;
		mypositionz = transform.position.z;
		Debug.Log(mypositionx + " " + mypositionz);
	}

	void OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject.tag == "core")
		{
			// Random.value spans 0 to 1 inclusive, so the index is 0 to 4, or 5 only at exactly 1.
			// For index 0 or 5, no branch matches and the object stays where it is.
			float spawnerIndex = Mathf.Floor(Random.value * 5);
			if (spawnerIndex == 1) MoveToSpawner("spawer1");
			if (spawnerIndex == 2) MoveToSpawner("spawer2");
			if (spawnerIndex == 3) MoveToSpawner("spawer3");
			if (spawnerIndex == 4) MoveToSpawner("spawer4");
		}
	}

	void MoveToSpawner(string spawnerName)
	{
		// Only x and z come from the spawner, and the current y is kept.
		Vector3 spawnerPosition = GameObject.Find(spawnerName).transform.position;
		Vector3 position = transform.position;
		position.x = spawnerPosition.x;
		position.z = spawnerPosition.z;
		transform.position = position;
	}

	void Update()
	{
		Transform target = GameObject.Find("mycapsule").transform;
		Vector3 position;

		// Steps are whole speed units per frame. For example, x at 3 with target 4 and speed 2
		// ends the first frame at 5. After that, the decrease to 3 is undone by the later
		// increase, so x stays at 5.
		if (transform.position.x > target.position.x)
		{
			position = transform.position;
			position.x = transform.position.x - speed;
			transform.position = position;
		}
		if (transform.position.z > target.position.z)
		{
			position = transform.position;
			position.z = transform.position.z - speed;
			transform.position = position;
		}
		if (transform.position.x < target.position.x)
		{
			position = transform.position;
			position.x = transform.position.x + speed;
			transform.position = position;
		}
		if (transform.position.z < target.position.z)
		{
			position = transform.position;
			position.z = transform.position.z + speed;
			transform.position = position;
		}
	}
}
