/*
 * Drives a thrown knife that spins, and removes itself after 5 seconds if nothing stops it sooner.
 * When it hits an object named "Cube1", it adds a daoba child under the main UI panel, destroys
 * itself and sends ApplyDamage up that object's hierarchy. Any other hit lets it linger 0.5
 * seconds. When the knife itself receives ApplyDamage, it plays a sound, turns on gravity and
 * flings itself with a random force at the given point.
 */
using UnityEngine;

public class Flyknife : MonoBehaviour {
	public GameObject daoba;
	public GameObject knifehit;
	public Camera cam;
	public AudioClip []collisonsound;
	Vector2 p;
	Vector3 collisionp;


	// Use this for initialization
	void Start () {
		Destroy(gameObject,5);


		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(400*Time.deltaTime,0,0);
	
	}
	

	void OnCollisionEnter (Collision collision)
	{
		if(collision.collider.name == "Cube1"){
			collisionp=transform.localPosition;
			p=cam.WorldToScreenPoint(collisionp);
			// Moves the origin to the screen centre; for example, (600,400) on an 800x600 screen
			// becomes (200,100).
			p=new Vector2(p.x-Screen.width/2,p.y-Screen.height/2);
			GameObject blade=NGUITools.AddChild(GameObject.Find("UI Root (2D)/Camera/Panelmain"),daoba);
			blade.transform.localScale=new Vector3(283,336,0);
			blade.transform.localPosition=new Vector3(0,0,0);
			Destroy(gameObject);
			// The layout receivers read is [0] boxed int damage, [1] a flag that makes
			// ZombieDamageReceiver cache the Player, and [2] the point where particles spawn.
			object[] attack=new object[3];
			attack[0]= 10;
			attack[1]=true;
			attack[2]= collision.transform.position;
			collision.collider.SendMessageUpwards("ApplyDamage",attack,SendMessageOptions.DontRequireReceiver);
		}
		else{
			Destroy(gameObject,0.5f);
		}
	}
	
	void ApplyDamage(object[] arr){
		Vector3 collisionp=(Vector3)arr[2];
		audio.clip=collisonsound[0];
		audio.volume=1.0f;
		audio.Play();
		rigidbody.useGravity=true;
		Physics.gravity=new Vector3(0,-10,0);
		Vector3 v=new Vector3(Random.Range(5,10),Random.Range(-10,10),Random.Range(-10,10));
		rigidbody.AddForceAtPosition(v*1000,collisionp);
		Instantiate(knifehit,transform.position, knifehit.transform.rotation);
	}
}
