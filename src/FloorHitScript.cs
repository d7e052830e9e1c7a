/*
 * Plays this object's sound when it enters a trigger tagged Boden, but only after a 2.5-second
 * countdown from start, so contacts in that time are silent.
 */
using UnityEngine;

public class FloorHitScript : MonoBehaviour {

    float countdown;
    bool SoundOn;

    AudioSource audio;
	// Use this for initialization
	void Start () {
        countdown = 2.5f;
        audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {

        if(countdown >= 0)
        {
            Debug.Log(countdown);
            countdown -= Time.deltaTime;
        }
        // Once the countdown reaches zero, the flag stays true, as nothing clears it.
        if(countdown <= 0)
        {
            SoundOn = true;

        }
		
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Boden" && SoundOn == true)
        {
            Debug.Log("HitBoden");
            audio.Play();
        }
    }
}
