/*
 * MuzzleFlash1 sends Activate down the hierarchy, starting FadeLightInstant fades, and emits once
 * from each child ParticleEmitter.
 */
using UnityEngine;
public class MuzzleFlash : MonoBehaviour
{
	
	
	
	
	
	void  MuzzleFlash1 ()
	{
		
		BroadcastMessage ("Activate", SendMessageOptions.DontRequireReceiver);
		foreach (ParticleEmitter pe in GetComponentsInChildren<ParticleEmitter>())
		{
			pe.Emit();
		}
	}
	
	
	
	
	
}// final
