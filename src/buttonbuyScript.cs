/*
 * Keeps the weapon screen's buy and go buttons in step with ChooseWeapon's static state, and
 * unlocks the selected gun when it is bought.
 */
using UnityEngine;

public class buttonbuyScript : MonoBehaviour {

	public  UIButton buybutton;
	public UIButton gobutton;


	void Start () {
		
	}
	
	void Update () {
		// ix is 1-based, so ix - 1 indexes locked, where 1 means owned: an owned gun can be
		// started but not bought.
		if (ChooseWeapon.locked [ChooseWeapon.ix - 1] == 1) {
			
			gobutton.isEnabled =true;    
			buybutton.isEnabled =false;
				}
		
		if(ChooseWeapon.locked[ChooseWeapon.ix - 1 ] == 0)
		{
			gobutton.isEnabled =false;    
			buybutton.isEnabled =true;
		}
		
		
		
		
	}
	
	
	
	
	void OnClick()
	{
		// canbuy is written by ChooseWeapon.tweenGun whenever money covers the selected gun's
		// listed price.
		if (ChooseWeapon.canbuy [ChooseWeapon.ix - 1]) {
			ChooseWeapon.locked [ChooseWeapon.ix - 1] = 1;
			GameObject gun2 = GameObject.Find ("gun" + ChooseWeapon.ix);
			gun2.transform.FindChild ("Lock").renderer.enabled = false;
			// Only guns 2 and 3 are charged here; each saves the new coin total and its own lock
			// flag.
			switch (ChooseWeapon.ix) {
			case 2:
				
				ChooseWeapon.money -= 2000;
				PlayerPrefs.SetInt("jinqian",ChooseWeapon.money);
				
				PlayerPrefs.SetInt ("lock2", ChooseWeapon.locked [1]);
				
				break;
				
				
				
			case 3:
				
				ChooseWeapon.money -= 5000;
				PlayerPrefs.SetInt("jinqian",ChooseWeapon.money);
				PlayerPrefs.SetInt ("lock3", ChooseWeapon.locked [2]);
				
				break;
			}
		}
	}
	
	
}
