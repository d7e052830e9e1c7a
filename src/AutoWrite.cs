/*
 * Types out the Text component's starting string one character at a time: Start saves the text and
 * clears it, then a coroutine appends the letters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class AutoWrite : MonoBehaviour {

	private string message;
	private Text textComp;

	public float letterPause = 0.1f;

	void Start () {
		textComp = GetComponent<Text> ();
		message = textComp.text;
		textComp.text = string.Empty;
		StartCoroutine (TypeText ());
	}

    IEnumerator TypeText()
    {		
        foreach (char letter in message.ToCharArray()) {
			textComp.text += letter;
			// Each letter waits one frame and then letterPause seconds, so 0.1 gives a little over
			// 0.1 s per character.
			yield return  0;
			yield return new WaitForSeconds(letterPause);
		}
	}
}
