/*
 * Drives one gun. Taps fire through the fire coroutine, while Update fires automatically when
 * autofire and secondfire are both set. The class also reloads, and it throws bombs, buying one
 * with money when none are left. Ammo and bomb counts live in shared playerstate fields. Each shot
 * casts a ray from the weapon camera through the crosshair, sorts the hits by distance and walks
 * them under a penetration budget, sending damage, headshot, leg or Interact messages. A reload
 * refills ammoleft and rebuilds the UI rows of bullet icons and shell backdrops.
 */
using UnityEngine;
using System.Collections;

public class gunfire : MonoBehaviour {
	public AudioClip gfiresound;
	public AudioClip reloadsound;
	public AudioClip buttonclick;
	private Animation gunAnim;
	private float lastshot;
	public UISlider progressbar;
	public GameObject firecross;
	public UITexture smallcross;
	public UISprite reloadrotate;
	public UILabel nomoney;
	public UILabel ammotext;
	public GameObject onebullet;
	public GameObject danjia;
	public GameObject bulletke;
	/// <summary>
	/// One icon per round, indexed 0..ammo-1. A shot destroys the entry at the new ammoleft, so
	/// icons vanish from the highest index down.
	/// </summary>
	GameObject[] bulletui;
	GameObject[] danke;
	public float reloadtime;
	public string gunAnimname="Fire";
	public int damage;
	public Camera weaponCam;
	public GameObject tracer;
	public GameObject particle_concrete;
	public GameObject particle_wood;
	public GameObject particle_blood;
	public GameObject player;
	public GameObject cube;
	private Vector3 v3;
	public Rigidbody projectile;
	public Transform launchPos;
	private bool canfire=true;
	private bool canbomb=true;
	public int ammo;
	private float yuan;
	public int penetrateVal;
	public float firedelay=.3f;
	public bool autofire=false;
	public bool secondfire=false;
	private bool isloading=false;
	/// <summary>
	/// Time of the last automatic shot. Update compares it against firedelay.
	/// </summary>
	float t;
	/// <summary>
	/// Shared message payload, refilled before each send with damage, a flag or the hit point, and
	/// the hit point.
	/// </summary>
	object[] Arr=new object[3];
	
	/// <summary>
	/// Half-width of the random x and y offset SprayDirection adds before transforming the
	/// direction.
	/// </summary>
	float actualSpread = 3.5f;
	// Use this for initialization
	void Start () {
		gunAnim = gameObject.GetComponentInChildren<Animation>();
		playerstate.ammo=ammo;
		playerstate.ammoleft=ammo;
		// The frame widens 6 units per round and the ammo text shifts 3 per round, matching the
		// 6-unit icon spacing in bullet(). With 10 rounds the width is 147 and the text x is 109.
		danjia.transform.localScale=new Vector3(87f+6*ammo,53f,1f);
		ammotext.transform.localPosition=new Vector3(79f+ammo*3,-65,0);
		bulletui=new GameObject[ammo];
		danke=new GameObject[ammo];
		bullet();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(autofire&&secondfire)
		{
			if(Time.time-t>firedelay)
			{
				// When empty and not already reloading, a reload starts. canfire is already false
				// at that point, so no shot happens this frame.
				if(playerstate.ammoleft==0&&!isloading)
				{
					StartCoroutine("reload");
				}
			if(canfire==true)
				{
					// canfire is decided before the decrement. With 2 rounds left it stays true.
					// With 1 left it turns false, so that last round fires and nothing follows
					// until reload sets canfire back.
					if(playerstate.ammoleft>1)
					{
						canfire=true;
					}
					else
					{
						canfire=false;
					}
			  		gunAnim.Stop();
			  		FireOneBullet();
					playerstate.ammoleft--;
			  		gunAnim.wrapMode=WrapMode.Once;
					gunAnim[gunAnimname].speed=2;
			  		gunAnim.Play("Fire");
					// After the decrement, ammoleft is the index of the round just fired, so a
					// full magazine of 10 destroys bulletui[9] first.
					Destroy(bulletui[playerstate.ammoleft]);
			  		BroadcastMessage("MuzzleFlash1",SendMessageOptions.DontRequireReceiver);
					t=Time.time;
			}
			
			}
		
		}
		
		
	}
	IEnumerator fire()
	{
	  	// Single shots run only when autofire is off. canfire stays false for firedelay seconds,
	  	// so taps during that time are ignored.
	  	if(autofire==false&&canfire==true)
		{
			canfire=false;
			FireOneBullet();
			playerstate.ammoleft--;
			gunAnim.wrapMode=WrapMode.Once;
			gunAnim.CrossFade("Fire");
			BroadcastMessage("MuzzleFlash1",SendMessageOptions.DontRequireReceiver);
			Destroy(bulletui[playerstate.ammoleft]);
			yield return new WaitForSeconds(firedelay);
	   	   	gunAnim.Stop();
			// After the delay, firing is enabled again if rounds remain. On the last round a
			// reload starts instead.
			if(playerstate.ammoleft>0)
			{
				canfire=true;
			}
	     	if(playerstate.ammoleft==0)
			{
				StartCoroutine("reload");
	     	}
		}	
	}
	
