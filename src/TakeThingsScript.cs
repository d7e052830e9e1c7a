using UnityEngine;

/// <summary>
/// Casts a ray from this transform. E on a "PickAble" object carries it at hand. E on an "Inspect"
/// object holds it at spec for rotating. F releases either one.
/// </summary>
public class TakeThingsScript : MonoBehaviour {
    public static bool takeObject;
    public static bool inspectObject;

    public static bool guiscreen;
    public static bool guiscreeninspect;

    public GameObject thisGO;

    public Transform hand; // hand
    public Transform spec; // boxcenter pls

    public static Rigidbody rb;

    public bool hitthis;

    public CapsuleCollider cc;

    // Use this for initialization
    void Start () {
        takeObject = false;
        guiscreen = false;
	}

	// Update is called once per frame
	void Update () {
        if (takeObject == true)
        {
            // Frozen so physics does not fight the position written here every frame.
            rb.constraints = RigidbodyConstraints.FreezeAll;
            rb.transform.position = hand.transform.position;
            // Every PickAble object must carry a Glass component.
            if (thisGO.GetComponent<Glass>().glass == false) // kui ei ole klaas, ärgi objekte täpi
            {
                cc.enabled = false; 
            }

        }

        if (takeObject == true && Input.GetKey(KeyCode.F)) 
        {
            rb.constraints = RigidbodyConstraints.None;
            takeObject = false;
            RotateObjectScript.spectate = false;
            cc.enabled = true;
        }


        if (inspectObject == true && Input.GetKey(KeyCode.F))
        {
            rb.constraints = RigidbodyConstraints.None;
            inspectObject = false;
            RotateObjectScript.spectate = false;
            cc.enabled = true;
        }




        // This runs last in Update, so the spec position wins over the hand position when both
        // apply. Before anything is taken there is no body to hold.
        if (RotateObjectScript.spectate == true && rb != null)
        {
            rb.constraints = RigidbodyConstraints.FreezeAll;
            rb.transform.position = spec.transform.position; 
        }

    }

    void OnGUI()
    {
        if (hitthis == true && takeObject == false)
        {
            // The box uses fixed pixel coordinates and is not scaled to the screen size.
            GUI.Box(new Rect(850, 500, 300, 25), "Press 'E' to take object");
        }
    }

    void FixedUpdate()
    {
        Ray ray = new Ray(transform.position, transform.forward);

        // Only hits within 1.5 units count.
        if (Physics.Raycast(ray, out RaycastHit hit, 1.5f))  //  visual distance btw our col and gameobj
        {            
            // GetKey fires while E is held, so taking repeats on every physics step until release.
            if (hit.collider.tag == "PickAble" && Input.GetKey(KeyCode.E) ) // if  gameobj has tag pickable and player presses E
            {
                takeObject = true;
                // PickAble and Inspect objects need a Rigidbody and a CapsuleCollider.
                rb = hit.rigidbody;  // transform rigidbody
                Debug.Log("Take");
                cc = hit.transform.gameObject.GetComponent<CapsuleCollider>();
                
                thisGO = hit.transform.gameObject;
            }

            if (hit.collider.tag == "Inspect" && Input.GetKey(KeyCode.E)) // if  gameobj has tag inspect and player presses E
            {
                RotateObjectScript.spectate = true;

                inspectObject = true;
                Debug.Log("Inspect");

                rb = hit.rigidbody;  // transform rigidbody
                cc = hit.transform.gameObject.GetComponent<CapsuleCollider>();
                cc.enabled = false;
            }

            if (hit.collider.tag == "PickAble")
            {
                hitthis = true;

            }
            if (hit.collider.tag == "Inspect")
            {
                hitthis = true;

            }
        }

        // Range is unlimited. Any hit not tagged PickAble or Inspect, or beyond 1.5 units, clears
        // both flags.
        if (Physics.Raycast(ray, out hit))
        {
            if ((hit.collider.tag != "PickAble" && hit.collider.tag != "Inspect") || hit.distance > 1.5f)
            {
                hitthis = false;

                guiscreen = false;

            }
        }

        // Runs after the clearing cast, so a Lock within 1.5 units still sets guiscreen.
        if (Physics.Raycast(ray, out hit, 1.5f))
        {
            if (hit.collider.tag == "Lock")
            {
                guiscreen = true;

            }


        }



        // Draws a ray one unit long in the Scene view.
        Debug.DrawRay(transform.position, transform.forward, Color.green);
    }

}
