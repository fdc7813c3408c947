/*
 * Every waitForSeconds seconds, spawns a random prefab from fih at a fixed x and z and a random
 * height, for as long as this object keeps the coroutine running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class RandomSpawner : MonoBehaviour {

    public GameObject[] fih;

    public float spawnX;
    public float spawnZ;

    public float spawnYMin;
    public float spawnYMax;

    public float waitForSeconds;

	// Use this for initialization
	void Start () {
        StartCoroutine("Spawnfish");
    }
	
	
	IEnumerator Spawnfish()
    {
        while (true)
        {
            // The int overload of Random.Range excludes its maximum, so any index from 0 to
            // fih.Length - 1 can be picked.
            GameObject myFish = fih[Random.Range(0, fih.Length)];

            Vector3 spawn = new Vector3(spawnX, Random.Range(spawnYMin, spawnYMax), spawnZ);

            GameObject spawnedFish = Instantiate(myFish);

            spawnedFish.transform.position = spawn;

            yield return new WaitForSeconds(waitForSeconds);
        }
    }
}
