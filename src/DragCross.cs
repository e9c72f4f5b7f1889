/*
 * Moves the crosshair with a finger inside touchRect and turns wcamera by the same drag. Each
 * frame it takes the first touch inside touchRect and measures its motion since the last frame. It
 * rotates the camera and shifts this object, clamped to half the screen size. The static move flag
 * marks a drag in progress, and pause stops all input.
 */
using UnityEngine;

public class DragCross : MonoBehaviour {
	
	
	public static bool pause = false;

	public Vector2 purPosition;
	
	public Rect touchRect;
	public static Touch touch;
	
	/// <summary>
	/// Touch position from the previous frame; its difference from purPosition is the drag delta.
	/// </summary>
	public float p0=0f,
	p1=0f;
	
	public Camera wcamera;
	
	
	public float p2=0f,
	p3=0f;
	
	public static bool move  ; 
	
	int i;
	
	void Start ()
	{

		pause = false;
		// Start sizes the rect to three quarters of the screen's width and height; its x and y
		// keep their inspector values.
		touchRect.width = 3 * Screen.width / 4;
		touchRect.height = 3 * Screen.height / 4;
		
		purPosition = new Vector2 (touchRect.width / 2, touchRect.height / 2);
	}
	
	void Update () {

		if(pause){
			return;
		}
		
		if (Input.touches.Length > 0) {
			
			i=0;
			for(int count = 0;  count < Input.touches.Length; count++){
				if(i==0 && touchRect.Contains(Input.touches[count].position)){
					purPosition = Input.touches[count].position;
					i++ ;
					break;
				}
			}
			if(i==0){
				DragCross.move=false;
				return ;
			}
			
			
			
			
			// On a new drag the previous position is set to the current one, so the first frame
			// gives no jump.
			if(!move)
			{
				p0=p2=purPosition.x;
				p1=p3=purPosition.y;

				move=true;
			}   






			if(Mathf.Abs(purPosition.x-p0)>0f ||Mathf.Abs(purPosition.y-p1)>0f){
				
				float localX = transform.localPosition.x;
				float localY = transform.localPosition.y;
				
				
				if (Mathf.Abs(purPosition.x-p0)>0f) {
					// The camera turns 3 degrees per second for each pixel moved this frame.
					float p=3*(purPosition.x-p0);
					wcamera.transform.Rotate (Vector3.up * p * Time.deltaTime);
					// Gain grows with speed: moves of up to 2 pixels count once, up to 4 count 1.5
					// times, and larger moves count twice, so a 5-pixel move shifts the crosshair
					// 10 units.
					if(Mathf.Abs(purPosition.x-p0)<=2)	{
						localX = Mathf.Clamp (transform.localPosition.x + 1f * (purPosition.x-p0), 0 - Screen.width / 2, Screen.width / 2);
					}else if(Mathf.Abs(purPosition.x-p0)<=4){
						localX = Mathf.Clamp (transform.localPosition.x + 1.5f * (purPosition.x-p0), 0 - Screen.width / 2, Screen.width / 2);
					}else
						localX = Mathf.Clamp (transform.localPosition.x + 2f * (purPosition.x-p0), 0 - Screen.width / 2, Screen.width / 2);
				}
				if (Mathf.Abs(purPosition.y-p1) > 0) {
					float p=3*(purPosition.y-p1);
					wcamera.transform.Rotate (Vector3.left * p * Time.deltaTime);
					
					if(Mathf.Abs(purPosition.y-p1)<=2)	{
						localY = Mathf.Clamp (transform.localPosition.y + 1f * (purPosition.y-p1), 0 - Screen.height / 2, Screen.height / 2);
					}else if(Mathf.Abs(purPosition.y-p1)<=4){
						localY = Mathf.Clamp (transform.localPosition.y + 1.5f * (purPosition.y-p1), 0 - Screen.height / 2, Screen.height / 2);
					}else
					localY = Mathf.Clamp (transform.localPosition.y + 2f * (purPosition.y-p1), 0 - Screen.height / 2, Screen.height / 2); 
				}
				
				// A Vector2 converts with z set to 0.
				transform.localPosition=new Vector2(localX,localY); 
				
				
				p0=purPosition.x;
				p1=purPosition.y;
				
				
			} else
				return;
					
					
					
					
		} 
		else
		{
			DragCross.move=false;
			return ;
		}
		
	}//update
	/// <summary>
	/// Clearing move makes the next touch start a fresh baseline.
	/// </summary>
	void   reset()
	{
		move=false;
	}
	
	void  OnGUI ()
	{}
	
	
}//class
