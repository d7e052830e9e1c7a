/*
 * Fades the assigned image from black toward transparent when the scene starts, by lowering its
 * alpha each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeInScript : MonoBehaviour {

    
    public Image img;

	// Use this for initialization
	void Start () {
        StartCoroutine(FadeImage(true));
    }
	

    IEnumerator FadeImage(bool fadeAway)
    {
        //FAde in
        if (fadeAway)
        {
            // Alpha starts at 2 and drops by deltaTime each frame, so the loop ends about two
            // seconds later; Start only uses this branch.
            for (float i = 2; i >=0; i -= Time.deltaTime)
            {
                img.color = new Color(0, 0, 0, i);
                yield return null;
            }
            //Fade out
        }else
        {
            for (float i = 0; i <= 1; i += Time.deltaTime)
            {
                img.color = new Color(1, 1, 1, i);
                yield return null;
            }
        }
    }
}
