/*
 * Fills a slider while the Demo_Level_02 scene loads in the background, then lets that scene
 * switch in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingDemo : MonoBehaviour {

	public Slider loadingSlider;
	
	AsyncOperation async;

	private void Start()
	{
		StartCoroutine(LoadingScreen());
	}


	IEnumerator LoadingScreen()
	{
		async = SceneManager.LoadSceneAsync("Demo_Level_02");
		async.allowSceneActivation = false;

		while (!async.isDone)
		{
			loadingSlider.value = async.progress;

			// Unity holds progress at 0.9 while activation is off, so at this point loading has
			// finished.
			if (async.progress == 0.9f)
			{
				loadingSlider.value = 1;
				async.allowSceneActivation = true;

			}

			yield return null;
		}
	}
}
