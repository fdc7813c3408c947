/*
 * Plays and stops this object's AudioSource; PlayHeartSound plays only if a MainPlayerAttack was
 * found at start.
 */
using UnityEngine;

public class PlayBeatingSound : MonoBehaviour {

    MainPlayerAttack mainPlayerAttack;

    AudioSource audioSource;

	// Use this for initialization
	void Start () {

        mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
        audioSource = GetComponent<AudioSource>();
	}
	
	public void PlayHeartSound()
	{
		if(mainPlayerAttack != null)
		{
			audioSource.Play();
		}
    }

	public void StopBeating()
	{
		audioSource.Stop();
	}
}
