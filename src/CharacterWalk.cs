/*
 * Moves the object on the Horizontal and Vertical input axes in its own local space, and loops its
 * AudioSource while W, A, S or D is held.
 */
using UnityEngine;

public class CharacterWalk : MonoBehaviour {

    /// <summary>
    /// Static, so other classes can stop walking by setting it to 0; Start sets it to 2.5.
    /// </summary>
    public static float moveSpeed;
    public float movSped;
    public AudioSource audio;

    void Start()
    {
        moveSpeed = 2.5f;
        audio = GetComponent<AudioSource>();
    }

    void Update () {
        movSped = moveSpeed;
        float straffe = Input.GetAxis("Horizontal");
        float translation = Input.GetAxis("Vertical");
        // At a full axis value of 1 and a speed of 2.5, the object moves 2.5 units per second,
        // because the step is scaled by deltaTime.
        transform.Translate(new Vector3(straffe, 0, translation) * Time.deltaTime * moveSpeed);

        if (moveSpeed >= 0)
        {
            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D))
            {
                audio.loop = true;
                audio.Play();
            }
            else if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.D))
            {
                // Releasing any one of the four keys stops the sound, even while another of them
                // is still held.
                audio.loop = false;
                audio.Stop();
            }
        }

    }
}
