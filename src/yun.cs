/*
 * Scrolls the renderer's main texture horizontally, snapping the offset back to zero once it
 * reaches 1.
 */
using UnityEngine;

public class yun : MonoBehaviour 
{
	private float x;
	void Start () 
	{
		
	}
	
	void Update () 
	{
       
		// Runs only every third frame yet adds one frame's deltaTime, so scrolling is about 0.027
		// per second.
		if(Time.frameCount%3!=0)
		return;
		x=gameObject.GetComponent<Renderer>().material.mainTextureOffset.x;
		if(x>=1.0)
		{
		gameObject.GetComponent<Renderer>().material.mainTextureOffset=new Vector2(0,0);
		}
		else
    	gameObject.GetComponent<Renderer>().material.mainTextureOffset=new Vector2(x+=0.08f*Time.deltaTime,0);
		
	}
}
