using UnityEngine;

public class Glass : MonoBehaviour {

    /// <summary>
    /// Set in the Inspector. This component has no behaviour of its own.
    /// </summary>
    public bool glass;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
