/*
 * Clamps the object's local yaw to a window running from min to max degrees around the yaw it had
 * at Start. LateUpdate runs after other scripts have turned the object. Whenever the yaw is
 * outside the window, it snaps the y angle to whichever limit is nearer and keeps x and z.
 */
using UnityEngine;

public class camerarotate : MonoBehaviour {
	
	public float min;
	public float max;
	
	private Transform thisTransform;
	private Quaternion minQuaternion;
	private Quaternion maxQuaternion;
	private float range;
	// Use this for initialization
	void Start () {
		
		this.thisTransform = this.transform;
		
		Quaternion start = Quaternion.AngleAxis(this.thisTransform.localRotation.eulerAngles.y, Vector3.up);
		
		// The limits are fixed relative to the starting yaw, so a start yaw of 90 with min -30 and
		// max 30 bounds the yaw to 60..120.
		minQuaternion = start * Quaternion.AngleAxis(this.min, Vector3.up);
		maxQuaternion = start * Quaternion.AngleAxis(this.max, Vector3.up);
		range = this.max - this.min;
		
	}
	
	void LateUpdate()
	{
				
		Quaternion rotation = this.thisTransform.localRotation;
		Quaternion start = Quaternion.AngleAxis(rotation.eulerAngles.y, Vector3.up);
		
		
		float minAngle = Quaternion.Angle(start, minQuaternion);
		float maxAngle = Quaternion.Angle(start, maxQuaternion);
		// Inside the window, the angle to each limit is at most the window width. Take the window
		// 60..120 with a yaw of 130: the angle to min is 70, which exceeds the width of 60, and
		// the angle to max is 10, so the yaw snaps to 120.
		if (minAngle <= this.range && maxAngle <= this.range)
			return;
		
		Vector3 euler = rotation.eulerAngles;
		
		if (minAngle > maxAngle)
			euler.y = maxQuaternion.eulerAngles.y;
		else
			euler.y = minQuaternion.eulerAngles.y;
		
		
		
		this.thisTransform.localEulerAngles = euler;
	}
	
	void OnGUI()
	{
	}




}
