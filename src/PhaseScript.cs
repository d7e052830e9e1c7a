/*
 * Drives a staged level from static flags. Start resets them to phase zero. In each Update, for
 * every flag that is set, it activates that phase's object groups, deactivates its delete group
 * and the previous phase's exclusive group, clears the previous flag and raises the music pitch.
 * Other scripts such as Skippy set the next flag. The blocks run in order, so when two flags are
 * set in one frame the later phase wins.
 */
using UnityEngine;

public class PhaseScript : MonoBehaviour {
    public AudioSource music;

    public static bool phaseZero = true;
    public static bool phaseOne;
    public static bool phaseTwo;
    public static bool phaseThree;
    public static bool phaseFour;

    public GameObject phaseZero_objects;
    public GameObject just_phaseZero_objects;
    public GameObject phaseOne_objects;
    public GameObject just_phaseOne_objects;
    public GameObject phaseOne_objects_del;
    public GameObject phaseTwo_objects;
    public GameObject just_phaseTwo_objects;
    public GameObject phaseTwo_objects_del;
    public GameObject phaseThree_objects;
    public GameObject just_phaseThree_objects;
    public GameObject phaseThree_objects_del;
    public GameObject phaseFour_objects;
    public GameObject phaseFour_objects_del;

    // Use this for initialization
    void Start () {
        // Replaces any Inspector value with the AudioSource on this GameObject.
        music = GetComponent<AudioSource>();

        // Statics outlive scene loads, so every phase is reset here.
        phaseZero = true;
        phaseOne = false;
        phaseTwo = false;
        phaseThree = false;
        phaseFour = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (phaseOne)
        {
            phaseOne_objects.SetActive(true);
            just_phaseOne_objects.SetActive(true);
            phaseOne_objects_del.SetActive(false);

            just_phaseZero_objects.SetActive(false);
            // Clearing the previous flag leaves exactly one of phases zero to three set, which
            // Skippy reads to pick the next step.
            phaseZero = false;

            music.pitch = 1.05f;
        }
        if (phaseTwo)
        {
            phaseTwo_objects.SetActive(true);
            just_phaseTwo_objects.SetActive(true);
            phaseTwo_objects_del.SetActive(false);

            just_phaseOne_objects.SetActive(false);
            phaseOne = false;

            music.pitch = 1.1f;
        }
        if (phaseThree)
        {
            phaseThree_objects.SetActive(true);
            just_phaseThree_objects.SetActive(true);
            phaseThree_objects_del.SetActive(false);

            just_phaseTwo_objects.SetActive(false);
            phaseTwo = false;

            music.pitch = 1.2f;
        }
        // No later phase clears phaseFour, so this block repeats every frame until Start runs
        // again.
        if (phaseFour)
        {
            phaseFour_objects.SetActive(true);
            phaseFour_objects_del.SetActive(false);

            just_phaseThree_objects.SetActive(false);
            phaseThree = false;

            music.pitch = 1.5f;
        }
    }
}
