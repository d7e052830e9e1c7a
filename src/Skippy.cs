/*
 * Releasing Jump advances PhaseScript by one phase, from zero up to four, by starting a coroutine
 * that sets the next flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skippy : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}

	// Update is called once per frame
	void Update () {
        if (Input.GetButtonUp("Jump") && PhaseScript.phaseZero)
        {
            // The flag is set only after the frame ends, so the phaseOne check below still sees it
            // false, and one press cannot chain through several phases.
            StartCoroutine(Wait1());
        }
        if (Input.GetButtonUp("Jump") && PhaseScript.phaseOne)
        {
            StartCoroutine(Wait2());
        }
        if (Input.GetButtonUp("Jump") && PhaseScript.phaseTwo)
        {
            StartCoroutine(Wait3());
        }
        if (Input.GetButtonUp("Jump") && PhaseScript.phaseThree)
        {
            StartCoroutine(Wait4());
        }
    }
    IEnumerator Wait1()
    {
        yield return new WaitForEndOfFrame();
        PhaseScript.phaseOne = true;
    }
    IEnumerator Wait2()
    {
        yield return new WaitForEndOfFrame();
        PhaseScript.phaseTwo = true;
    }

    IEnumerator Wait3()
    {
        yield return new WaitForEndOfFrame();
        PhaseScript.phaseThree = true;
    }
    IEnumerator Wait4()
    {
        yield return new WaitForEndOfFrame();
        // No check follows phaseThree, so phase four is the last step.
        PhaseScript.phaseFour = true;
    }
}
