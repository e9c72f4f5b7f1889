/*
 * Resume button. A click works only while the player still has health. It shows the main panel and
 * hides the floating labels, the wave and combo objects and the pause panel. It also restores
 * normal time scale and clears DragCross.pause.
 */
using UnityEngine;

public class backbutton : MonoBehaviour {
	public GameObject Panelmain;
	public GameObject Panelpause;
	public UILabel addbomb;
	public UILabel addhealth;
	public UILabel addmoney;
	public UILabel author;
	public UILabel nomoney;
	public UILabel addscore;
	public GameObject wave;
	public GameObject combo;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		// With health at zero or below the click does nothing, so a paused game stays paused.
		if(playerstate.health>0)
		{
			Panelmain.SetActiveRecursively(true);
			addbomb.gameObject.SetActiveRecursively(false);
			addhealth.gameObject.SetActiveRecursively(false);
			addmoney.gameObject.SetActiveRecursively(false);
			author.gameObject.SetActiveRecursively(false);
			wave.SetActiveRecursively(false);
			nomoney.gameObject.SetActiveRecursively(false);
			addscore.gameObject.SetActiveRecursively(false);
			combo.gameObject.SetActiveRecursively(false);
			// This undoes the timeScale of 0 set by pause.OnClick, so timers and WaitForSeconds in
			// the other scripts advance again.
			Time.timeScale=1;
			DragCross.pause=false;
			Panelpause.SetActiveRecursively(false);
		
	    }
	}
}
