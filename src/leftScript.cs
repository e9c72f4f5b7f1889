/*
 * On click, steps the gun carousel one slot forward. It moves Guns to the next slot, advances
 * ChooseWeapon.ix and shows the new price. At index 2 nothing happens.
 */
using UnityEngine;

public class leftScript : MonoBehaviour {

	public UIButton buybutton;
	public UIButton gobutton;
	public UILabel pirce;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		GameObject guns = GameObject.Find("Guns");

		switch(ChooseWeapon.ix)
		{

			case 0:
				guns.transform.localPosition = new Vector3(-7.234305f, 0, 1.295314f);
				ChooseWeapon.ix++;
				pirce.text=""+2000;
				if(ChooseWeapon.money>= 2000)
				{
					// ix is already advanced here, so this marks the newly shown weapon buyable.
					// Nothing here ever sets canbuy back to false.
					ChooseWeapon.canbuy[ChooseWeapon.ix]=true;
				}
				break;
			case 1:
				guns.transform.localPosition = new Vector3(-14.37057f, 0, 1.295314f);
				ChooseWeapon.ix++;
				pirce.text=""+5000;
				if(ChooseWeapon.money>= 5000)
				{
					ChooseWeapon.canbuy[ChooseWeapon.ix]=true;
				}
				break;
		}
	
	}
}
