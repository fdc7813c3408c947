/*
 * Moves the player up and down from the Vertical input axis, tilts it with its velocity and keeps
 * it inside fixed bounds. Once SecondChance reports a win, input no longer steers it and it drifts
 * right by 4 units each frame.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class MovePlayer : MonoBehaviour {

    private Rigidbody rb;

    private LevelManager levelManager;

    private SecondChance secondChance;

    public float min = 40, max = 820;

    int speed = 700;
    int tilt = -20;

    float v;

	float youWinSpeedX = 4;
	
	private void Start()
    {
        secondChance = FindObjectOfType<SecondChance>();
        levelManager = FindObjectOfType<LevelManager>();
        rb = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        if(secondChance.youWin == false)
		{
			v = CrossPlatformInputManager.GetAxis("Vertical");
			rb.velocity = new Vector3(0, v * (speed + levelManager.playerSpeed), 0);
			// Velocity as a fraction of top speed, times the tilt. With zero level bonuses, full
			// up input gives -20 degrees about x.
			rb.rotation = Quaternion.Euler(rb.velocity.y / (speed + levelManager.playerSpeed) * (tilt + levelManager.playerTilt), 90, 0);
			// Keeps x in -700..-165 and y in min..max, and pins z at 107.
			rb.position = new Vector3(Mathf.Clamp(rb.position.x, -700, -165), Mathf.Clamp(rb.position.y, min, max), 107);
		
		}
        
		if(secondChance.youWin == true)
		{
			v = CrossPlatformInputManager.GetAxis("Vertical");
			rb.velocity = new Vector3(0, 0, 0);
			rb.rotation = Quaternion.Euler(0, 90, 0);
			transform.position += new Vector3 (youWinSpeedX, 0, 0);       
		}
    }

    /// <summary>
    /// Raises the lower bound by 50 on each call, for example from 40 to 90.
    /// </summary>
    public void LessClamp()
    {
        min += 50;
    }
}
