/*
 * Runs a zombie's rate-limited attack. Attack picks a clip from the object name, the crawling
 * state or the walk clip name, and crossfades to it. After attackTime it calls diaoxue, which
 * shakes mainCam for Zombie4 and Zombie6 clones and then schedules hurt, unless the zombie has
 * died. The delay is 0.5 seconds for those two clones and immediate for the rest. hurt sends
 * ApplyDamage up the target's hierarchy.
 */
using UnityEngine;

public class ZombieAttack : MonoBehaviour
{
	public Transform target;
	float nextAttackTime = 0;
	public int damage;
	public float attackTime;
	Animation a1;
	
	public string attackname;
	
	public bool isActive;

	void Start ()
	{
		a1=gameObject.GetComponentInChildren<Animation>();
		isActive=true;
	}

	void Attack ()
	{
		// Sets a cooldown of attackTime. With attackTime 2, an attack at t=10 blocks further
		// attacks until t>12, and its damage lands at t=12.
		if(Time.time>nextAttackTime&&isActive)
		{
			nextAttackTime=Time.time+attackTime;
			a1.Stop();
			if(gameObject.GetComponent<bigboss>()){
				gameObject.GetComponent<bigboss>().enabled=false;
			}
		if(gameObject.name=="Zombie4(Clone)"){
			attackname="attack";
		}else if(gameObject.name=="Zombie6(Clone)"){
			attackname="zadi";
		}
			else if(gameObject.GetComponent<ZombieDamageReceiver>().iscrawling){
			attackname="fallattack";
		}else if(gameObject.GetComponent<ZombieMovement>().walkName=="walk"){
			attackname="attack2";
		}else{
			attackname="attack";
		}
		a1.CrossFade(attackname);
		Invoke("diaoxue",attackTime);
		}
		
		
	}
	
	void Update(){

	}
	
	void diaoxue(){
		if(gameObject.name=="Zombie4(Clone)"||gameObject.name=="Zombie6(Clone)")
		{
			GameObject.Find("mainCam").BroadcastMessage("shake",SendMessageOptions.RequireReceiver);
			if(!gameObject.GetComponent<ZombieDamageReceiver>().isDead){
				Invoke("hurt",0.5f);
			}
		}else{
		if(!gameObject.GetComponent<ZombieDamageReceiver>().isDead){
		Invoke("hurt",0.0f);
			}
		}
		
		
	}
	
	void OnGUI () {
	}
	
	void hurt(){
		
		// Holds damage, then false, so ZombieDamageReceiver-style receivers skip the player
		// lookup.
		object[] attack=new object[2];
		attack[0]=damage;
		attack[1]=false;
		target.SendMessageUpwards("ApplyDamage",attack,SendMessageOptions.DontRequireReceiver);
	}


}
