/*
 * Clamps the object's local roll about the z axis to a window from min to max degrees around the
 * roll it had at Start. Each LateUpdate, a roll outside the window snaps back to the nearer limit.
 */
using UnityEngine;

public class camerarotatez : MonoBehaviour {
	
	public float min;
	public float max;
	
	private Transform thisTransform;
	private Quaternion minQuaternion;
	private Quaternion maxQuaternion;
	private float range;
	// Use this for initialization
	void Start () {
		
		this.thisTransform = this.transform;
		
		Quaternion start = Quaternion.AngleAxis(this.thisTransform.localRotation.eulerAngles.z, Vector3.forward);
		
		// The limits are built relative to the starting roll, so a start roll of 0 with min -15
		// and max 15 allows a tilt of 15 either way.
		minQuaternion = start * Quaternion.AngleAxis(this.min, Vector3.forward);
		maxQuaternion = start * Quaternion.AngleAxis(this.max, Vector3.forward);
		range = this.max - this.min;
		
	}
	
	void LateUpdate()
	{
		
		
		Quaternion rotation = this.thisTransform.localRotation;
		Quaternion start = Quaternion.AngleAxis(rotation.eulerAngles.z, Vector3.forward);
		
		
		float minAngle = Quaternion.Angle(start, minQuaternion);
		float maxAngle = Quaternion.Angle(start, maxQuaternion);
		// With the window -15..15 and a roll of 25, the angle to min is 40, which exceeds the
		// width of 30, and the angle to max is 10, so the roll snaps to 15.
		if (minAngle <= this.range && maxAngle <= this.range)
			return;
		
		Vector3 euler = rotation.eulerAngles;
		
		if (minAngle > maxAngle)
			euler.z = maxQuaternion.eulerAngles.z;
		else
			euler.z = minQuaternion.eulerAngles.z;

		
		this.thisTransform.localEulerAngles = euler;
	}
	
	
	
}
