using UnityEngine;

public class tongcollision : MonoBehaviour {
	public Transform explosionPrefab;
	float t;
	// Use this for initialization
	void Start () {
		t=0.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnCollisionEnter(){
		
	}
	
	void ApplyDamage (object[] arr)
	{ 
		if(t!=0&&Time.time-t<=2.0f)//双击碰撞
		{
			Instantiate(explosionPrefab, transform.position, transform.rotation);
			Destroy(gameObject);
			

		}
		
		t=Time.time;

	}
}
