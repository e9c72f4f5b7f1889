/*
 * Finish callback for the author tween. It removes the TweenPosition and deactivates the object,
 * so the next trigger adds a fresh tween.
 */
using UnityEngine;

public class hidelabel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void hideself()
	{
		Destroy(gameObject.GetComponent("TweenPosition"));
		gameObject.SetActiveRecursively(false);
	}
}
