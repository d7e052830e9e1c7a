/*
 * Loads the credits scene when an object named Player enters this trigger; it matches the name,
 * not the tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndScreen : MonoBehaviour {

	void Start () {
		
	}
	
	void OnTriggerEnter(Collider col)
    {
        if(col.name == "Player")
        {
            Debug.Log("credits");
            SceneManager.LoadScene("credits");
        }
    }
}
