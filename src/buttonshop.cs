/*
 * Saves playerstate's coin total, resets Time.timeScale to 1 and loads scene 1.
 */
using UnityEngine;

public class buttonshop : MonoBehaviour {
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
		Application.LoadLevel(1);
		
	}
}
