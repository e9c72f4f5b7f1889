/*
 * A grenade is destroyed after 3 seconds, or 0.5 seconds after hitting Floor. It goes at once on
 * hitting objects tagged Enemy, fangzi, leg or head. PickUp objects first get Interact. DestroyNow
 * spawns the explosion and makes mainCam shake.
 */
using UnityEngine;

public class Grenade : MonoBehaviour 

{
	
	public bool detachChildren;
	
	public Transform explosion;
	
	GameObject[] playerThings;

	void Start () {
		
		
		Invoke("DestroyNow",3);
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		
	}// void Update()
	
	void OnCollisionEnter(Collision collision)
		
	{
		if(collision.collider.name == "Floor")
			
		{
			
			
			Invoke("DestroyNow",0.5f);
			
		}else        
        if(collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "fangzi" ||collision.gameObject.tag == "leg" || collision.gameObject.tag == "head")	
			{	
			
				DestroyNow();
			}else
				if(collision.gameObject.tag == "PickUp")
		{	
			collision.gameObject.SendMessage("Interact",SendMessageOptions.DontRequireReceiver);
			DestroyNow();
		}
		
		
		
		
		
		
		
		
		
		
		
		
	}// function OnCollisionEnter
	
	
	
	void DestroyNow()
		
	{
		// grenade effect
		
		if(detachChildren)
			
		{
			
			// Detached children are left in the scene when the grenade is destroyed.
			transform.DetachChildren();
			
		}
		
		DestroyObject(gameObject);
		
		if(explosion)
			
		{
			
			Instantiate(explosion,transform.position,Quaternion.Euler(0,0,0));
			
		}
		
		// RequireReceiver logs an error if nothing under mainCam handles shake.
		GameObject.Find("mainCam").BroadcastMessage("shake", SendMessageOptions.RequireReceiver);
		
		
	}
	
}//final
