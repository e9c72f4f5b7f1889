using UnityEngine;

public class zhuzi : MonoBehaviour {
	public GameObject particles;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ApplyDamage(object[] Arr){
		
		Vector3 point=(Vector3)Arr[2];
		Instantiate(particles,point,base.transform.rotation);//在击中点击中粒子特效
		
	}

}
