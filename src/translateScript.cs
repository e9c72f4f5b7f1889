/*
 * Each time the object is enabled, it jumps one screen height up and bounces down to local
 * position (0, 0, -10) over one second.
 */
using UnityEngine;


public class translateScript : MonoBehaviour {


	
	public float x;
	
	
	// Use this for initialization
	void Start () 
	{
		

		
	}
	
	void OnEnable()
	{


		gameObject.transform.localPosition = new Vector3(0, Screen.height, -10f);
		
	 	TweenPosition tweenP = TweenPosition.Begin(gameObject, 1f, new Vector3(0f, 0f, -10));
	   	tweenP.method = UITweener.Method.BounceIn;
	   	tweenP.eventReceiver = gameObject;
	   	// The tween calls OnBounceIn on this object by name when it finishes; that method does
	   	// nothing.
	   	tweenP.callWhenFinished = "OnBounceIn";
	    
	    		
	}
	void OnBounceIn() 
	{
    	
  	}
	
 
	
	// Update is called once per frame
	void Update () {
	
	}
}
