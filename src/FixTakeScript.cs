/*
 * Handles what the player can do with the object in front of them. FixedUpdate casts a 1.5-unit
 * ray forward and, when E is pressed, takes, inspects, plays, reads or opens a keypad, depending
 * on the tag of what it hits. It also sets the flags for the prompts. Update acts on those flags
 * each frame: it holds or rotates the chosen Rigidbody, and uses F to let go or close, R to rotate
 * and Escape to pause. OnGUI draws the prompts, the pause menu and a four-digit keypad. Walking
 * and mouse look are stopped through CharacterWalk.moveSpeed and KameraScript.lockscreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FixTakeScript : MonoBehaviour {

    /// <summary>
    /// True while rb is held; Update snaps rb to the hand every frame while this is set.
    /// </summary>
    public bool takeObject;
    bool takeGUI;
    /// <summary>
    /// Records that R has switched rotate mode on, so the next R press switches it off.
    /// </summary>
    bool pressed;
    bool inspectObject;
    bool inspectGUI;
    /// <summary>
    /// While true, Update parks rb at spec and WASD rotates it instead of moving the player.
    /// </summary>
    bool spectate;

    /// <summary>
    /// Compared as a whole string to input when Check is pressed on the keypad.
    /// </summary>
    public string password = "1234";
    public string input;
    /// <summary>
    /// The digit buttons stop appending once input reaches this length.
    /// </summary>
    private const int maxinputlength = 4;

    bool keypadScreen;
    bool guiscreen;
    bool useGUI;
    bool descriptionGUI;
    bool readDescription;

    /// <summary>
    /// Static; while true, the pause menu buttons are hidden. Escape clears it and the Options
    /// button sets it.
    /// </summary>
    public static bool optionsOpen;
    public Image description;
    
    bool glow;

    bool pauseScreen;

    /// <summary>
    /// The Rigidbody last taken or inspected; Update moves, freezes and rotates it according to the
    /// flags.
    /// </summary>
    private Rigidbody rb;

    public Transform hand;
    public Transform spec;

    /// <summary>
    /// The pose of the inspected object before it was moved to spec; it is put back when F ends the
    /// inspection.
    /// </summary>
    public Vector3 oldPos;
    public Quaternion oldRot;

    /// <summary>
    /// Static; also forced true while paused or spectating, and false when neither holds.
    /// </summary>
    public static bool rotateOpen;

    public AudioSource audio;
    public Canvas options;
    

	void Start () {
        takeObject = false;
        takeGUI = false;
        pressed = false;
        inspectObject = false;
        inspectGUI = false;
        spectate = false;
        
    }

    void Update()
    {

        // Escape hides the options canvas and flips the pause state; pausing sets timeScale to 0.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            options.gameObject.SetActive(false);
            optionsOpen = false;
            pauseScreen = !pauseScreen;
            if (pauseScreen)
            {
                Debug.Log("Pause");
                pauseScreen = true;
                Time.timeScale = 0f;
            }
        }
        // Runs on every unpaused frame, so clearing pauseScreen anywhere, as the Continue button
        // does, resumes time on the next Update.
        if(pauseScreen == false)
        {
            pauseScreen = false;
            Time.timeScale = 1f;
        }



        if (takeObject == true)
        {
            // FreezeAll keeps physics from pulling the held body away from the hand between
            // frames.
            rb.constraints = RigidbodyConstraints.FreezeAll;
            rb.transform.position = hand.transform.position;
        }
        if(takeObject == true)
        {
            // F lets go of the object by releasing its constraints, and also leaves rotate mode.
            if (Input.GetKey(KeyCode.F) == true)
            {
                rb.constraints = RigidbodyConstraints.None;
                takeObject = false;
                spectate = false;
                pressed = false;
                rotateOpen = false;
                glow = false;
            }
        }

        if(inspectObject == true)
        {
            Debug.Log("RotateOn");
            // Inspecting sets spectate again every frame, which keeps the freeze below active.
            spectate = true;
        }
        if (inspectObject == true)
        {
            if (Input.GetKey(KeyCode.F) == true)
            {
                rb.constraints = RigidbodyConstraints.None;
                inspectObject = false;
                Debug.Log("RotateOff");
                spectate = false;
                // Puts the object back where it stood when the Inspect prompt was last shown, as
                // recorded in FixedUpdate.
                rb.transform.position = oldPos;
                rb.transform.rotation = oldRot;
            }

       
        }

        // R toggles rotate mode. Switching it on needs a held object; switching it off only needs
        // rotate mode to be on.
        if (takeObject && Input.GetKeyDown(KeyCode.R) && pressed == false)
        {
            spectate = true;
            pressed = true;
            rotateOpen = true;
        }
        else if (Input.GetKeyDown(KeyCode.R) && pressed == true)
        {
            spectate = false;
            pressed = false;
            rotateOpen = false;
        }
        if (readDescription == true)
        {
            if (Input.GetKey(KeyCode.F) == true)
            {
                // F hides the description image.
                readDescription = false;
                description.gameObject.SetActive(false);
            }
        }
        if (keypadScreen == true)
        {
            if (Input.GetKey(KeyCode.F) == true)
            {
                // F closes the keypad and discards the digits typed so far.
                keypadScreen = false;
                input = string.Empty;

            }
        }

        // While spectating, the object is parked at spec, walking speed is set to 0 and the camera
        // is locked with the cursor shown. Pausing does the same without moving the object. When
        // neither holds, the speed goes back to 2.5 and mouse look returns.
        if (spectate == true && pauseScreen == false)
        {
            rotateOpen = true;
            CharacterWalk.moveSpeed = 0f;
            KameraScript.lockscreen = true;
            rb.transform.position = spec.transform.position;
            
            
        }else if(pauseScreen == true)
        {
            rotateOpen = true;
            CharacterWalk.moveSpeed = 0f;
            KameraScript.lockscreen = true;
        }else if(spectate == false)
        {
            rotateOpen = false;
            CharacterWalk.moveSpeed = 2.5f;
            KameraScript.lockscreen = false;
        }//Move object
        // Turns one degree per frame on one axis only, so the speed depends on the frame rate; the
        // else-if chain gives W priority over A, D and S.
        if (Input.GetKey(KeyCode.W) == true && spectate == true && rotateOpen == true)
        {
            rb.transform.Rotate(1, 0, 0);
        }
        else if(Input.GetKey(KeyCode.A) && spectate == true && rotateOpen == true)
        {
            rb.transform.Rotate(0, 0, 1);
        }
        else if(Input.GetKey(KeyCode.D) && spectate == true && rotateOpen == true)
        {
            rb.transform.Rotate(0, 0, -1);
        }
        else if(Input.GetKey(KeyCode.S) && spectate == true && rotateOpen == true)
        {
            rb.transform.Rotate(-1, 0, 0);
        }

    }

    void FixedUpdate()
    {
        // The ray runs from this object along its forward axis, and the hit's tag picks the
        // action.
        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hitInfo;

        if (Physics.Raycast(ray, out hitInfo, 1.5f))
        {
            //PickUp objects
            if (hitInfo.collider.tag == "PickAble")
            {
                // GetKey reads the held state, so E counts on any physics step during the press,
                // whether a frame has zero or several steps.
                if (Input.GetKey(KeyCode.E) == true) 
                {
                    // An object still held is let go, as F does, before the new one is taken.
                    if (takeObject == true && rb != hitInfo.rigidbody)
                    {
                        rb.constraints = RigidbodyConstraints.None;
                    }
                    takeObject = true;
                    Debug.Log("Take");
                    // rb is replaced by the new body, so only one object is held at a time.
                    rb = hitInfo.rigidbody;
                }

                if (hitInfo.collider.tag == "PickAble" && hitInfo.collider.name == "Key")
                {
                    if (Input.GetKey(KeyCode.E) == true)
                    {
                        Debug.Log("Key/Glow");
                        glow = true;
                    }
                }
            }
            //Inspect objects
            if (hitInfo.collider.tag == "Inspect")
            {
                if(Input.GetKey(KeyCode.E) == true)
                {                
                    // A held object is released first, so holding and inspecting never run
                    // together.
                    if (takeObject == true)
                    {
                        rb.constraints = RigidbodyConstraints.None;
                        takeObject = false;
                    }
                    inspectObject = true;
                    Debug.Log("Inspect");
                    rb = hitInfo.rigidbody;
                    
                }
            }
            //Using objects
            if (hitInfo.collider.tag == "Sound")
            {
                if (Input.GetKey(KeyCode.E) == true)
                {
                    Debug.Log("Sound");
                    // The AudioSource is taken from the hit object each time, replacing the one
                    // set in the inspector.
                    audio = hitInfo.collider.gameObject.GetComponent<AudioSource>();
                    // E is held over several steps; a clip already playing is not started again.
                    if (audio.isPlaying == false)
                    {
                        audio.Play();
                    }
                }
            }

            if (hitInfo.collider.tag == "Description")
            {
                if(Input.GetKey(KeyCode.E) == true)
                {
                    Debug.Log("Description");
                    readDescription = true;
                }

            }
            if (hitInfo.collider.tag == "Description")
            {
                // Each hit on a Description object swaps in that object's image from its
                // DescriptionScript, so the picture shown belongs to the object in view.
                description = hitInfo.collider.gameObject.GetComponent<DescriptionScript>().img;
            }



            //GUIS
            if (hitInfo.collider.tag == "PickAble")
            {
                takeGUI = true;
            }
            if(hitInfo.collider.tag == "Lock")
            {
                if (Input.GetKey(KeyCode.E) == true)
                {

                    keypadScreen = true;
                    guiscreen = false;
                }
            }

            if (hitInfo.collider.tag == "Inspect")
            {
                // The pose is recorded only before inspection starts. On the step where E is
                // pressed, inspectObject is already true when this runs, so oldPos keeps the value
                // from the previous step.
                if (inspectObject == false)
                {
                    inspectGUI = true;
                    oldPos = hitInfo.rigidbody.transform.position;
                    oldRot = hitInfo.rigidbody.transform.rotation;
                }
            }
            if (hitInfo.collider.tag == "Sound")
            {
                useGUI = true;
            }
            if (hitInfo.collider.tag == "Description")
            {
               descriptionGUI = true;
            }

        }
        // These casts have no range limit: a hit of another tag, or one beyond 1.5 units, clears the
        // prompts, but if the ray hits nothing, all flags keep their last values.
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.collider.tag != "PickAble" || hitInfo.distance > 1.5f)
            {
                takeGUI = false;
            }
        }
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.collider.tag != "Inspect" || hitInfo.distance > 1.5f)
            {
                inspectGUI = false;
            }
        }
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.collider.tag != "Sound" || hitInfo.distance > 1.5f)
            {
                useGUI = false;
            }

        }
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.collider.tag != "Description" || hitInfo.distance > 1.5f)
            {
                // Looking away from a Description object also closes a picture that is open.
                descriptionGUI = false;
                readDescription = false;
                description.gameObject.SetActive(false);
            }

        }
        if (Physics.Raycast(ray, out hitInfo))
        {
            if(hitInfo.collider.tag != "Lock" || hitInfo.distance > 1.5f)
            {
                guiscreen = false;
                // Looking away from the lock also closes the keypad.
                keypadScreen = false;
            }
        }
       
        // The Lock prompt appears only within 1.5 units.
        if (Physics.Raycast(ray, out hitInfo, 1.5f))
        {
            if (hitInfo.collider.tag == "Lock")
            {

                guiscreen = true;
            }
        }

        // Draws the ray one unit long in the Scene view.
        Debug.DrawRay(transform.position, transform.forward, Color.green);

    }

    void OnGUI()
    {
        // All prompts share one rectangle, so when several flags are set at once their boxes
        // overlap.
        if(takeGUI == true && takeObject == false)
        {
            GUI.Box(new Rect(850, 500, 300, 25), "Press 'E' to take object");
        }
        if (inspectGUI == true && inspectObject == false)
        {
            GUI.Box(new Rect(850, 500, 300, 25), "Press 'E' to inspect object");
        }
        if(descriptionGUI == true && readDescription == false)
        {
            GUI.Box(new Rect(850, 500, 300, 25), "Press 'E' to read description");
        }
        if(readDescription == true)
        {
           // The image stays active until F or looking away hides it.
           description.gameObject.SetActive(true);
            Debug.Log("ShowPicture");
        }
        if(useGUI == true)
        {
            GUI.Box(new Rect(850, 500, 300, 25), "Press 'E' to play");
        }
        if (guiscreen == true && keypadScreen == false)
        {
            GUI.Box(new Rect(850, 500, 300, 25), "Press 'E' to open and 'F' to close keypad");
        }  
        if(pauseScreen == true && optionsOpen == false)
        {
      
            // Continue only clears pauseScreen; Update then sets timeScale back to 1.
            if (GUI.Button(new Rect(750, 250, 400, 100), "Continue"))
            {
                Debug.Log("Fortsetzen");
                pauseScreen = false; 
            }
            if (GUI.Button(new Rect(750, 400, 400, 100), "Options"))
            {
                Debug.Log("Options");
                options.gameObject.SetActive(true);
                optionsOpen = true;
            }
            if (GUI.Button(new Rect(750, 550, 400, 100), "Quit"))
            {
                Debug.Log("EndGame");
                // timeScale is global and would stay 0 in the next scene without this.
                Time.timeScale = 1f;
                SceneManager.LoadScene("Startmenu");
            }
       
        }
        //KEYPAD
        if(keypadScreen == true)
        {
            // Set on every GUI pass while the keypad is open, so the cursor stays visible.
            KameraScript.lockscreen = true;
            GUI.Box(new Rect(800, 200, 320, 455), string.Empty);
            GUI.Box(new Rect(805, 205, 310, 25), input);
            if(GUI.Button(new Rect(805, 235, 100, 100), "1"))
            {
                // Digits are appended only below four characters; once four are typed, more
                // presses do nothing.
                if(input.Length < maxinputlength)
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
                // A match only closes the keypad and logs it.
                if (input == password)
                {
                    Debug.Log("Right Code");
                    keypadScreen = false;
                }
                else
                {
                    Debug.Log("Wrong Code");
                    // The message replaces the entry. It is ten characters long, so the digit
                    // buttons do nothing until Clear empties it.
                    input = "Wrong Code";
                }
            }
        }

    }
}
