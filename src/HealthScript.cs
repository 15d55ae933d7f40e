/*
 * Health pickup that spins while the game is not paused. It finds the player car by the name
 * "PlayerCar" plus the Container's playingCar. When a collider tagged "car" enters it, it adds
 * healthVal to that car's health without going past maxHealth, clears the car's healthObj, spawns
 * a HealthScore text and a sound, and destroys itself.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {
	GameObject mainCar;
	public string containerName;
	GameObject container;
	string carName;
	public float healthVal=30;
	GameObject healthScore;
	private GameObject newSound;
	// Use this for initialization
	void Start () {
		container=GameObject.Find(containerName);
		carName="PlayerCar"+container.GetComponent<Container>().playingCar;
		mainCar=GameObject.Find (carName);
	}
	
	// Update is called once per frame
	void Update () {
		if(!container.GetComponent<Container> ().gamePaused){
			transform.localEulerAngles=new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y+Time.deltaTime*150,transform.localEulerAngles.z);
		}
		
	}
	void OnTriggerEnter(Collider myCollider){
		GameObject hitObj=myCollider.transform.gameObject;
		if(hitObj.tag=="car"){
			// Both branches do the same thing apart from health. When health is capped, the text
			// still shows the full healthVal: for example, health 80, max 100 and healthVal 30
			// give health 100 but show "+30".
			if(mainCar.GetComponent<CarController>().health+healthVal<=mainCar.GetComponent<CarController>().maxHealth){
				mainCar.GetComponent<CarController>().health+=healthVal;
				mainCar.GetComponent<CarController>().healthObj=null;
				healthScore=Instantiate(Resources.Load("InGame/HealthScore")) as GameObject;
				healthScore.GetComponent<HealthScore>().value=healthVal;
				
				newSound=Instantiate(Resources.Load("Audio/superbSound")) as GameObject;
				newSound.transform.parent=Camera.main.transform;
				newSound.GetComponent<InGameSounds>().PlaySound();
				
				Destroy(transform.gameObject);
			}else{
				mainCar.GetComponent<CarController>().health=mainCar.GetComponent<CarController>().maxHealth;
				mainCar.GetComponent<CarController>().healthObj=null;
				healthScore=Instantiate(Resources.Load("InGame/HealthScore")) as GameObject;
				healthScore.GetComponent<HealthScore>().value=healthVal;
				
				newSound=Instantiate(Resources.Load("Audio/superbSound")) as GameObject;
				newSound.transform.parent=Camera.main.transform;
				newSound.GetComponent<InGameSounds>().PlaySound();
				
				Destroy(transform.gameObject);
			}
		}
	}
}
