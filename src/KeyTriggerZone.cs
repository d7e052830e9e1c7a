/*
 * Moves the puzzle to its next phase when an object named Key enters this trigger. For each
 * PhaseScript flag that is set, the key is hidden and a coroutine sets the following phase flag at
 * the end of the frame. Earlier flags are not cleared here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KeyTriggerZone : MonoBehaviour {


    void OnTriggerEnter(Collider col)
    {
        if (col.name == "Key" && PhaseScript.phaseZero == true)
        {
            Debug.Log("Puzzle solved/Phase1");
            col.gameObject.SetActive(false);
            StartCoroutine(Wait1());
            
        }
        if (col.name == "Key" && PhaseScript.phaseOne == true)
        {
            Debug.Log("Puzzle solved/Phase2");
            col.gameObject.SetActive(false);
            StartCoroutine(Wait2());
        }
        if (col.name == "Key" && PhaseScript.phaseTwo == true)
        {
            Debug.Log("Puzzle solved/Phase3");
            col.gameObject.SetActive(false);
            StartCoroutine(Wait3());
        }
        if (col.name == "Key" && PhaseScript.phaseThree == true)
        {
            Debug.Log("Puzzle solved/Phase4");
            col.gameObject.SetActive(false);
            StartCoroutine(Wait4());      
        }

    }

    /// <summary>
    /// Waiting for the end of the frame means a key entering during phase zero does not also match
    /// the phaseOne check in the same call.
    /// </summary>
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
        PhaseScript.phaseFour = true;

    }
}
