/*
 * Backs the main menu. On Start it initialises AdunionIns and makes its banner and full-screen
 * calls. The lowercase handlers load scene 1, make further full-screen calls, or open and close
 * the smallexit dialog.
 */
using UnityEngine;



public class MainUI : MonoBehaviour

{

 

	// Use this for initialization
	public GameObject smallexit ;
	public UIButton b1;
	public UIButton b2;
	public UIButton b3;
	public UIButton b4;
	
	void Start () {
	
		//先初始化
		AdunionIns.Instance.InitAdunionInsCs();

		//第二步 调用显示横幅广告，设置时间为7秒
		AdunionIns.Instance.ShowBannerAdCs(7);

		//1.4.5新增接口调用全屏广告
		AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void start(){
		Application.LoadLevel(1);
	}
	
	void moregame(){

		AdunionIns.Instance.ShowFullScreenAdCs("gamedefault");
	}
	/// <summary>
	/// Showing smallexit disables all four buttons until no() re-enables them, so only the dialog
	/// can be used while it is open.
	/// </summary>
	void exit(){
		//开启插屏
		AdunionIns.Instance.ShowFullScreenAdCs("gameexit");
		NGUITools.SetActive(smallexit,true);
		b1.isEnabled=false;
		b2.isEnabled=false;
		b3.isEnabled=false;
		b4.isEnabled=false;
	}
	void quit(){
		Application.Quit();
	}
	void no(){
		smallexit.SetActiveRecursively(false);
		b1.isEnabled=true;
		b2.isEnabled=true;
		b3.isEnabled=true;
		b4.isEnabled=true;

	}
	void gift(){
		
		//1.4.5新增接口调用全屏广告
		AdunionIns.Instance.ShowFullScreenAdCs("gamestart");

	}
}
