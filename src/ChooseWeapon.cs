/*
 * Runs the weapon-select screen: Start loads coins and lock flags from PlayerPrefs and lays the
 * guns out. Swipes, the previous and next buttons, or b1 to b3 then change the selection. Every
 * change goes through tweenGun, which sets the shared static ix, the price label and canbuy,
 * slides Guns with iTween and refreshes the stars.
 */
using UnityEngine;
using System.Collections;

public class ChooseWeapon : MonoBehaviour {
	public GameObject panel1;
	public GameObject panel;
	public GameObject Guns;
	private GameObject targetObject;
	private GameObject selectObject;
	private int totalGuns;
	private Vector2 oldLocal;
	private bool teached;
	
	public static int money;
	public UILabel m;
	public UILabel p1money;
	
	public UIButton buybutton;
	
	public UIButton gobutton;
	
	public UILabel price;
	
	/// <summary>
	/// Indexed by gun number minus one; tweenGun shows it and compares it with money.
	/// </summary>
	private  int[]  prices ={500,2000,5000 };
	
	
	/// <summary>
	/// 1-based selected gun, read by the buy and go button scripts.
	/// </summary>
	public static int ix = 0;
	private int selecetIndex;
	/// <summary>
	/// Per-gun ownership flags, 1 meaning owned; gun 1 defaults to owned.
	/// </summary>
	public static int[] locked = {1,0,0 };
	public static bool[] canbuy  ={false,false,false};
	public GameObject[] star = new GameObject[9];
	public GameObject[] button = new GameObject[3];
	
	public UIButton[] buttongun = new UIButton[3];
	
	
	

	private System.Collections.Hashtable myhash = new System.Collections.Hashtable();
	/// <summary>
	/// One digit per row of stars: 223 lights 2, 2 and 3 stars in rows one to three.
	/// </summary>
	private  int[]  stars ={111,223,332}; 
	void  Start (){
		// ix must be at least 1 before buttonbuyScript.Update indexes locked[ix - 1].
		ix = 1;
		money = PlayerPrefs.GetInt ("jinqian", 1000);
		m.text = "" + money;
		
		locked[0] = PlayerPrefs.GetInt ("lock1", 1);
		locked[1] = PlayerPrefs.GetInt ("lock2", 0);
		locked[2] = PlayerPrefs.GetInt ("lock3", 0);
		initGuns ();
		
	}

