/*
 * Grows this object's uniform scale from 0 toward 1 at 2 per second, then fixes it at 1 and plays
 * a spawned sound once.
 */
using UnityEngine;

public class Vengeance : MonoBehaviour {


	// private Values
	private	 float					newScale;
	private	 bool					soundPlayed;
	private GameObject 				newSound;

	private float 	speed = 2f;

	// Use this for initialization
	void Start () {
		transform.localScale 	= new Vector3(newScale, newScale, newScale);
	}
	
	// Update is called once per frame
	void Update () {
		// Testing the next step keeps the scale from overshooting 1; at 60 fps, full size takes
		// about 30 frames.
		if (newScale + Time.deltaTime * speed < 1f)
		{
			newScale 				= newScale + Time.deltaTime * speed;
			transform.localScale 	= new Vector3(newScale, newScale, newScale);
		}
		else
		{

			transform.localScale 	= new Vector3(1,1,1);
			if (!soundPlayed)
			{
				newSound 	= Instantiate(Resources.Load("Audio/superbSound")) as GameObject;
				newSound.GetComponent<InGameSounds>().PlaySound();
				soundPlayed = true;
			}
		}

	}
}
