/*
 * Each frame sets this object's AudioSource volume to volumeValue only while the SoundFxOn
 * preference is 1 and the camera parent's Container is not paused, done or over. Otherwise the
 * volume is 0.
 */
using UnityEngine;

public class EngineSounds : MonoBehaviour {
	private GameObject container;
	public float volumeValue=1.0f;
	// Use this for initialization
	void Start () {
		container=Camera.main.transform.parent.transform.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("SoundFxOn")==1){
			if(container.GetComponent<Container>().gamePaused||container.GetComponent<Container>().gameDone||container.GetComponent<Container>().gameOver){
				GetComponent<AudioSource>().volume=0;
			}else{
				GetComponent<AudioSource>().volume=volumeValue;
			}
		}else{
			GetComponent<AudioSource>().volume=0;
		}
	}
}