	IEnumerator bomb()
	{
		// Throws at most one bomb every 0.5 seconds while any remain.
		if(canbomb&&playerstate.bombleft>0)
		{
			canbomb=false;
			FireBomb();
			yield return new WaitForSeconds(.5f);
			canbomb=true;
		}
		else if(playerstate.bombleft<=0)
		{
			// With no bombs left, a tap buys one for 10 jinqian instead of throwing, so the next
			// tap throws it. With less than 10, it shows "$0" and plays the click sound.
			if(playerstate.jinqian>=10)
			{
				playerstate.jinqian=playerstate.jinqian-10;
				playerstate.bombleft++;
				nomoney.text="-$"+10;
				nomoney.gameObject.SetActiveRecursively(true);
				TweenPosition tp=nomoney.gameObject.AddComponent<TweenPosition>();
				tp.eventReceiver=nomoney.gameObject;
				tp.callWhenFinished="hideself";
				tp.from=new Vector3(-153.7305f,301.83f,0f);
				tp.to=new Vector3(-153.7305f,351.83f,0f);
				nomoney.alpha=1;
			}
		  	else
			{
				nomoney.text="$0";
				audio.clip=buttonclick;
				audio.Play();
				
				nomoney.gameObject.SetActiveRecursively(true);
				TweenPosition tp=nomoney.gameObject.AddComponent<TweenPosition>();
				tp.eventReceiver=nomoney.gameObject;
				tp.callWhenFinished="hideself";
				tp.from=new Vector3(-153.7305f,301.83f,0f);
				tp.to=new Vector3(-153.7305f,351.83f,0f);
				tp.to.y=50;
				nomoney.alpha=1;
				
		   }
		}
	}
	
	IEnumerator reload()
	{
		// A full magazine skips the reload entirely, leaving canfire and isloading as they were.
		if(playerstate.ammoleft<playerstate.ammo)
		{
			canfire=false;
			isloading=true;
			// The same reloadtime value sets both the animation speed and the wait length.
			gunAnim["Reload"].speed=reloadtime;
			gunAnim.CrossFade("Reload");
			audio.clip=reloadsound;
			audio.Play();
			smallcross.gameObject.SetActiveRecursively(false);
			reloadrotate.gameObject.SetActiveRecursively(true);
			yield return new WaitForSeconds(reloadtime);
			reloadrotate.gameObject.SetActiveRecursively(false);
			smallcross.gameObject.SetActiveRecursively(true);
			// ammoleft is refilled before deletebullet runs, so deletebullet's loop covers every
			// slot 0..ammo-1. Both icon rows are then rebuilt from scratch.
			playerstate.ammoleft=playerstate.ammo;
			deletebullet();
			deletedanke();
			bullet();
			isloading=false;
			canfire=true;
			StopCoroutine("reload");
		}
	}
	
