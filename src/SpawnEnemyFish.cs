using UnityEngine;

/// <summary>
/// Rolls a spawn chance for every special fish prefab each frame while this object is active.
/// </summary>
public class SpawnEnemyFish : MonoBehaviour 
{
    // get enimy fishs
    public GameObject[] fish;
    LevelManager levelManager;

    void Start()
    {
        levelManager = FindObjectOfType<LevelManager>();
    }
        
    // MonoBehaviour is able to call a late update after frames have been updated
    void LateUpdate()
    {
    
        for(int i = 0; i < fish.Length; i++)
        {
            if (isTimeToSpawn(fish[i]))
            {
                Spawn(fish[i]);
            }
        }
    }
        
    // Is the enemy fish time to spawn
    bool isTimeToSpawn(GameObject attackerGameObject)
    {
        SeenEverySeconds attacker = attackerGameObject.GetComponent<SeenEverySeconds>();
        // The upgrade value adds to the delay, so a higher upgrade makes special fish rarer.
        float meanSpawnDelay = attacker.seenEverySeconds + levelManager.playerIncreaseSpecialFishTime;
        float spawnsPerSecond = 1 / meanSpawnDelay;

        // warn if the frame rate is too low for the spawn rate
        if (Time.deltaTime > meanSpawnDelay)
        {
            Debug.LogWarning("spawn rate capped at frame rate");
        }

        // Dividing by 5 makes the real mean delay five times the listed value: with 10 seconds,
        // the chance per frame at 60 fps is 0.1 / 60 / 5, about one spawn every 50 seconds.
        float threshold = spawnsPerSecond * Time.deltaTime / 5;
        return Random.value < threshold;
    }

    void Spawn(GameObject myGameObject)
    {
        // set position out of scene
        GameObject myEnemyFish = Instantiate(myGameObject);
        // Spawns at a fixed x and depth with a random height.
        Vector3 spawnPosition = new Vector3(1007, Random.Range(66, 650), 107);
        myEnemyFish.transform.position = spawnPosition;
    }
}
