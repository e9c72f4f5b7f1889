/*
 * Only stores a public penetrateValue, default 1, with no behavior of its own.
 */
using UnityEngine;

public class BulletPenetration : MonoBehaviour {
	
	public int penetrateValue = 1;
}
