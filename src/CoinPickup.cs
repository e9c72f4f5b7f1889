/*
 * A coin pickup that disappears four seconds after Start unless shot first. When gunfire's raycast
 * sends it Interact, it adds 10 to playerstate.jinqian with no upper limit, floats "$+10" up from
 * the crosshair and destroys itself.
 */
using UnityEngine;

public class CoinPickup : MonoBehaviour {
	float startTime;
	public UILabel addmoney;
	public GameObject firecross;
	// Use this for initialization
	void Start () {
		startTime=Time.time;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time-startTime>4f)
		{
			Destroy(gameObject);
			
		}
	}
	void Interact()
	{
		playerstate.jinqian+=10;
		addmoney.text="$+"+10;
		addmoney.transform.localPosition=firecross.transform.localPosition;
		addmoney.gameObject.SetActiveRecursively(true);
		TweenPosition tp=addmoney.gameObject.AddComponent<TweenPosition>();
		tp.eventReceiver=addmoney.gameObject;
		tp.callWhenFinished="hideself";
		tp.from=firecross.transform.localPosition;
		tp.to=firecross.transform.localPosition;
		tp.to.y+=50;
		addmoney.alpha=1;
		Destroy(gameObject);
		
	}
}
