/*
 * Flickers a light. Update draws a new random intensity from 1 to 8 each frame, and a coroutine
 * copies the latest value to the light at random intervals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlickeringScript : MonoBehaviour {

    public Light flickeringLight;
    public float intensity;

	// Use this for initialization
	void Start ()
    {
        flickeringLight = GetComponent<Light>();
        StartCoroutine(Flicker());
	}

    void Update()
    {
        intensity = Random.Range(1f, 8f);
    }

    IEnumerator Flicker()
    {
        while (true)
        {
            flickeringLight.intensity = intensity;
            // Each wait lasts between 0.01 and 0.4 seconds.
            yield return new WaitForSeconds(Random.Range(0.01f, 0.4f));
            flickeringLight.intensity = intensity;
            yield return new WaitForSeconds(Random.Range(0.01f, 0.4f));
        }
    }
}
