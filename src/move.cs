/*
 * Sends the attached navigation agent once, at start, toward a single target transform; nothing
 * happens afterward.
 */
using UnityEngine;

public class move : MonoBehaviour {

	public Transform NavMeshTransforms;
	private NavMeshAgent nma;
		// Use this for initialization
		void Start () {
			nma = gameObject.GetComponent<NavMeshAgent>();
			nma.SetDestination(NavMeshTransforms.position);
		}
			// Update is called once per frame
			void Update () {
			}
}
