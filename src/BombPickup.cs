/*
 * A pickup that removes itself ten seconds after Start unless it gets the Interact message first.
 * On Interact it adds one bomb to the shared playerstate count and floats a "+1" label 50 units up
 * from the crosshair, then destroys itself.
 */
using UnityEngine;

public class BombPickup : MonoBehaviour {
	float startTime;
	public UILabel addbomb;
	public GameObject firecross;
	// Use this for initialization
	void Start () {
		startTime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time-startTime>10f)
		{
			Destroy(gameObject);
		}
	}
	void Interact()
	{
		// The cap lets the count reach at most 149: at 148 it becomes 149, and at 149 nothing is
		// added, though the pickup is still destroyed.
		if(playerstate.bombleft<=148)
		{
			playerstate.bombleft+=1;
			addbomb.text="+"+1;
			addbomb.transform.localPosition=firecross.transform.localPosition;
			addbomb.gameObject.SetActiveRecursively(true);
			TweenPosition tp=addbomb.gameObject.AddComponent<TweenPosition>();
			tp.eventReceiver=addbomb.gameObject;
			tp.callWhenFinished="hideself";
			tp.from=firecross.transform.localPosition;
			tp.to=firecross.transform.localPosition;
			tp.to.y+=50;
			addbomb.alpha=1;
		}
		Destroy(gameObject);
	}
}
