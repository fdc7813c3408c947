using UnityEngine;

/// <summary>
/// Moves a fish to the left every frame at the enemy speed that the sea floor keeps.
/// </summary>
public class EnemyMover : MonoBehaviour
{
	public float speedFactor = 1;

	MiddleGroundPrimary ground;

	void Start()
	{
		ground = FindObjectOfType<MiddleGroundPrimary>();
	}

	void Update()
	{
		// Per frame like the sea floor, and held while the game is paused
		if (Time.timeScale > 0)
		{
			transform.position += new Vector3(ground.enSpeed * speedFactor, 0, 0);
		}
	}
}
