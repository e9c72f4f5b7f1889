/*
 * Spins the object 1.5 degrees about z per frame, so the speed follows the frame rate.
 */
using UnityEngine;

public class reloadrotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Rotate(0, 0, 1.5f);
	}
}
