/*
 * Hits arrive through ApplyDamage and are counted. Once two are counted, the next hit shows author
 * and tweens it to y 200 over five seconds, then calls hideself.
 */
using UnityEngine;

public class developer : MonoBehaviour {

	// Use this for initialization
	private int i;
	private float t;
	public GameObject author;
	void Start () {
		t=0;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void ApplyDamage(object[] arr)
	{
		if(i==2)
		{
			author.SetActiveRecursively(true);
			TweenPosition a=(TweenPosition)author.AddComponent("TweenPosition");
			a.eventReceiver=author;
			a.callWhenFinished="hideself";
			a.duration=5;
			a.to.y=200;
			i=0;
			t=0;
			return;
		}
		else if(t == 0||Time.time-t<= 2)
		{
			i++;
			t=Time.time;
		}
		else{
			// A gap over two seconds clears only the timer. The count stays, so the next hit still
			// adds to it.
			t=0;
		}
	}


}
