/*
 * R toggles the static spectate flag. While it is set, CharacterWalk.moveSpeed is zeroed and the
 * camera is locked, and W, S, A or D turns TakeThingsScript.rb about its x or z axis unless the
 * keypad screen is open.
 */
using UnityEngine;

public class RotateObjectScript : MonoBehaviour {
    public int x;
    public int y;
    public int z;

    public static bool spectate;
    /// <summary>
    /// Follows spectate only through the R key, not when other scripts change the flag.
    /// </summary>
    public bool pressed;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        // R toggles spectate, which is static and is also set and cleared by TakeThingsScript and
        // KeycodeScript.
        if ((Input.GetKeyDown(KeyCode.R)) && (spectate == false))
        {
            spectate = true;
            pressed = true;
        }
        else if ((Input.GetKeyDown(KeyCode.R)) && (spectate == true))
        {
            spectate = false;
            pressed = false;
        }

        // This is written every frame, so moveSpeed is forced back to 2.5 whenever spectate is
        // off.
        if (spectate == true)
        {
            CharacterWalk.moveSpeed = 0f;
            KameraScript.lockscreen = true;
        }
        
        else if (spectate == false)
        {
            CharacterWalk.moveSpeed = 2.5f;
            KameraScript.lockscreen = false;
        }

        // The else-if chain applies one key per frame, with W checked first. Each step is one
        // degree per frame, so at 60 fps an object turns 60 degrees a second.
        if ((Input.GetKey(KeyCode.W)) && (spectate == true) && (KeycodeScript.keypadScreen == false) && (TakeThingsScript.rb != null))
        {
            TakeThingsScript.rb.transform.Rotate(1, 0, 0);
        }

        else if ((Input.GetKey(KeyCode.A)) && (spectate == true) && (KeycodeScript.keypadScreen == false) && (TakeThingsScript.rb != null))
        {
            TakeThingsScript.rb.transform.Rotate(0, 0, 1);
        }


        else if ((Input.GetKey(KeyCode.D)) && (spectate == true) && (KeycodeScript.keypadScreen == false) && (TakeThingsScript.rb != null))
        {
            TakeThingsScript.rb.transform.Rotate(0, 0, -1);
        }


        else if ((Input.GetKey(KeyCode.S)) && (spectate == true) && (KeycodeScript.keypadScreen == false) && (TakeThingsScript.rb != null))
        {
            TakeThingsScript.rb.transform.Rotate(-1, 0, 0);
        }
    }
}
