/*
 * Scrolls a ground piece left by a fixed step each frame, and puts it back at shards plus offset
 * once it passes maxX. StopGround halts it and StartGround resumes it.
 */
using UnityEngine;

public class MiddleGroundPrimary : MonoBehaviour {

	public Vector3 offset;

	public GameObject shards;

	public float maxX;

	private float movingSpeed = -28;

    private float deadSpeed;

    public float enSpeed = -12;
	


	private void Update()
	{
        // The step is per frame, not per second.
        transform.position += new Vector3 (movingSpeed + deadSpeed, 0, 0);

        if (transform.position.x <= maxX)
		{
            transform.position = shards.transform.position + offset;
        }
	}

	public void StopGround()
    {
        // Cancels the step: -28 + 28 = 0.
        deadSpeed = -movingSpeed;
    }

	public void StartGround()
	{
		deadSpeed = 0;
	}

	public void IncreaseSpeed()
	{
		movingSpeed -= 2;

		if(enSpeed >= -18)
		{
			enSpeed -= 0.5f;
		}
	}


}
