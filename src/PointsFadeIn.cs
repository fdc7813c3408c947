/*
 * Each time this object is enabled, its Text fades from opaque to clear over fadeDuration seconds
 * while moving up by speed each frame, then the object deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PointsFadeIn : MonoBehaviour {

	public Text text;
    public float fadeDuration;
    public float speed;

    
	private void OnEnable()
    {
        text = GetComponent <Text>();
        StartCoroutine(FadeIn());
    }

    public IEnumerator FadeIn()
    {
        // Example: a fadeDuration of 0.5 gives a fadeSpeed of 2, so t reaches 1 after 0.5 s.
        float fadeSpeed = 1f / fadeDuration;
        Color c = text.color;
        for (float t = 0f; t < 1f; t += Time.deltaTime * fadeSpeed)
        {
            c.a = Mathf.Lerp(1f, 0f, t);
            text.color = c;
            yield return true;
        }

        gameObject.SetActive(false);
    }

    private void LateUpdate()
    {
        transform.Translate(new Vector3(0, 1, 0) * speed);
    }

    
    
}
