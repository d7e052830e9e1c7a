/*
 * Opens a door once. A trigger zone notes when an object tagged Player is inside, and pressing E
 * there hides the door's mesh, turns off its box collider and plays its sound. An on-screen prompt
 * shows while the player is inside and the door is still closed.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {

    private MeshRenderer doorMesh;
    private Collider doorCollider;
    private bool openDoor;
    private bool doorisOpen;
    private AudioSource doorAudio;
    

	// Use this for initialization
	void Start () {
        doorMesh = GetComponent<MeshRenderer>();
        doorCollider = GetComponent<BoxCollider>();
        doorAudio = GetComponent<AudioSource>();
        openDoor = false;
        doorisOpen = false;

    }
   

    void OnTriggerEnter(Collider col)
    {
        
        // Only objects tagged Player set the flag, and leaving the trigger clears it, so E works
        // only while the player is inside.
        if (col.tag == "Player")
        {
            openDoor = true;
            Debug.Log("True");

        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            openDoor = false;
            
            Debug.Log("False");
        }
    }

    // Update is called once per frame
    void Update () {

        if (doorisOpen == false)
        { 
          if (openDoor == true)
          {
            if( Input.GetKey(KeyCode.E) == true)
            {
                doorMesh.enabled = false;
                doorCollider.enabled = false;
                doorAudio.Play();
                // doorisOpen is never reset, so the door stays open and the prompt does not come
                // back.
                doorisOpen = true;
                
            }
          }
        }
    }



    void OnGUI()
    {
        if (openDoor == true)
        {
            if (doorisOpen == false)
            {

                Debug.Log("Show gui");
                GUI.Box(new Rect(850, 500, 300, 25), "Press 'E' to open the door");
            }
        }
    }
}
