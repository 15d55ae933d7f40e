using UnityEngine;

public class Tutorial : MonoBehaviour {

	// Public Variables
	public	Vector3 		pos;
	public	Vector3 		thisScale;

	// Private Variables
	private bool 			thisWasHit 		= default(bool);
	private GameObject 		container;
	private bool 			touched 		= true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		Debug.Log("checkTouch");
		// Any Fire1 release anywhere closes the tutorial; the pointer position is ignored.
		if (Input.GetButtonUp("Fire1"))
		{
			thisWasHit 	= true;
		}
		else
		{
			thisWasHit 	= false;
		}

		if (thisWasHit)
		{
			// Needs the main camera to have a parent that carries a Container.
			container 	= Camera.main.transform.parent.transform.gameObject;
			    container.GetComponent<Container>().canContinueTutorial = true;
				// Restores normal game speed before this object is destroyed.
				Time.timeScale 		= 1;
				Destroy(transform.gameObject );
			
		}
	}
}
