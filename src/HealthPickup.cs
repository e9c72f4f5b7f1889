/*
 * A health pickup that lives four seconds. When shot and sent Interact, it restores health toward
 * a ceiling of 100 and floats the amount gained 50 units up from the crosshair before destroying
 * itself.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour {
	
	float startTime;
	public UILabel addhealth;
	public GameObject firecross;
	// Use this for initialization
	void Start () {
		startTime=Time.time;	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time-startTime>4)
		{
			Destroy(gameObject);
		}
	}
	void Interact()
	{
		// At 90 or below a full 10 is added, so 90 becomes 100. Above 90 only the gap to 100 is
		// added, so 95 shows "+5" and ends at 100.
		if(playerstate.health<=90)
		{
			playerstate.health=playerstate.health+10;
			addhealth.text="+"+10;
			addhealth.transform.localPosition=firecross.transform.localPosition;
			addhealth.gameObject.SetActiveRecursively(true);
			TweenPosition tp=addhealth.gameObject.AddComponent<TweenPosition>();
			tp.eventReceiver=addhealth.gameObject;
			tp.callWhenFinished="hideself";
			tp.from=firecross.transform.localPosition;
			tp.to=firecross.transform.localPosition;
			tp.to.y+=50;
			addhealth.alpha=1;
		}
		else
		{
			// The text is built before the assignment below, so it shows the gap measured from the
			// old health value.
			addhealth.text="+"+(100-playerstate.health);
			playerstate.health=playerstate.health+(100-playerstate.health);
			addhealth.transform.localPosition=firecross.transform.localPosition;
			addhealth.gameObject.SetActiveRecursively(true);
			TweenPosition tp=addhealth.gameObject.AddComponent<TweenPosition>();
			tp.eventReceiver=addhealth.gameObject;
			tp.callWhenFinished="hideself";
			tp.from=firecross.transform.localPosition;
			tp.to=firecross.transform.localPosition;
			tp.to.y+=50;
			addhealth.alpha=1;
		}
		Destroy(gameObject);
	}
}
