using UnityEngine;

public class HealthOnHud : MonoBehaviour {
	public float speed=150;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The spin stops whenever time is slowed, as during the countdown or a pause.
		if(Time.timeScale==1){
			transform.localEulerAngles=new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y+Time.deltaTime*speed,transform.localEulerAngles.z);
		}
	}
}
