/*
 * Eases the object's local y toward move and stops once it is within 50 units of it. When move is
 * 0, it never stops.
 */
using UnityEngine;

public class eyes : MonoBehaviour {

	public int move = 0;
	public bool canmove = false;
	// Use this for initialization
	void Start () {
		canmove = true;	
	}
	
	// Update is called once per frame
	void Update () {
		if(canmove)
		{
			// Slerp with a small factor slows as it nears move, so the 50-unit cutoff ends the
			// motion.
			transform.localPosition = Vector3.Slerp(transform.localPosition, new Vector3(transform.localPosition.x, move, transform.localPosition.z), Time.deltaTime * 0.4f);
			
			if(move>0)
			{
				if(move - transform.localPosition.y<50)
				{
					canmove=false;
				}
			}
			if(move<0)
			{
				if(transform.localPosition.y - move < 50)
				{
					canmove=false;
				}
			}
		}
	}
}