	// Update is called once per frame
	void Update () {
		m.text = "" + money;
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase .Equals (TouchPhase.Began)) {
				oldLocal.x = Input.GetTouch (0).position.x;
				oldLocal.y = Input.GetTouch (0).position.y;
				teached = true;
			} else if (Input.GetTouch (0).phase .Equals (TouchPhase.Ended)) {
				teached = false;
			}
			if (teached) {
				// Only the first touch counts. A drag of more than 100 pixels right shows the
				// previous gun, and one to the left the next. Clearing teached limits each touch
				// to one step.
				if (Input.GetTouch (0).position.x - oldLocal.x > 100) {
					oldLocal.x = Input.GetTouch (0).position.x;
					teached = false;
					prevCar ();
				} else if (oldLocal.x - Input.GetTouch (0).position.x > 100) {
					oldLocal.x = Input.GetTouch (0).position.x;
					teached = false;
					nextCar ();
				}
			}
		}
	}
	void initGuns(){
		selecetIndex = 1;
		setstar (selecetIndex);
		
		targetObject = GameObject.Find("Guns");
		totalGuns = targetObject.transform.childCount;
		if(totalGuns < 1){
			return;
		}

		for (int i = 0; i < totalGuns; i++) {
			GameObject obj = GameObject.Find ("gun" + (i + 1));
			// Guns sit 10 local units apart and must be named gun1, gun2 and so on to be found.
			obj.transform.localPosition = new Vector3 (0 + 10 * i, 0, 0);
			if (locked[i] > 0) {
				obj.transform.FindChild ("Lock").renderer.enabled = false;
			}
		}
	}

	
	void OnGUI()
	{
		
	}
	void onPrebtnClick()
	{
		prevCar();
	}
	
	void onNextbtnClick()
	{
		nextCar();
	}
	
	void onBackbtnClick()
	{
		
		print ("onBackbtnClick");
		
		AdunionIns.Instance.CloseBannerAdCs();
		targetObject.SetActiveRecursively(false);
		
		Application.LoadLevel (0);
	}
	
	void onGobtnClick(Event e)
	{
		print ("onGobtnClick");
		AdunionIns.Instance.CloseBannerAdCs();
		
		targetObject.SetActiveRecursively(false);
		
		Application.LoadLevel (2);
	}
	
	void onBuyBtnClick(Event e)
	{
		print ("onGobtnClick");
		
		BuyGun();
		
	}
	
	void  BuyGun ()
	{
		
		if (PlayerPrefs.GetInt ("jinqian", 10) >500) {
			GameObject gun = GameObject.Find ("gun" + (selecetIndex));

		
			gun.transform.FindChild ("Lock").renderer.enabled = false;
			locked [selecetIndex - 1] = 1;
		}
		
		
		
		
		
	}
	public void nextCar()
	{
		if (selecetIndex < totalGuns) {
			selecetIndex++;
			
			tweenGun ();
		}
	}
	
	public void prevCar()
	{
		if (selecetIndex > 1) {
			selecetIndex--;
			tweenGun ();
		}
	}
	
	
	
	public void tweenGun()
	{
		GameObject gunbag = GameObject.Find("Guns");
		int totalGuns2 = gunbag.transform.childCount;
		
		GameObject target = null;
		
		// Clamps to the current child count before the index is used for prices and canbuy.
		if(selecetIndex > totalGuns2){
			selecetIndex = totalGuns2;
		}
		ix =  selecetIndex;
		price.text = "" + prices [selecetIndex - 1];
		if (money >= prices [selecetIndex - 1]) {
            
			canbuy[ix-1]=true;
		} else {
			canbuy[ix-1]=false;
		}
		
		
		selectObject = GameObject.Find( "gun" + selecetIndex);
		
		if(selectObject == null){
			return;
		}
		target = GameObject.Find("Guns");
		// The hash is reused, and Hashtable.Add throws on a duplicate key, so it is cleared first.
		myhash.Clear();
		// Gun 1 moves Guns to x 0 and gun 3 to (1 - 3) * 4 = -8, over 0.5 seconds.
		myhash.Add("x",(1 - selecetIndex )* 4);
		myhash.Add("time",0.5f);
		iTween.moveTo(target,myhash);
		
		
		setstar (selecetIndex);
	}
	
	void gobutton1()
	{
		// Swaps the gun view for panel1 and its coin label; backbutton1 reverses this, and its
		// initGuns and tweenGun calls reset the selection to gun 1.
		panel1.SetActiveRecursively(true);
		


		p1money.text = "" + PlayerPrefs.GetInt ("jinqian", 1000);
		
		Guns.SetActiveRecursively(false);
		panel.SetActiveRecursively(false);
		
	}
	void backbutton1()
	{
		Guns.SetActiveRecursively(true);
		panel.SetActiveRecursively(true);
		panel1.SetActiveRecursively(false);
		initGuns ();
		tweenGun ();
		
	}
	
	void  setstar ( int num)
	{
		// The selected gun's button is shown and its UIButton disabled, so only the other two can
		// be pressed.
		for (int j = 0; j < 3; j++) {
			if (j == num - 1) {
				button [j].SetActiveRecursively (true);
				buttongun [j].isEnabled = false;
			} else {
				button [j].SetActiveRecursively (false);
				buttongun [j].isEnabled = true;
			}
		}
		// Hundreds, tens and units digits fill rows one to three: 332 lights star 0 to 7 and hides
		// star 8.
		for (int j = 0; j < 9; j++) {
			if (j < 3) {
				for (int i = 0; i < 3 ; i++) {
					if (i < stars [num - 1] / 100) {
						star [i].SetActiveRecursively (true);
					} else {
						star [i].SetActiveRecursively (false);
					}
				}
			} else if (j < 6) {
				for (int i = 3; i < 6 ; i++) {
					if (i - 3 < (stars [num - 1] % 100) / 10) {
						star [i].SetActiveRecursively (true);
					} else {
						star [i].SetActiveRecursively (false);
					}
				}
			} else {
				for (int i=6; i<9 ; i++) {
					if (i - 6 < stars [num - 1] % 10) {
						star [i].SetActiveRecursively (true);
					} else {
						star [i].SetActiveRecursively (false);
					}
				}
			}
		}
		
		
		
		
		
		
	}
	/// <summary>
	/// b1 to b3 jump straight to a gun and reuse tweenGun for the slide and state updates.
	/// </summary>
	void b1()
	{
		selecetIndex = 1;
		tweenGun ();
	}
	void b2()
	{
		selecetIndex = 2;
		tweenGun ();
		
		
	}
	void b3()
	{
		selecetIndex = 3;
		tweenGun ();
	}
}