	private void FireOneBullet()
	{
		playerstate.useedzidan++;
		audio.clip=gfiresound;
		audio.Play();
		
		
		bool canPenetrate=true;
		int pVal=penetrateVal;
		
		//Find all colliders to work with and sort through them
		int wallMask = 1 << 9;
		int triggerMask = 1 << 2;
		int ignoreMask = triggerMask | wallMask ;
		ignoreMask = ~ignoreMask;
		// Adding half the screen size to the crosshair's local position turns it into the screen
		// point for the ray, with the crosshair's local origin at the screen centre.
		Ray ray=weaponCam.ScreenPointToRay(new Vector2(firecross.transform.localPosition.x+Screen.width/2,firecross.transform.localPosition.y+Screen.height/2));
		RaycastHit[] hits=Physics.RaycastAll(ray,100,ignoreMask);
		// Hits are sorted nearest first, so the penetration budget is spent in the order the
		// bullet travels.
		System.Array.Sort(hits,Comparison);
		
		bool isZombie=false;
		if(hits.Length==0)
		{
			ZombieManager.self.ShowMiss();
			return;
		}
		else
		{
			
			
			// The walk stops at the first hit that has no BulletPenetration, or whose value
			// exceeds the remaining budget, but that hit itself is still handled. With
			// penetrateVal 5 and values 2 then 4, the first hit leaves 3 and the second exceeds
			// it. The second is hit and nothing beyond.
			for(int i=0;i<hits.Length;i++)
			{
				BulletPenetration bp=hits[i].transform.GetComponent<BulletPenetration>();
				
				if(canPenetrate==true)
				{
					if(bp==null)
					{
						canPenetrate=false;
					}
					else if(pVal>=bp.penetrateValue)
					{
						pVal=pVal-bp.penetrateValue;
					}
					else
					{
						canPenetrate=false;
					}
					// Head hits need a headshot component on the collider. A live head is disabled
					// and sent HeadShotDead upward with the hit point, then the walk ends.
					if(hits[i].collider.tag=="head")
					{
						Vector3 dirr=hits[i].point;
						if(!hits[i].collider.gameObject.GetComponent<headshot>().isdead)
						{
							hits[i].collider.gameObject.SetActiveRecursively(false);
							hits[i].collider.SendMessageUpwards("HeadShotDead",dirr,SendMessageOptions.DontRequireReceiver);//speciall dead style
							
						}
						isZombie=true;
						playerstate.mingzhong++;
						break;
					}
					else if(hits[i].collider.tag=="leg")
					{
						// Leg hits send 10 damage and the hit point upward to the body, then the
						// walk ends.
						Arr[0]=10*1;
						Arr[1]=hits[i].point;
						hits[i].collider.SendMessageUpwards("LegShot",Arr,SendMessageOptions.DontRequireReceiver);
						isZombie=true;
						playerstate.mingzhong++;
						break;
					}
					else if(hits[i].collider.name=="Floor")
					{
						// The floor spawns a concrete effect at the hit point and stops the
						// bullet.
						Instantiate(particle_concrete ,hits[i].point, particle_concrete.transform.rotation);
						break;
					}
					else
					{
						// Other colliders get ApplyDamage and Interact on their own object, which
						// is how the pickups are collected. The walk continues past them while the
						// budget allows.
						Arr[0]=damage;
						Arr[1]=true;
						Arr[2]=hits[i].point;
						hits[i].collider.SendMessage("ApplyDamage",Arr,SendMessageOptions.DontRequireReceiver);
						hits[i].collider.SendMessage("Interact",SendMessageOptions.DontRequireReceiver);
						// Only hits tagged Enemy or PickUp count as hits here. Anything else still
						// ends in ShowMiss if nothing else counted.
						if(hits[i].collider.tag=="Enemy"||hits[i].collider.tag=="PickUp")
						{
							isZombie=true;
							playerstate.mingzhong++;
						}
					}
				}
			}
		}
		if(isZombie==false)
		{
			ZombieManager.self.ShowMiss();
		}
	}
	
