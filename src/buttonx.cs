/*
 * Closes the small exit dialog: it destroys the spawned clone, moves mainui back to its origin and
 * re-enables the box colliders of the four main buttons so they take taps again.
 */
using UnityEngine;

public class buttonx : MonoBehaviour {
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
		// Found by its instantiated clone name, so a prefab under a different name would stay on
		// screen.
		Destroy(GameObject.Find("smallexit(Clone)"));
		GameObject exit = GameObject.Find("mainui/Buttonexit/Buttonexit");
		GameObject moregame = GameObject.Find("mainui/Buttonmoregame/Buttonmoregame");
		GameObject scores = GameObject.Find("mainui/Buttonscores/Buttonscores");
		GameObject start = GameObject.Find("mainui/Buttonstart/Buttonstart");
        GameObject mainui=GameObject.Find("mainui");
        mainui.transform.localPosition = new Vector3(0f,0f,0f);
        exit.GetComponent<BoxCollider>().enabled = true;
        moregame.GetComponent<BoxCollider>().enabled = true;
        scores.GetComponent<BoxCollider>().enabled = true;
        start.GetComponent<BoxCollider>().enabled = true;
	}
}
