/*
 * The player's health. ApplyDamage takes the damage, the first of the sent values, off
 * playerstate.health, never below 0, and starts the hit effect's timer, which pause and game over
 * reset.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	public static float hitEffectTime;
	public float hitEffectLength = 0.5f;

	void Update () {
		hitEffectTime = Mathf.Max(0, hitEffectTime - Time.deltaTime);
	}

	void ApplyDamage (object[] Arr)
	{
		playerstate.health = Mathf.Max(0, playerstate.health - (int)Arr[0]);
		hitEffectTime = hitEffectLength;
	}
}
