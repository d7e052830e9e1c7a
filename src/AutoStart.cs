/*
 * Waits endtimer seconds in a coroutine after the object starts, then loads the scene named
 * LoadingScreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoStart : MonoBehaviour {
    public float endtimer;
    // Use this for initialization
    void Start () {
        StartCoroutine(AutoStarti());
    }
    IEnumerator AutoStarti()
    {
        yield return new WaitForSeconds(endtimer);
        SceneManager.LoadScene("LoadingScreen");
    }
}
