using UnityEngine;
using System.Collections;

public class tracer : MonoBehaviour {

	// Use this for initialization
	
	IEnumerator Start () {
	
	
		yield return new WaitForSeconds(0.2f);
		Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
