/*
 * lockexit sets the Buttonexit under mainui to local z -3 and keeps its x and y.
 */
using UnityEngine;

public class mainuiScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void lockexit()
	{
		GameObject exit = GameObject.Find("mainui/Buttonexit");
		exit.transform.localPosition = new Vector3(exit.transform.localPosition.x, exit.transform.localPosition.y, -3);
	}
}
