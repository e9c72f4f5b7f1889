/*
 * Deactivates paneltoplist and exit and reactivates mainui, each together with all its children.
 */
using UnityEngine;

public class scoresback : MonoBehaviour {
	public GameObject mainui;
	public GameObject paneltoplist;
	public GameObject exit;
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		paneltoplist.SetActiveRecursively(false);
		mainui.SetActiveRecursively(true);
		exit.SetActiveRecursively(false);
	}
}
