/*
 * At start, sends the navigation agent toward the first of the configured transforms. Every frame,
 * it broadcasts an "Attack" message on this object while the remaining path is 10 units or less.
 */
using UnityEngine;

public class NavMeshMove : MonoBehaviour {

	public Transform[] NavMeshTransforms;
	private NavMeshAgent nma;
	
	// Use this for initialization
	void Start () {
		
		if(NavMeshTransforms==null)	return;
		
		nma = gameObject.GetComponent<NavMeshAgent>();
		nma.SetDestination(NavMeshTransforms[0].position);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(nma.remainingDistance <= 10f){
		
		// This runs every frame while within range, so receivers get "Attack" repeatedly, not
		// once.
		SendMessage("Attack");}	
	
	}
}
