using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlowScript : MonoBehaviour {

    Behaviour h;

	// Use this for initialization
	void Start () {
        // Halo is fetched by its type name and cast to Behaviour, so it can be enabled or
        // disabled.
        h =  (Behaviour)GetComponent("Halo");
        StartCoroutine(Taken());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator Taken()
    {
        Debug.Log("Corutineischan");

        // Logs twice a second-long cycle forever while the object is active. The Halo is not
        // touched here.
        while (true)
        {
            Debug.Log("An");
            yield return new WaitForSeconds(1f);
            Debug.Log("Aus");
        }
    }
}
