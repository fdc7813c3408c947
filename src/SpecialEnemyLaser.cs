using UnityEngine;

/// <summary>
/// Start and Update are empty, so this behaviour has no effect yet.
/// </summary>
public class SpecialEnemyLaser : MonoBehaviour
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