	void FireBomb()
	{
	
		if(playerstate.bombleft>0)
		{
			// The rotation uses a random spray direction, but the velocity follows the crosshair
			// ray, lifted 0.1 on y and scaled by 50.
			Vector3 forward=SprayDirection();
			Quaternion rotation=Quaternion.LookRotation(forward);
		
			int wallMask = 1 << 9;
			int triggerMask = 1 << 2;
			int ignoreMask = triggerMask | wallMask ;
			ignoreMask = ~ignoreMask;
			Ray ray=Camera.main.ScreenPointToRay(new Vector2(firecross.transform.localPosition.x+Screen.width/2,firecross.transform.localPosition.y+Screen.height/2));
		
			Rigidbody projc;
			projc=Instantiate(projectile,launchPos.position,rotation)as Rigidbody;
			projc.transform.localScale=new Vector3(1.5f,1.5f,1.5f);
			projc.velocity=new Vector3(ray.direction.x,ray.direction.y+.1f,ray.direction.z)*50;
			// The bomb ignores the player and cube colliders, so bombcollision does not blow it up
			// at the launch point.
			Physics.IgnoreCollision(projc.collider,player.transform.collider);
			Physics.IgnoreCollision(projc.collider,cube.transform.collider);
			playerstate.bombleft--;
		}
		
	}
	
	Vector3 SprayDirection()
	{
		float x=(1.0f-2.0f*Random.value)*actualSpread;
		float y=(1.0f-2.0f*Random.value)*actualSpread;
		float z=1.0f;
		
		return weaponCam.transform.TransformDirection(new Vector3(x,y,z));
	}
	
	void OnGUI()
	{
	}
	
	
	/// <summary>
	/// Ascending distance, used to sort the raycast hits nearest first.
	/// </summary>
	int Comparison(RaycastHit x,RaycastHit y)
	{
		return x.distance.CompareTo(y.distance);
	}
	
	void secondfireon()
	{
		// Held-fire switch. Update reads it together with autofire.
		secondfire=true;
	}
	
	void secondfireoff()
	{
		secondfire=false;
	}
	
	/// <summary>
	/// Creates one backdrop and one bullet icon per round under the main panel's top-left anchor,
	/// at x = 76 + 6i. The backdrop is added first so the icon sits over it.
	/// </summary>
	void bullet()
	{
		for(int i=0;i<ammo;i++)
		{
			danke[i]=NGUITools.AddChild(GameObject.Find("UI Root (2D)/Camera/Panelmain/anchortopleft"),bulletke);
			bulletui[i]=NGUITools.AddChild(GameObject.Find("UI Root (2D)/Camera/Panelmain/anchortopleft"),onebullet);
			bulletui[i].transform.localScale=new Vector3(4,23,0);
			danke[i].transform.localScale=new Vector3(6,26,0);
			bulletui[i].transform.localPosition=new Vector3(76+i*6,-33.35823f,0);
			danke[i].transform.localPosition=new Vector3(76+i*6,-33.35823f,0);
		}
	}
	
	/// <summary>
	/// Destroys icons 0..ammoleft-1. During reload, ammoleft is already full, so this covers every
	/// slot.
	/// </summary>
	void deletebullet()
	{
		for(int i=0;i<playerstate.ammoleft;i++)
		{
			Destroy(bulletui[i]);
		}
	}
	
	void deletedanke()
	{
		for(int i=0;i<playerstate.ammo;i++)
		{
			Destroy(danke[i]);
		}
	}
	
	
	
}
