using UnityEngine;

public class headshot : MonoBehaviour {
	public bool isdead;
	
	// Use this for initialization
	void Start () {
		isdead=false;
	}
	
	void changedead()
	{
		isdead=true;
	}
	
}
