/*
 * Makes a zombie throw knives at a distant player: a repeating timer checks the cached distance,
 * plays the throw animation, and one second later spawns a knife rigidbody aimed at the player,
 * while Update returns the zombie to idle between other animations.
 */
using UnityEngine;

public class throwknife : MonoBehaviour
{
	public Transform knifepoint;
	public Rigidbody knife;
	private Vector3 direction1;
	public Transform player;
	private float t;
	
	private float distance;
	private Vector3 rantarget;
	
	private Animation zombieAnim;
	public bool isdead;
	
	void Start ()
	{
		// The first check comes after 2 seconds, then every 5 seconds; until Update first
		// refreshes distance it stays 0, so no throw happens.
		InvokeRepeating("throwoneknife",2.0f,5.0f);
		zombieAnim = gameObject.GetComponentInChildren<Animation>();
	}
	
	void Update () 
	{
		if(Time.frameCount%5 ==0)//提高效率
		{
		distance = Vector3.Distance(player.position ,knifepoint.position);
		}
		if(!zombieAnim.IsPlaying("hitted")&&!zombieAnim.IsPlaying("knife")&&!gameObject.GetComponent<ZombieDamageReceiver>().isDead)
	     {
		 zombieAnim.CrossFade("idle");
		 }
	}
	void OnGUI()
	{
	}
	
	void throwoneknife()
	{
		// distance may be up to four frames old here, since Update refreshes it only every fifth
		// frame.
		if(distance>=15.0f&&!gameObject.GetComponent<ZombieDamageReceiver>().isDead){
			zombieAnim.CrossFade("knife");
			Invoke("getknife",1.0f);
		}
	

	}
	void getknife()
	{
		// Aims at where the player is when the knife spawns, one second after the throw animation
		// began.
		rantarget=new Vector3(player.position.x,player.position.y,player.position.z);
		direction1=rantarget-knifepoint.position;
			
		Quaternion newRote=Quaternion.LookRotation(direction1);
		
		
		Rigidbody instance=Instantiate(knife,knifepoint.position,newRote) as Rigidbody;
		// Speed is 0.3 times the offset to the player, so it grows with range: a player 20 units
		// away gives 6 units per second.
		instance.velocity=new Vector3(direction1.x*0.3f,direction1.y*0.3f,direction1.z*0.3f);
	}
}
