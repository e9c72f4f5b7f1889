using UnityEngine;

public class restart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	void OnClick(){
		PlayerPrefs.SetInt("jinqian",playerstate.jinqian);//金钱保存
		Application.LoadLevel(2);
		Time.timeScale=1;
		DragCross.pause=false;
	}
}
