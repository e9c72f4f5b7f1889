using UnityEngine;

public class quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
       			PlayerPrefs.SetInt("jinqian",playerstate.jinqian);//金钱保存
                              Application.Quit();
               }
}
