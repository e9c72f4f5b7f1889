/*
 * Saves playerstate's coin total and resets Time.timeScale to 1, so that scene 0 does not load
 * paused or slowed.
 */
using UnityEngine;

public class buttonmenu : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	
	{
	}
	void OnClick()
	
	{
		PlayerPrefs.SetInt("jinqian",playerstate.jinqian);	
		Time.timeScale = 1f;
		Application.LoadLevel(0);

		
	}
}
