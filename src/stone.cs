/*
 * A spinning projectile. Hitting a collider named Cube1 spawns the explosion and sends ApplyDamage
 * upward. Any other hit removes it after half a second, and taking damage itself also explodes it.
 */
using UnityEngine;

public class stone : MonoBehaviour {
	public Transform explosionPrefab;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, 300 * Time.deltaTime, 0);
	}
	void ApplyDamage(object[] arr)
	{
			Instantiate(explosionPrefab, transform.position, transform.rotation);
			Destroy(gameObject);
	}
	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.name=="Cube1")
		{
			Instantiate(explosionPrefab, transform.position, transform.rotation);
			Destroy(gameObject);
			// Destroy takes effect at the end of the frame, so this message still goes out. It
			// carries 30, true and the hit object's position.
			collision.collider.SendMessageUpwards("ApplyDamage", new object[] { 30,true, collision.transform.position },
                            SendMessageOptions.DontRequireReceiver);
		}
		else{
			Destroy(gameObject,0.5f);
		}
	}
}
