/*
 * Boss behavior that alternates between two phases. land plays a ground-slam animation, shakes the
 * main camera and drops two random minions near the target, counting them in the static zombie.
 * Once landing has finished and that count is back to zero, Update stops movement and starts
 * thorwstone. Four seconds after a throw, Update starts land again. The last and zombiestart flags
 * and mtime are shared between Update and both coroutines.
 */
using UnityEngine;
using System.Collections;

public class bigboss : MonoBehaviour {
	private Animation zombieAnim;
	public Rigidbody stone;
	public Transform stonepoint;
	public Transform target;
	
	private bool last;
	/// <summary>
	/// Static count of live minions from this boss; spawning increments it here.
	/// </summary>
	public static int zombie;
	private bool zombiestart;
	private float mtime;
	
	private Vector3 littlepoint;
	private Vector3 direction1;
	private Vector3 rantarget;
	
	public GameObject zombie1;
	public GameObject zombie2;
	public GameObject zombie3;
	private GameObject newZombie;

	// Use this for initialization
	void Start () {
		zombie = 0;
		mtime = Time.time;
		zombieAnim = gameObject.GetComponentInChildren<Animation>();
		StartCoroutine("land");
	}
	
	// Update is called once per frame
	void Update () {
		// A dead boss stops starting new phases.
		if(gameObject.GetComponent<ZombieDamageReceiver>().isDead)return;
		if(last&&zombie==0&&zombiestart)
		{
			gameObject.GetComponentInChildren<ZombieMovement>().isActive=false;
			// thorwstone clears last before its first yield, so this condition fails on the next
			// frame and only one throw starts.
			StartCoroutine("thorwstone");
		}
		if(!last&&Time.time-mtime>4)
		{
			gameObject.GetComponentInChildren<ZombieMovement>().isActive=false;
			// land sets last to true immediately, which stops this timed branch from firing again
			// while landing runs.
			StartCoroutine("land");
		}
	}
	
	IEnumerator thorwstone()
	{
		last=false;
		mtime = Time.time;
		zombieAnim.CrossFade("reng");
		yield return new WaitForSeconds(1.5f);
		// The aim point is jittered by -2 to 4 in x and 0 to 2 in y, since integer Random.Range
		// excludes its upper bound.
		rantarget = new Vector3(target.localPosition.x+Random.Range(-2,5),target.localPosition.y+Random.Range(0,3),target.localPosition.z);
		direction1 = rantarget-stonepoint.position ;
		Rigidbody clone = (Rigidbody)Instantiate(stone, stonepoint.position, stone.transform.rotation);
		// The velocity is half the offset, with z first reduced by 1. For example, an offset of
		// (4,2,10) gives (2,1,4.5).
		clone.velocity = new Vector3(direction1.x*0.5f,direction1.y*0.5f,(direction1.z-1)*0.5f);

		if(!gameObject.GetComponent<ZombieDamageReceiver>().isDead)
		{
		zombieAnim.CrossFade("idle");}
		
	}
	IEnumerator land()
	{
		last=true;
		// Clearing zombiestart keeps Update from throwing until both minions exist and movement
		// has been re-enabled.
		zombiestart=false;
		yield return new WaitForSeconds(0.5f);
		
		if(!gameObject.GetComponent<ZombieDamageReceiver>().isDead)
		{
			zombieAnim.CrossFade("zadi");
			yield return new WaitForSeconds(1.5f);
			
			// RequireReceiver makes Unity log an error if nothing under mainCam handles "shake".
			GameObject.Find("mainCam").BroadcastMessage("shake", SendMessageOptions.RequireReceiver);

		// The spawn point lies 10 to 19 units from the target, rotated 5 to 49 degrees from its
		// forward direction, at a fixed height of 15.
		Vector3 zombieForward = Quaternion.Euler(0, Random.Range(5, 50), 0) * target.forward;
			
			
		littlepoint = zombieForward * Random.Range(10, 20) + target.position;
		littlepoint.y = 15f;
		// An integer range of 1 to 4 yields 1, 2 or 3, so one of the three prefabs is always
		// picked.
		int i = Random.Range(1, 4);
		switch(i)
		{
		case 1:
		 	newZombie = (GameObject) Instantiate(zombie1, littlepoint, Quaternion.Euler(0, Random.Range(0, 30), 0));
		break;
		case 2:
		 	newZombie = (GameObject) Instantiate(zombie2, littlepoint, Quaternion.Euler(0, Random.Range(0, 30), 0));
		break;
		case 3:
		 	newZombie = (GameObject) Instantiate(zombie3, littlepoint, Quaternion.Euler(0, Random.Range(0, 30), 0));
		break;
		}

		
		ZombieManager.zombieArray.Add(newZombie);
		// Each spawned minion is registered in the global zombie list and flagged as a little
		// zombie.
		newZombie.GetComponent<ZombieDamageReceiver>().islittlezombie = true;
		zombie++;
		
		yield return new WaitForSeconds(0.5f);
		zombieForward = Quaternion.Euler(0, Random.Range(5, 50), 0) * target.forward;
			
			
		littlepoint = zombieForward * Random.Range(10, 20) + target.position;
		littlepoint.y = 15f;
		i = Random.Range(1, 4);
		switch(i)
		{
		case 1:
		 	newZombie = (GameObject) Instantiate(zombie1, littlepoint, Quaternion.Euler(0, Random.Range(0, 30), 0));
		break;
		case 2:
		 	newZombie = (GameObject) Instantiate(zombie2, littlepoint, Quaternion.Euler(0, Random.Range(0, 30), 0));
		break;
		case 3:
		 	newZombie = (GameObject) Instantiate(zombie3, littlepoint, Quaternion.Euler(0, Random.Range(0, 30), 0));
		break;
		}

		
		ZombieManager.zombieArray.Add(newZombie);
		newZombie.GetComponent<ZombieDamageReceiver>().islittlezombie = true;
		zombie++;
		
		zombiestart=true;
			
		if(!gameObject.GetComponent<ZombieDamageReceiver>().isDead)
		{
			gameObject.GetComponentInChildren<ZombieMovement>().isActive=true;
			zombieAnim.CrossFade("walk");
			
		}
	}
}
void OnGUI()
{
}
}
