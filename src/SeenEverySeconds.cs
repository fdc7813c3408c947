/*
 * Holds the base mean delay, in seconds, that SpawnEnemyFish reads from each prefab.
 */
using UnityEngine;

public class SeenEverySeconds : MonoBehaviour 
{
	public float seenEverySeconds;

}
