/*
 * Drives one zombie. While it sits above ground on its first descent it falls under a rigidbody
 * with its box colliders off. On landing it snaps to y 0, drops the rigidbody and switches to the
 * CharacterController. It then walks to each child of line in order, or to the Player when line is
 * unset, and sends Attack at the end. LateUpdate moves the warning icon to the side the zombie is
 * on.
 */
using UnityEngine;

public class ZombieMovement : MonoBehaviour {

	public bool move = true;

	public float attackRange = 20f;

	public Vector3 target;

	private Vector3 curTarget;

	public float targetBuffer = 20f;

	public string walkName = "walk";

	private Quaternion targetRotation;

	private float footstepInterval;

	private float distanceMoved;

	private float desiredSpeed;

	private float forceConstant;

	private CharacterController controller;

	private Animation zombieAnim;

	public float attackdis = 3f;
	public bool isActive;
	private BoxCollider[] headCollider;
	public GameObject maincam;
	public float footStep;
	public UITexture zombieIcon;
	private Vector3 relativePos;
	private bool first;
	public GameObject line;
	public int i;
	public int count;
	float zombieAnglePlayer;
	void Start()
	{

		first = true;
		i = 0;

		controller = gameObject.GetComponent<CharacterController>();
		// The controller stays off until the landing branch in Update turns it back on.
		controller.enabled = false;

		zombieAnim = gameObject.GetComponentInChildren<Animation>();
		headCollider = gameObject.GetComponentsInChildren<BoxCollider>();

		// These layer settings are global, so they affect every object on layers 8 and 9, not just
		// this zombie.
		Physics.IgnoreLayerCollision(8, 9);
		Physics.IgnoreLayerCollision(8, 8);
		// With no line, on the line named line1, or when islittlezombie is set, the zombie plays
		// diao; otherwise it walks from the start.
		if(line==null||line.name=="line1"||gameObject.GetComponent<ZombieDamageReceiver>().islittlezombie)
		{
			zombieAnim.CrossFade("diao");
		}else{
			zombieAnim.CrossFade(walkName);
		}

		zombieAnim[walkName].speed = 1;

		isActive=true;
		if(line){
			count=line.transform.childCount;
		}

	}

	void Update()
	{
		if (!isActive)
		{
			return;
		}
		if(gameObject.GetComponent<ZombieDamageReceiver>().isDead)
		{
			return;
		}
		// Physics.gravity is scene-wide, so every rigidbody falls at 30 units per second squared
		// from here on.
		if (transform.localPosition.y > 0 && first)
		{
			move = false;
			controller.enabled = false;
			if (headCollider.Length > 0)
			{
				for (int j = 0; j < headCollider.Length; j++)
				{
					headCollider[j].enabled = false;
				}
			}
			rigidbody.useGravity = true;
			Physics.gravity = new Vector3(0, -30, 0f);
		}
		// Runs once, because first becomes false here; later frames skip both landing checks.
		if (transform.localPosition.y <= 0 && first)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
			first = false;
			Destroy(rigidbody);
			controller.enabled=true;
			if (headCollider.Length > 0)
			{
				for (int j = 0; j < headCollider.Length; j++)
				{
					headCollider[j].enabled = true;
					// Stops the controller from colliding with the zombie's own box colliders.
					Physics.IgnoreCollision(controller.collider, headCollider[j]);
				}
			}

			if(line==null||line.name=="line1"||gameObject.GetComponent<ZombieDamageReceiver>().islittlezombie)
			{
				zombieAnim.CrossFadeQueued("diaoluo", 0.1f, QueueMode.PlayNow);
				zombieAnim.CrossFadeQueued(walkName, 0.1f, QueueMode.CompleteOthers);
				// The diao-path zombies stay still for one second before movetrue lets them walk.
				Invoke("movetrue",1);
			}else
			{
				move=true;
			}
			if(line!=null)
			{
				i=0;
				target=getposition(i);
			}
			else
			{
				// The Player position is read once, at landing, and is not refreshed afterwards.
				target=GameObject.Find("Player").transform.position;
			}

		}

		curTarget = target;
		relativePos = curTarget - transform.position;
		relativePos.y = 0;
		// Looks along the reversed direction, so the transform's forward axis points away from the
		// target. The Slerp below turns it 10% of the remaining angle each frame.
		targetRotation = Quaternion.LookRotation(-relativePos);

		gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, targetRotation, 0.1f);

		if (move)
		{

			Vector3 motion;
			// Moves footStep units per second toward the target, and y is then pinned to 0.
			motion = relativePos.normalized * footStep;
			controller.Move(motion * Time.deltaTime);

			gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0, gameObject.transform.position.z);
		}
		if (Vector3.Distance(transform.position,target)<= attackdis)
		{
			// With three children, count is 3, so i steps 0 to 1 to 2 and attacks at 2. With no
			// line, count stays 0 and line==null triggers the attack.
			if(i == count-1||line==null)
			{
				SendMessage("Attack");
				move=false;
			}
			else
			{	
				i++;
				target=getposition(i);
			}
		}

	}
	void LateUpdate()
	{

		Vector3 spritePos= new Vector3(transform.position.x - GameObject.Find("Player").transform.position.x,0,transform.position.z - GameObject.Find("Player").transform.position.z);
		// Vector2.Angle is unsigned (0 to 180), so values below -40 only come from subtracting the
		// camera yaw plus 90. With yaw 0, a raw angle of 150 gives 60, which puts the icon at x
		// 350.
		zombieAnglePlayer = Vector2.Angle(new Vector2(0,maincam.transform.position.z),new Vector2(spritePos.x,spritePos.z));
		
		zombieAnglePlayer -= (maincam.transform.localEulerAngles.y + 90) %360;
		if(zombieAnglePlayer>45)
		{
			zombieIcon.transform.localRotation = new Quaternion(0,180,0,1);
			zombieIcon.transform.localPosition = new Vector2(350,0);
			zombieIcon.alpha=1;
		}
		if(zombieAnglePlayer<-40)
		{
			zombieIcon.transform.localRotation = new Quaternion(0,0,0,1);;
			zombieIcon.transform.localPosition = new Vector2(-350,0);
			zombieIcon.alpha=1;
		}
	}

	private void OnGUI()
	{
	}

	private Vector3 getposition(int i)
	{

		// i must be below the line's childCount.
		return line.transform.GetChild(i).position;
	}
	void movetrue()
	{
		move=true;
	}
}
