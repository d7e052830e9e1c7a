/*
 * Settings screen for volume, screen mode and quality. Start reads the volume from the AudioSource
 * on the object named GameManager and restores the saved resolution index and fullscreen flag into
 * the toggles. Update copies the slider into that volume every frame. The toggle handlers apply a
 * screen mode and save it to PlayerPrefs. Back loads the start menu scene, while Back2 only hides
 * this canvas and clears FixTakeScript.optionsOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OptionsScript : MonoBehaviour {

    public Toggle[] resolutionToggles;
    public Toggle fullscreenToggle;
    public int[] screenWidths;
    int activeScreenResIndex;

    public Canvas options;
    public Slider volume;
    public AudioSource audio;

    // Use this for initialization
    void Start () {
        audio = GameObject.Find("GameManager").GetComponent<AudioSource>();
        volume.value = audio.volume;

        // GetInt returns 0 for a missing key, so on first run the first resolution toggle is
        // selected and fullscreen is off.
        activeScreenResIndex = PlayerPrefs.GetInt("screen res index");
        bool isFullscreen = (PlayerPrefs.GetInt("fullscreen") == 1) ? true : false;

        for(int i = 0; i < resolutionToggles.Length; i++)
        {
            resolutionToggles[i].isOn = i == activeScreenResIndex;
        }

        fullscreenToggle.isOn = isFullscreen;

        Screen.SetResolution(Screen.width, Screen.height, Screen.fullScreen);
	}
	
	// Update is called once per frame
	void Update () {
        // noise Mngt.
        audio.volume = volume.value;
    }

    public void SetScreenResolution(int i)
    {
        // Only acts when toggle i is on, so a toggle switching off changes nothing.
        if (resolutionToggles[i].isOn)
        {
            activeScreenResIndex = i;
            float aspectRatio = 16 / 9f;
            // Height is the width at 16:9, truncated: 1920 gives 1080, and 1366 gives 768.375 and
            // so 768. The mode is always windowed.
            Screen.SetResolution(screenWidths[i], (int)(screenWidths[i] / aspectRatio), false);
            PlayerPrefs.SetInt("screen res index", activeScreenResIndex);
            PlayerPrefs.Save();
        }
    }

    public void SetFullscreen(bool isFullscreen)
    {
        for(int i = 0; i < resolutionToggles.Length; i++)
        {
            resolutionToggles[i].interactable = !isFullscreen;
        }

        if (isFullscreen)
        {
            Resolution[] allResolutions = Screen.resolutions;
            // The last entry of Screen.resolutions is taken as the largest mode.
            Resolution maxRes = allResolutions[allResolutions.Length - 1];
            Screen.SetResolution(maxRes.width, maxRes.height, true);
        }
        else
        {
            Screen.SetResolution(Screen.width, Screen.height, false);
        }
        PlayerPrefs.SetInt("fullscreen", ((isFullscreen) ? 1 : 0));
        PlayerPrefs.Save();
    }

    public void Low()
    {
        QualitySettings.SetQualityLevel(1);
        Debug.Log("LowQualitySettings");
    }

    public void Medium()
    {
        QualitySettings.SetQualityLevel(3);
        Debug.Log("MediumQualitySettings");
    }

    public void High()
    {
        QualitySettings.SetQualityLevel(5);
        Debug.Log("HighQualitySettings");
    }

    // back to main menu
    public void Back()
    {
        SceneManager.LoadScene("Startmenu");
    }
    // back to pause menu
    public void Back2()
    {
        FixTakeScript.optionsOpen = false;
        options.gameObject.SetActive(false);
    }
}
