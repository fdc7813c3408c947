/*
 * Starts this object's AudioSource at start. Callers can pause it or call Play again, which also
 * turns looping on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class PlayMainSong : MonoBehaviour {

    AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.Play();
    }
    
    public void PlayMainMusic()
    {
        audioSource.Play();
		audioSource.loop = true;
    }

    public void PauseMainMusic()
    {
        audioSource.Pause();
    }
}
