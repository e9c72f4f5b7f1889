/*
 * After an Activate message, sets this object's Light to intensity 3. Once delay runs out, the
 * intensity falls linearly to 0 over fadeTime seconds.
 */
using UnityEngine;

public class FadeLightInstant :  MonoBehaviour {
	
	public float delay;

	public float fadeTime;
	
	private float fadeSpeed;
	private float intensity;
	
	private Color color;
	
	private bool active1=false;
	
	private float startIntensity=3;
	
	
	void Start(){
		
		if(light == null){
			Destroy(this);
			return;
		}
		

	}
	
	void Update(){
		
		if(!active1) return;
		
		if(delay > 0){
			delay -= Time.deltaTime;
		}else{

			if(intensity > 0){
				
				intensity -= fadeSpeed * Time.deltaTime;
				light.intensity = intensity;
			}

		}
		
	
	}
	
	void Activate(){
		light.intensity=startIntensity;
		intensity = light.intensity;
		active1=true;
		if(fadeTime > 0){
			// Intensity 3 with fadeTime 0.5 gives 6 per second; a fadeTime of 0 or less fades over
			// one second.
			fadeSpeed = intensity / fadeTime;
		}else{
			fadeSpeed = intensity;
		}
	}
	
}
