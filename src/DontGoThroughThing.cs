/*
 * Start and Update are empty, so the component changes nothing at run time.
 */
using UnityEngine;


public class DontGoThroughThing : MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
	}
}
