/*
 * On click, opens the game's store page through Application.OpenURL, leaving the app for the
 * browser or store.
 */
using UnityEngine;

public class buttonrate : MonoBehaviour {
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
         Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombiegame");
	}
	
	
}
