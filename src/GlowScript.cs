using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlowScript : MonoBehaviour {

    Behaviour halo;

	// Use this for initialization
	void Start () {
        // Halo is fetched by its type name and cast to Behaviour, so it can be enabled or
        // disabled.
        halo =  (Behaviour)GetComponent("Halo");
        StartCoroutine(Blink());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator Blink()
    {
        Debug.Log("Corutineischan");

        // Switches the Halo on for a second and off for a second, forever while the object is
        // active.
        while (true)
        {
            Debug.Log("An");
            halo.enabled = true;
            yield return new WaitForSeconds(1f);
            Debug.Log("Aus");
            halo.enabled = false;
            yield return new WaitForSeconds(1f);
        }
    }
}
