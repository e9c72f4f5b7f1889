/*
 * Removes its GameObject one second after it starts.
 */
using UnityEngine;

public class daoba : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Destroy(gameObject,1);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
