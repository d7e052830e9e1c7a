/*
 * Shows a loading screen while the next scene loads in the background. The slider follows a timed
 * progress value from FakeScreen, not the real load, and the scene is activated once that value
 * reaches 0.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreenScript : MonoBehaviour {

    public Slider slider;
    AsyncOperation async;
    public GameObject loadingScreen;
    public int x;

    
    float progress = 0;

	// Use this for initialization
	void Start () {
        StartCoroutine(FakeScreen());
        StartCoroutine(LoadingLevel("final_level_plsdonttouch"));
	}

    public void LoadLevel()
    {

    }

    //FakeLoading
    IEnumerator FakeScreen()
    {
        // The steps sum to 0.1, 0.25, 0.38, 0.64, 0.88 and 0.94; the last one is added about 5.5
        // seconds after start and passes 0.9.
        progress += 0.1f;
        yield return new WaitForSeconds(0.5f);
        Debug.Log(progress);
        progress += 0.15f;
        yield return new WaitForSeconds(1.5f);
        Debug.Log(progress);
        progress += 0.13f;
        yield return new WaitForSeconds(0.5f);
        Debug.Log(progress);
        progress += 0.26f;
        yield return new WaitForSeconds(1f);
        Debug.Log(progress);
        progress += 0.24f;
        yield return new WaitForSeconds(2f);
        Debug.Log(progress);
        progress += 0.06f;
        yield return new WaitForSeconds(1f);
        Debug.Log(progress);

    }

    IEnumerator LoadingLevel(string level)
    {
        async = SceneManager.LoadSceneAsync(level);
        loadingScreen.SetActive(true);
        // While activation is held back, the load does not finish, so isDone stays false and the
        // loop keeps running.
        async.allowSceneActivation = false;

        while (!async.isDone)
        {
            slider.value = progress;

            if(progress >= 0.9f)
            {
                // The slider jumps to full once activation is allowed; isDone turns true after the
                // scene activates.
                slider.value = 1f;
                async.allowSceneActivation = true;
            }

            yield return null;


        }

    }

}
