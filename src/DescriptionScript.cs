using UnityEngine;
using UnityEngine.UI;

public class DescriptionScript : MonoBehaviour {

    /// <summary>
    /// FixTakeScript reads this Image and shows it when the player reads the description.
    /// </summary>
    public Image img;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
