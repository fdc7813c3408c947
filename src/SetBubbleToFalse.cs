/*
 * Plays a bubble sound whenever the object is enabled and deactivates it four seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetBubbleToFalse : MonoBehaviour
{
    public AudioSource audioSource;
    void OnEnable()
    {
        // Play Bubble Sound
        audioSource.Play();
        StartCoroutine(PlayFishBubble());

    }

    public IEnumerator PlayFishBubble()
    {
        while(true)
        {
            // Wait for bubble length, then stop
            yield return new WaitForSeconds(4f);
            StopCoroutine(PlayFishBubble());
            // Deactivating the object ends its coroutines, so each enable runs this loop once.
            gameObject.SetActive(false);
        }
        
    }
}
