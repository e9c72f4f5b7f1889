/*
 * Plays the player's death and shakes the camera. When health reaches 0 it removes camerarotatez,
 * plays Die once and calls dead after 1.5 seconds, which tells ZombieManager the game is over. A
 * shake message starts a 0.35-second jitter.
 */
using UnityEngine;

public class DeathEffects : MonoBehaviour
{
	
	public static bool isshakeCamera = false;
	private float shakeTime=0;
	private float frameTime=0.0f;
	private float fps=20.0f;
	
	void  Start ()
	{
		
		shakeTime=0.35f;
		fps=30;
		frameTime=0.005f;
		
	}

	void  Update ()
	{

		if (playerstate.health == 0&&!ZombieManager.playerdead&&!IsInvoking("dead")) {
			Destroy (GetComponent<camerarotatez> ());
			animation.wrapMode = WrapMode.Once;
			animation.Play ("Die");
			Invoke ("dead", 1.5f);
		}
			
		
		
		if (isshakeCamera && shakeTime>0f) {	
			
			
			shakeTime -= Time.deltaTime;
			if (shakeTime <= 0f) {
				
				transform.localPosition = new Vector3 (0, 0, 0);
				isshakeCamera = false;
			
				shakeTime=0.35f;
				fps=30;
				frameTime=0.005f;
			}
			else{frameTime+=Time.deltaTime;
				// About 30 times a second the object jumps by up to 0.3 units in x and y, and in
				// between frames it snaps back to the origin, which gives the jitter.
				if(frameTime>1/fps)
				{
					frameTime=0.0f;
					transform.localPosition+=new Vector3(Random.Range(-0.3f,0.3f),Random.Range(-0.3f,0.3f), 0);
				}
				else
				{
					transform.localPosition = new Vector3 (0, 0, 0);
				}
			}
			
			
		}
			
	}
	void reset()
	{
	// Undoes the death: zeroes rotation and position and adds camerarotatez back.
	transform.localRotation=new Quaternion(0,0,0,1);
		transform.localPosition = new Vector3 (0, 0, 0);
		gameObject.AddComponent<camerarotatez> ();
	}
	void  shake(){
		isshakeCamera=true;
		
	}
	void dead()
	{
	
		GameObject.Find ("ZombieManager").BroadcastMessage ("gameover", SendMessageOptions.DontRequireReceiver);
		ZombieManager.playerdead=true;
	}
}
