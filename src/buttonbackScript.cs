/*
 * Clicking the attached button loads scene index 0.
 */
using UnityEngine;

public class buttonbackScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		Application.LoadLevel(0) ;
	}
}
