/*
 * The Start coroutine waits one second, then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class headshotted : MonoBehaviour {

	 IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
