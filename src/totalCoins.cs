using UnityEngine;

/// <summary>
/// Meant for the coin total. Both methods are empty, so nothing happens yet.
/// </summary>
public class totalCoins : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
