/*
 * mWidth and mHeight are given against an 800x480 layout. Both axes scale from screen height, so a
 * 480-pixel screen keeps them unchanged.
 */
using UnityEngine;

public class mystretch : MonoBehaviour {
	public float mWidth;
	public float mHeight;
	// Use this for initialization
	void Start () {

		gameObject.transform.localScale = new Vector3(mWidth/800f * (Screen.height * 1.6666666f), mHeight/480f * (Screen.height), 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
