/*
 * Tilt steering, switched on and off by a "move" button in the bottom-right corner. While it is
 * on, device x acceleration moves the character sideways at 5 units per second per unit of tilt,
 * and y acceleration yaws it by that many degrees each frame.
 */
using UnityEngine;

public class playermove : MonoBehaviour {
	
	private Vector3 acceleration;
	private CharacterController controller;
	private Transform mtransform;
	private bool canmove;
	// Use this for initialization
	void Start () {
		// Steering starts off until the button is first pressed.
		canmove=false;
		controller=gameObject.GetComponent<CharacterController>();
		mtransform=gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(canmove)
		{
		  	acceleration = Input.acceleration;
			controller.Move(Vector3.right * Time.deltaTime *acceleration.x* 5);
	  		mtransform.Rotate(Vector3.up *-(acceleration.y));
		}
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width-50,Screen.height-50,50,50),"move"))
		{
			canmove=!canmove;
		}
	}
}
