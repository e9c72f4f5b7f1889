/*
 * Clamps the object's local pitch about the x axis to a window from min to max degrees around the
 * pitch it had at Start. Each LateUpdate, a pitch outside the window snaps to the nearer limit.
 */
using UnityEngine;

public class camerarotatex : MonoBehaviour {
	
	public float min;
	public float max;
	
	private Transform thisTransform;
	private Quaternion minQuaternion;
	private Quaternion maxQuaternion;
	private float range;
	
	// Use this for initialization
	void Start () {
		
		this.thisTransform = this.transform;
		
		Quaternion start = Quaternion.AngleAxis(this.thisTransform.localRotation.eulerAngles.x, Vector3.right);
		
		// The limits are stored as quaternions offset from the starting pitch, so min -20 and max
		// 40 allow 20 degrees down to 40 up from the start.
		minQuaternion = start * Quaternion.AngleAxis(this.min, Vector3.right);
		maxQuaternion = start * Quaternion.AngleAxis(this.max, Vector3.right);
		range = this.max - this.min;
		
	}
	
	void LateUpdate()
	{
		
		
		Quaternion rotation = this.thisTransform.localRotation;
		Quaternion start = Quaternion.AngleAxis(rotation.eulerAngles.x, Vector3.right);
		
		
		float minAngle = Quaternion.Angle(start, minQuaternion);
		float maxAngle = Quaternion.Angle(start, maxQuaternion);
		// The rotation is outside the window when its angle to either limit exceeds the window
		// width. In that case the nearer limit (the smaller angle) is chosen.
		if (minAngle <= this.range && maxAngle <= this.range)
			return;
		
		Vector3 euler = rotation.eulerAngles;
		
		if (minAngle > maxAngle)
			euler.x = maxQuaternion.eulerAngles.x;
		else
			euler.x = minQuaternion.eulerAngles.x;
		
		this.thisTransform.localEulerAngles = euler;
	}
}
