/*
 * Aims the gun from the crosshair's local position at 0.1 degree per unit. Crosshair y drives
 * pitch (inverted) and x drives yaw, clamped to the min and max limits.
 */
using UnityEngine;

public class GunLook : MonoBehaviour {

	[HideInInspector]
	private float rotationX = 0F;
	[HideInInspector]
	private float rotationY = 0F;
	public GameObject smallcross;
	
	public float minimumX = -50F;
	public float maximumX = 50F;
	
	public float minimumY = -50F;
	public float maximumY = 50F;
	
	void  Freeze (){

	}
	
	void  UnFreeze ()
	{

	}
	
	void  Update ()
	{
   
		
	
			// A crosshair at (200, -100) gives pitch 10 and yaw 20 degrees.
			rotationX = -smallcross.transform.localPosition.y*0.1f;
			rotationY = smallcross.transform.localPosition.x*0.1f;
		
		rotationX = ClampAngle (rotationX, minimumX, maximumX);
		rotationY = ClampAngle (rotationY, minimumY, maximumY);
		
		transform.localEulerAngles  = new Vector3(rotationX,rotationY,0f);
		
	}
	
	void  Start ()
	{

	

}
	
	
	static float  ClampAngle ( float angle ,   float  min ,   float  max  )
	{
		// Wraps an angle outside ±360 once, then clamps it.
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
	
	void  OnGUI ()
	{

	}
	

}
