/*
 * Tracks a zombie's hit points and handles three kinds of damage: ApplyDamage message arrays, head
 * shots through HeadShotDead, and leg shots through the LegShot coroutine. Non-lethal hits start
 * DoHurt, which pauses ZombieMovement for a short stagger. At zero hit points, or on a head shot,
 * SetDead counts a combo, marks the zombie dead and decrements a shared zombie counter. Detonate
 * then disables movement, attack and the controller, plays a death clip, awards score and animates
 * the score label. It also schedules blood and DestroyObject, which counts the kill, may drop a
 * pickup and removes the zombie from ZombieManager.zombieArray.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ZombieDamageReceiver : MonoBehaviour
{
	private BoxCollider[] headCollider;
	public float hitPoints = 100;
	
	/// <summary>
	/// Stores the starting hitPoints, set in Start, as the denominator of the health bar ratio.
	/// </summary>
	float xueliang;
	
	Transform deathEffect;
	public AudioClip deathSound;

	public AudioClip headshotsound;
	public int leghealth = 8;
	Rigidbody deadReplacement;
	public UISlider healthbar;
	public UITexture firecross;
	public UILabel addscores;
	public bool islittlezombie;
	public bool iscrawling;
	public string deadname;
	
	Animation zombieAnim;

	bool useHitEffect = true;
	[HideInInspector]
	GameObject playerObject;
	public bool isDead;
	/// <summary>
	/// Holds the base kill score: 10 for a normal kill and 20 after a head shot. Detonate
	/// multiplies it by playerstate.combos.
	/// </summary>
	int bacsicScore=10;
	public GameObject[] pickups = new GameObject[3];
	public GameObject headshotted;
	public GameObject particles;
	public GameObject deadparticles;
	public GameObject headparticles;
	// Use this for initialization
	
	void Start ()
	{
		isDead=false;

		// Example: with 100 hit points, a 35-damage hit shows the bar at 65/100 = 0.65.
		xueliang=hitPoints;

		zombieAnim=gameObject.GetComponentInChildren<Animation>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!healthbar){
			return;
		}
		healthbar.sliderValue=hitPoints/xueliang;  
	}
	
	// This handles all the damage receiving , it serves as an input for all damage sources/calculations such as
	// bullets etc. This is used by sending a message like applyDamage(number)
	// It uses an array of objects to call a specific hitpoint instead of a uniform body collider

	void ApplyDamage (object[] Arr)
	{

		
		// A true flag caches the Player object, which GeneratePickup later uses for LookAt.
		if((bool)Arr[1])
		{

			if(!playerObject)
			{
				
				playerObject = GameObject.FindWithTag("Player");
				
			}
			
		}
		// Once the zombie is dead, later hits are ignored entirely, including their hit particles.
		if(isDead==true||hitPoints<=0)
		{
			return;
		}
		// Arr[0] must box an int, because unboxing with an (int) cast needs the exact type.
		hitPoints-=(int)Arr[0];
		if(hitPoints<=0)
		{
			bacsicScore=10;
			SetDead();
		}else{
			// Zombie4 and Zombie6 clones never stagger.
			if(gameObject.name!="Zombie4(Clone)"&&gameObject.name!="Zombie6(Clone)"){
			StartCoroutine(DoHurt());
			}
		}
		if(Arr[2]!=null)
		{
			Vector3 point=(Vector3)Arr[2];
			Instantiate(particles,point,particles.transform.rotation);//在击中点击中粒子特效
		}
		
	}
	/// <summary>
	/// Crossfades to "hitted" (or "idle" if there is no such clip) and stops movement for 0.5
	/// seconds. It resumes walking only if the zombie is still neither crawling nor dead. Each
	/// resume lowers footStep by 1.
	/// </summary>
	IEnumerator DoHurt()
	{
		if(!iscrawling)
		{
			if(!isDead){
			if(gameObject.name!="Zombie4(Clone)"){
			if(zombieAnim.GetClip("hitted")){
			zombieAnim.CrossFade("hitted");}
			else{
				zombieAnim.CrossFade("idle");
				
			}
			if(gameObject.GetComponent<ZombieMovement>()){
				gameObject.GetComponent<ZombieMovement>().isActive=false;
			}
			yield return new WaitForSeconds(0.5f);
			if(!iscrawling){
				if(!isDead){
					if(gameObject.GetComponent<ZombieMovement>()){
				gameObject.GetComponent<ZombieMovement>().isActive=true;
				gameObject.GetComponent<ZombieMovement>().footStep-=1;
				zombieAnim.CrossFade("walk");}
				}
				
			}
			}}}
		
	}
	
	void HeadShotDead(Vector3 hitp)
	{	
		// The isDead check makes a head shot on an already dead zombie do nothing. Otherwise it
		// counts a head shot and raises the base score to 20 before SetDead.
		if(!isDead)
		{
			
			Instantiate(headparticles,hitp,headparticles.transform.rotation);
			ParticleSystem ps =gameObject.GetComponentInChildren<ParticleSystem>();
			if (ps == null)
				Debug.Log("fuck");
			else
				ps.Play();
			GameObject headtext=NGUITools.AddChild(GameObject.Find("UI Root (2D)/Camera/Panelmain"),headshotted);
			Vector2 p=new Vector2(0,190);
			headtext.transform.localScale=new Vector3(100,100,0);
			headtext.transform.localPosition=p;
			ZombieManager.hdnum++;
			bacsicScore=20;
			if(headshotsound){
			audio.clip=headshotsound;
			audio.volume=1.0f;
			audio.pitch=1.0f;
			audio.Play();
			}
			SetDead();
		}
		
		
	}
	
	/// <summary>
	/// Turns a standing zombie into a crawler only once. It switches deadname to "falldead" for
	/// later deaths and pauses movement for 1.1 seconds. If the zombie is still alive, it then sets
	/// footStep to 2.5, cuts attackdis by 0.5, applies Arr[0] damage and moves the controller
	/// centre.
	/// </summary>
	IEnumerator LegShot (object[] Arr)
	{
		if(!iscrawling)
		{
			if(!isDead)
			{

				iscrawling=true;
				
				zombieAnim.CrossFade("fall");
				deadname="falldead";
				gameObject.GetComponent<ZombieMovement>().isActive=false;
				
				yield return new WaitForSeconds(1.1f);
				
				if(!isDead){
				gameObject.GetComponent<ZombieMovement>().isActive=true;
				gameObject.GetComponent<ZombieMovement>().footStep=2.5f;
				gameObject.GetComponent<ZombieMovement>().attackdis-=0.5f;
				zombieAnim.Stop();
				zombieAnim.CrossFade("crawl");
				hitPoints-= (int)Arr[0];
				if(hitPoints<=0){SetDead();}
				gameObject.GetComponent<CharacterController>().center=new Vector3(0.1f,-1.2f,0.8f);
				}
				
			}
		}
		
	}
	
	void SetDead ()
	{
		// Both branches increment combos before Detonate, so the kill counts in its own
		// multiplier. For example, combos going from 2 to 3 on a normal kill scores 10*3 = 30.
		// Little zombies decrement bigboss.zombie instead of ZombieManager.ZombieNum.
		if(!islittlezombie){
		playerstate.combos++;
		
		isDead=true;
		if(gameObject.GetComponentInChildren<headshot>()){
		gameObject.GetComponentInChildren<headshot>().isdead=true;}
		ZombieManager.ZombieNum-=1;
		
		Detonate();
		ZombieManager.self.showcombos();
		}else{
			playerstate.combos++;
			isDead=true;
			if(gameObject.GetComponentInChildren<headshot>()){
			gameObject.GetComponentInChildren<headshot>().isdead=true;}
		bigboss.zombie-=1;
		
		Detonate();
		ZombieManager.self.showcombos();
			
		}
	}
	
	void Detonate ()
	{
		if(gameObject.GetComponent<ZombieMovement>()){
			gameObject.GetComponent<ZombieMovement>().enabled=false;}
		if(gameObject.GetComponent<ZombieAttack>()){
			gameObject.GetComponent<ZombieAttack>().enabled=false;}
		if(gameObject.GetComponent<CharacterController>()){
        	gameObject.GetComponent<CharacterController>().enabled=false;}
		if(gameObject.name=="Zombie6(Clone)"){
			gameObject.GetComponent<bigboss>().enabled=false;}
		float ss=gameObject.transform.position.y;
		ss+=0.3f;
		gameObject.transform.position=new Vector3(gameObject.transform.position.x,ss,gameObject.transform.position.z);
		// The integer Random.Range excludes its upper bound, so aa is 0 or 1: half of the deaths
		// use deadname, and the rest use "dead2" when that clip exists.
		int aa=Random.Range(0,2);
		zombieAnim.Stop();
		if(aa==0){
			zombieAnim.CrossFade(deadname);
		}else{
			if(zombieAnim.GetClip("dead2"))
			{zombieAnim.CrossFade("dead2");}else
		zombieAnim.CrossFade(deadname);
		}
		
		playerstate.fenshu+=bacsicScore*playerstate.combos;
		addscores.text="+"+bacsicScore*playerstate.combos;
		addscores.gameObject.SetActiveRecursively(true);
		// Each death adds a new TweenPosition to the label. It moves the label 50 units up and
		// calls hideself when it finishes.
		TweenPosition tp=addscores.gameObject.AddComponent<TweenPosition>();
		tp.eventReceiver=addscores.gameObject;
		tp.callWhenFinished="hideself";
		tp.from=new Vector3(-315.6495f,-74.66723f,0);
		tp.to=new Vector3(-315.6495f,-24.667229f,0);
		addscores.alpha=1.0f;
		// A death sound delays blood and removal by one extra second; either way, blood comes 0.5
		// seconds before DestroyObject.
		if(deathSound){
		audio.clip = deathSound;
		audio.volume=1.0f;
		audio.Play();
		Invoke("blood",2.5f);
		Invoke("DestroyObject",3.0f);
		}else{
			Invoke("blood",1.5f);
		Invoke("DestroyObject",2.0f);
		}
	}
	
	void DestroyObject ()
	{
		ZombieManager.killed+=1;
		GeneratePickup();
		ZombieManager.zombieArray.Remove(gameObject);
		Destroy(gameObject);
	}

	void GeneratePickup()
	{
		// Gives a 50% drop chance. Rolls 0-1 choose pickups[0] (20% of drops), 2-4 choose
		// pickups[1] (30%) and 5-9 choose pickups[2] (50%), so the array needs at least three
		// entries.
		if(pickups.Length>0){
		int chanceToGenerate;
		chanceToGenerate = Random.Range(0, 100);
		if(chanceToGenerate < 50)
		{
			int randomPickup = Random.Range(0, 10);
			
			if(randomPickup < 2)
			{
				randomPickup = 0;
			}
			else if(randomPickup < 5)
			{
				randomPickup = 1;
			}
			else
			{
				randomPickup = 2;
			}
			// The drop sits at y -1 below the zombie and is turned to face the player.
			GameObject drop = (GameObject)Instantiate(pickups[randomPickup], new Vector3(transform.position.x,-1,transform.position.z), Quaternion.Euler(0,0,0));
            if(!playerObject){
                playerObject=GameObject.FindWithTag("Player");
            }
            			drop.transform.LookAt(playerObject.transform);
		}
		}
	}
	
	void OnGUI () {
		
		
	}
	
	void blood(){
		// Blood spawns at y -2 under the Bip001 bone when it exists, otherwise under the root.
		if(transform.FindChild("zombie/Bip001")){
		Vector3 p=transform.FindChild("zombie/Bip001").transform.position;
		Instantiate(deadparticles,new Vector3(p.x,-2,p.z),deadparticles.transform.rotation);}else{
			Instantiate(deadparticles,new Vector3(transform.position.x,-2,transform.position.z),deadparticles.transform.rotation);
		}
	}
	
	

	

	

}
