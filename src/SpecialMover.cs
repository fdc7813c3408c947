using UnityEngine;

public class SpecialMover : MonoBehaviour
{
    public float movingSpeed;

    // Update is called once per frame
    void Update()
    {
        // Moves movingSpeed units along x each frame, with no scaling by frame time.
        transform.position += new Vector3(movingSpeed, 0, 0);
    }
}
