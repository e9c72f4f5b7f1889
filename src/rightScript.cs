/*
 * On click, steps the carousel back one slot: from 2 to 1 with price 2000, or from 1 to 0 with
 * price 500. At 0 nothing changes.
 */
using UnityEngine;

public class rightScript : MonoBehaviour {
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

			case 2:
				guns.transform.localPosition = new Vector3(-7.234305f, 0, 1.295314f);
				ChooseWeapon.ix--;
				pirce.text=""+2000;
				if(ChooseWeapon.money>= 2000)
				{
					// Marks slot 1 buyable when money covers 2000. The step back to slot 0 sets no
					// canbuy at all.
					ChooseWeapon.canbuy[ChooseWeapon.ix]=true;
				}
				break;
			case 1:
				guns.transform.localPosition = new Vector3(0, 0, 1.295314f);
				ChooseWeapon.ix--;
				pirce.text=""+500;
				break;
			case 0:
				break;
		}
	}
}
