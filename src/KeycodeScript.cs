/*
 * Shows a keypad for a lock. Update copies TakeThingsScript.guiscreen into mygui each frame. OnGUI
 * shows a prompt, opens the keypad on E while mygui is set, closes it on Escape and draws the
 * buttons. While the keypad is open it sets RotateObjectScript.spectate and
 * KameraScript.lockscreen on every GUI pass, and a matching entry closes it.
 */
using UnityEngine;

public class KeycodeScript : MonoBehaviour {

    public string password = "1234";
    public string input;
    private const int maxinputlength = 4;
    /// <summary>
    /// Static, so all instances open and close together.
    /// </summary>
    public static bool keypadScreen;
    public bool mygui;
    /// <summary>
    /// Set when the keypad first opens and never cleared here, so the prompt stays hidden
    /// afterwards.
    /// </summary>
    public bool open;


	void Update () {
        mygui = TakeThingsScript.guiscreen;
    }


    void OnGUI()
    {
        if(mygui == true && open == false)
        {
            GUI.Box(new Rect(850, 500, 300, 25), "Press 'E' to open and 'Escape' to close keypad");
        }

        // GetKeyDown stays true for the whole frame, so each OnGUI call in that frame sets the
        // flag with the same result.
        if (Input.GetKeyDown(KeyCode.E) && mygui == true)
        {
      
            keypadScreen = true;
            
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            
            keypadScreen = false;
        }

        if(keypadScreen == true)
        {
            open = true;
            // This class only sets these two fields and never clears them, so closing the keypad
            // leaves them as they are.
            RotateObjectScript.spectate = true;
            KameraScript.lockscreen = true;
            GUI.Box(new Rect(800, 200, 320, 455), string.Empty);
            // Shows the digits typed so far.
            GUI.Box(new Rect(805, 205, 310, 25), input);
            if (GUI.Button(new Rect(805, 235, 100, 100), "1"))
            {
                // Digits are appended only while the entry is under four characters.
                if (input.Length < maxinputlength)
                {
                    input += "1";
                }
            }
            if (GUI.Button(new Rect(910, 235, 100, 100), "2"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "2";
                }
            }
            if (GUI.Button(new Rect(1015, 235, 100, 100), "3"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "3";
                }
            }
            if (GUI.Button(new Rect(805, 340, 100, 100), "4"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "4";
                }
            }
            if (GUI.Button(new Rect(910, 340, 100, 100), "5"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "5";
                }
            }
            if (GUI.Button(new Rect(1015, 340, 100, 100), "6"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "6";
                }
            }
            if (GUI.Button(new Rect(805, 445, 100, 100), "7"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "7";
                }
            }
            if (GUI.Button(new Rect(910, 445, 100, 100), "8"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "8";
                }
            }
            if (GUI.Button(new Rect(1015, 445, 100, 100), "9"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "9";
                }
            }
            if (GUI.Button(new Rect(910, 550, 100, 100), "0"))
            {
                if (input.Length < maxinputlength)
                {
                    input += "0";
                }
            }
            if (GUI.Button(new Rect(805, 550, 100, 100), "Clear"))
            {
                input = string.Empty;
            }
            if (GUI.Button(new Rect(1015, 550, 100, 100), "Check"))
            {
                // A match closes the keypad. A mismatch keeps the entry and only logs it, so the
                // digit buttons stay blocked until Clear is pressed.
                if (input == password) {
                    Debug.Log("Right Code");
                    keypadScreen = false;
                }
                else
                {
                    Debug.Log("Wrong Code");
                }
            }
        }

    }
}
