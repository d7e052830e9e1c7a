/*
 * Menu button handlers: Start hides the quit-confirmation canvas and shows the cursor, ExitPress
 * opens that canvas and disables both buttons, NoPress undoes it, and the other handlers load a
 * scene by name or quit the application.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class MenuScript : MonoBehaviour {

    public Canvas quitMenu;
    public Button startText;
    public Button exitText;

    public static bool showCursor;

    // Use this for initialization
    void Start () {
        // Each field needs an Inspector reference, and GetComponent fetches the first component of
        // that type on the same GameObject.
        quitMenu = quitMenu.GetComponent<Canvas>();
        startText = startText.GetComponent<Button>();
        exitText = exitText.GetComponent<Button>();

        quitMenu.enabled = false;
        // enable cursor
        showCursor = true;
        Cursor.visible = showCursor;
    }

    public void ExitPress()
    {

        quitMenu.enabled = true;
        // Disabling the Button components stops their clicks while the confirmation canvas is
        // open.
        startText.enabled = false;
        exitText.enabled = false;
    }

    public void NoPress()
    {
        quitMenu.enabled = false;
        startText.enabled = true;
        exitText.enabled = true;
    }

    public void StartLevel()
    {
        SceneManager.LoadScene("StoryScene");
    }

    public void SkipLevel()
    {
        SceneManager.LoadScene("final_level_plsdonttouch");
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("Startmenu");
    }

    public void Options()
    {
        SceneManager.LoadScene("credits");
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
