/*
 * On its first collision a bomb spawns the explosion prefab at the first contact point, rotated so
 * its up axis follows the surface normal, then destroys itself.
 */
using UnityEngine;

public class bombcollision : MonoBehaviour {
	public Transform explosionPrefab;
	
	void OnCollisionEnter(Collision collision) {
    	ContactPoint contact = collision.contacts[0];
    	Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
    	Vector3 pos = contact.point;
    	Instantiate(explosionPrefab, pos, rot);
		Destroy(this.gameObject);
	}
}
