/*
 * Runs once, when an explosion object starts. It gathers every collider within explosionRadius,
 * damages each body once and emits a particle burst, then destroys itself after explosionTimeout.
 * Colliders are grouped by their topmost ZombieDamageReceiver ancestor through AlreadyHit and
 * FindTopParent. Those two share parentArray and highestParent, which Start resets before the
 * scan. Damage is sent upward as ApplyDamage and falls off linearly with distance.
 */
using UnityEngine;

public class explosionplayer : MonoBehaviour {

	public float explosionRadius = 15.0f;
	public float explosionPower = 200.0f;
	public float explosionDamage = 200.0f;
	public float explosionTimeout = 2.0f;
	public float vFactor = 3.0f;
	
	/// <summary>
	/// Number of filled slots at the front of parentArray. New top parents are appended at this
	/// index.
	/// </summary>
	int highestParent;
	GameObject[] parentArray;
	
	/// <summary>
	/// Returns true when GO's top parent is already recorded. If it is not, the parent is recorded,
	/// so the next collider of the same body reports true.
	/// </summary>
	bool AlreadyHit(GameObject GO) {
		
		GameObject topParent = FindTopParent(GO);
		bool returnVal = false;
		
		for(int i=0; i < highestParent; i++) {
			if(parentArray[i] == topParent) {
				returnVal = true;
				break;
			}
		}
		
		if(returnVal == false) {
			parentArray[highestParent] = topParent;
			highestParent ++;
		}
		
		return returnVal;
	}
	
	/// <summary>
	/// Walks up from GO's parent to the first ancestor that has a ZombieDamageReceiver. If the walk
	/// reaches the root without finding one, or GO has no parent, GO itself is returned.
	/// </summary>
	GameObject FindTopParent(GameObject GO) {
		
		Transform par;
		GameObject returnVal;
		bool notFound=true;
		
		if(GO.transform.parent != null) {
			par = GO.transform;
			
			while(notFound) {
				if(par.parent != null) {
					par = par.parent;
					
					if(par.GetComponent<ZombieDamageReceiver>()) {
						notFound = false;
					}
				}
				else {
					notFound = false;
				}
			}
			
				if (par.GetComponent<ZombieDamageReceiver>())
				{
					returnVal = par.gameObject;
				}
				else
				{
					returnVal = GO;
				}
		}
		
		else
		{
			returnVal = GO;	
		}
		
		return returnVal;
		
	}
	
	
	// Use this for initialization
	void Start () {
	
		parentArray = new GameObject[128];
		highestParent = 0;
		object[] Arr=new object[3];
		
		
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere (explosionPos, explosionRadius);
		
		foreach (Collider hit in colliders) {
			if(!AlreadyHit(hit.gameObject)) {
				
				Vector3 closestPoint = hit.ClosestPointOnBounds(explosionPos);
				
				float distance = Vector3.Distance(closestPoint, explosionPos);
				
				// Damage falls linearly from full at the centre to zero at the radius. With radius
				// 15 and damage 200, a collider whose nearest bounds point is 6 away gets (1 -
				// 0.4) * 200 = 120.
				float hitPoints = 1f - Mathf.Clamp01(distance/explosionRadius);
				hitPoints *= explosionDamage;
				// Layers 2, 9 and 10 get no damage. Layers 2 and 9 are also the ones gunfire's
				// raycasts mask out.
				if(hit.gameObject.layer !=2&&hit.gameObject.layer !=9&&hit.gameObject.layer !=10)
				{
				// Payload: damage as an int, a true flag and no hit point. This is the same
				// three-slot shape that gunfire sends.
				Arr[0]=(int)hitPoints;
				Arr[1]=true;
				Arr[2]=null;
				hit.SendMessageUpwards("ApplyDamage",Arr , SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		

		
		colliders=Physics.OverlapSphere (explosionPos, explosionRadius);
		
		
		
		// Turns emission on, emits one burst and turns it off again, so the particles fire once.
		if (particleEmitter) {
			particleEmitter.emit = true;
			particleEmitter.Emit();
			particleEmitter.emit = false;
		}
		
		Destroy(gameObject, explosionTimeout);
		
		
		
		}
}
