/*
 * Keeps game-wide player values in statics shared with other scripts: health, ammo, bombs,
 * jinqian, fenshu, combos and shot counters. Awake activates one of three weapons from the "gun"
 * preference and sends reset to four scene objects. Start clears round stats and loads jinqian and
 * bomb from PlayerPrefs. Update pushes values to labels and turns the player with WASD. pause
 * freezes time, fills the summary panel and saves jinqian and bomb.
 */
using UnityEngine;

public class playerstate : MonoBehaviour {
	/// <summary>
	/// Statics outlive scene loads, which is why Start and reset reassign them.
	/// </summary>
	public static int health=100;
	public static int ammoleft=30;
	public static int ammo=30;
	public static int bombleft;
	public static int jinqian;
	public static int fenshu;
	public static int combos;
	public static int mingzhong;
	public static int useedzidan;
	public float x,y;
	public UILabel bombshu;
	public UILabel jinqianshu;
	public UILabel fenshuzhi;
	public UISlider healthbar;  // 血条 
	public UILabel healthtext;    // 血量数 
	public UILabel ammotext;      // 弹药数 
	public GameObject player;
	public GameObject shouqiang;
	
	public UIPanel b1;	
	
	public UILabel scorestext;
	public UILabel combotext;
	public UILabel hitratetext;
	public UILabel killedzombietext;
	public UILabel headshottext;
	public UILabel deathwavetext;
	public UILabel pausemoney;
	public GameObject pause1;

	// Use this for initialization
	void Start () {
		// Turns off collisions between layers 8 and 10 for the whole physics scene, not only this
		// object.
		Physics.IgnoreLayerCollision(8, 10);
		health=100;
		fenshu=0;
		useedzidan=0;
		mingzhong=0;
		combos=0;
		jinqian=PlayerPrefs.GetInt("jinqian",1000);
		bombleft=PlayerPrefs.GetInt("bomb",3);
		ammoleft=ammo;  // 加入使用枪的弹数 
		
		
	}
	
	void Awake(){
		jinqian=PlayerPrefs.GetInt("jinqian",1000);
		// Preference 0 selects M1911, 1 selects Mas-36 and 2 selects FAL; any other value falls
		// back to M1911. GameObject.Find only returns active objects, so all three must be active
		// when Awake runs.
		switch(PlayerPrefs.GetInt("gun",0)){
			case 0:
			GameObject.Find("M1911").SetActiveRecursively(true);
			GameObject.Find("FAL").SetActiveRecursively(false);
			GameObject.Find("Mas-36").SetActiveRecursively(false);
			break;
			case 1:
			GameObject.Find("M1911").SetActiveRecursively(false);
			GameObject.Find("FAL").SetActiveRecursively(false);
			GameObject.Find("Mas-36").SetActiveRecursively(true);
			break;
			case 2:
			GameObject.Find("M1911").SetActiveRecursively(false);
			GameObject.Find("FAL").SetActiveRecursively(true);
			GameObject.Find("Mas-36").SetActiveRecursively(false);
			break;
			default:
			GameObject.Find("M1911").SetActiveRecursively(true);
			GameObject.Find("FAL").SetActiveRecursively(false);
			GameObject.Find("Mas-36").SetActiveRecursively(false);
			break;
		}
		GameObject p=GameObject.Find("Camera");
		// Broadcast reaches every child of Camera, while the three SendMessage calls reach only
		// the named objects.
		p.BroadcastMessage("reset",SendMessageOptions.DontRequireReceiver);
		GameObject m=GameObject.Find("ZombieManager");
		m.SendMessage("reset",SendMessageOptions.DontRequireReceiver);
		GameObject c=GameObject.Find("mainCam");
		c.SendMessage("reset",SendMessageOptions.DontRequireReceiver);
		GameObject s = GameObject.Find("smallcross");
		s.SendMessage("reset",SendMessageOptions.DontRequireReceiver);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		healthtext.text=health+"";   // 显示血量值 		
		ammotext.text=ammoleft+"/"+ammo;  // 添加目前枪的子弹数和里面子弹数 
		
		bombshu.text=""+bombleft;
		jinqianshu.text=""+jinqian;
		fenshuzhi.text=""+fenshu;
		// Assumes a maximum of 100; for example, health 65 gives 0.65.
		healthbar.sliderValue = health/100f;
		
		// Rotates at 10 degrees per second per held key.
		if(Input.GetKey("w")){
			player.transform.Rotate(-Vector3.right*Time.deltaTime*10);
		}
		if(Input.GetKey("s")){
			player.transform.Rotate(Vector3.right*Time.deltaTime*10);
		}
		if(Input.GetKey("a")){
			player.transform.Rotate(-Vector3.up*Time.deltaTime*10);
		}
		if(Input.GetKey("d")){
			player.transform.Rotate(Vector3.up*Time.deltaTime*10);
		}
		
		
	
	}
	
	/// <summary>
	/// Start runs last and reloads bombleft from the "bomb" preference, so the 150 set here does
	/// not remain.
	/// </summary>
	public void reset(){
		health=100;
		ammoleft=ammo;  // 加入使用枪的弹数 
		bombleft=150;
		fenshu=0;
		Start();
	}
	
	void buybomb(){
		// Caps bombs at 150 and charges 10 jinqian each; with fewer than 10 jinqian nothing
		// changes.
		if(bombleft<150&&jinqian>=10){
			bombleft++;
			jinqian-=10;
		}
		
	}
	
	void pause(){

		PlayerHealth.hitEffectTime=0.0f;
		// A time scale of 0 stops time-based play; restart sets it back to 1 and clears
		// DragCross.pause.
		Time.timeScale=0;
		DragCross.pause=true;
		
		scorestext.text=""+fenshu;
		// Shows the better of the recorded best combo and the current streak.
		combotext.text=""+Mathf.Max(ZombieManager.maxcombos,combos);
		if(useedzidan==0){
			hitratetext.text="0%";
		}else{
			// Truncates toward zero; for example, 45 hits from 60 shots gives 75%. The zero check
			// avoids dividing by zero.
			hitratetext.text=""+(int)(((float)mingzhong/(float)useedzidan)*100.0f)+"%";
		}
		killedzombietext.text=""+ZombieManager.killed;
		headshottext.text=""+(ZombieManager.hdnum);
		// Displays the zero-based ZombieManager.i as a one-based wave number.
		deathwavetext.text=""+(ZombieManager.i+1);
		pausemoney.text=""+jinqian;
		
		
		PlayerPrefs.SetInt("jinqian",jinqian);//金钱保存
		PlayerPrefs.SetInt("bomb",bombleft);//炸弹保存

		pause1.gameObject.SetActiveRecursively(true);
		b1.gameObject.SetActiveRecursively(false);

		AdunionIns.Instance.ShowFullScreenAdCs("gamepause");

	}
	
}
