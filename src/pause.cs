/*
 * Pause button. It stops game time by setting timeScale to 0 and writes playerstate.fenshu into
 * the score label. It also adds a pause1 instance under the UI anchor and moves panel b1 to a
 * fixed x, keeping its y and z. backbutton reverses the time scale.
 */
using UnityEngine;

public class pause : MonoBehaviour {
	public UIPanel b1;
	public UILabel scores;
	public UILabel combo;
	public UILabel usedbomb;
	public UILabel killedzombie;
	public UILabel headshot;
	public UILabel deathwave;
	public GameObject pause1;
	
	public void OnClick()
	{
	Time.timeScale=0;
	scores.text=""+playerstate.fenshu;
	NGUITools.AddChild(GameObject.Find("UI Root (2D)/Camera/Anchor"),pause1);
	scores.text=""+playerstate.fenshu;
	b1.transform.localPosition=new Vector3(-836.9648f,b1.transform.localPosition.y,b1.transform.localPosition.z);
	}
	
	
}
