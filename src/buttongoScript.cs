/*
 * On click, saves the chosen gun as a 0-based index, the coin total and all three lock flags to
 * PlayerPrefs, then loads scene 2.
 */
using UnityEngine;

public class buttongoScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	}
	
	
	
	
	// Update is called once per frame
	void Update ()
	
	{
	}
	
	void OnClick()
	
	{
		
		PlayerPrefs.SetInt("gun",ChooseWeapon.ix-1);	
		
		PlayerPrefs.SetInt ("jinqian",ChooseWeapon.money );
		
		PlayerPrefs.SetInt ("lock1", ChooseWeapon.locked[0]);
		
		PlayerPrefs.SetInt ("lock2",ChooseWeapon.locked[1]);
		
		PlayerPrefs.SetInt ("lock3", ChooseWeapon.locked [2]);
		
		
		
		
		// The collider is turned off so a second tap can't fire while the scene loads.
		this.gameObject.collider.enabled = false;
		Application.LoadLevel(2);


	}
	void  OnGUI ()
	{

	}
	
}
