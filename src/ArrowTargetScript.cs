/*
 * Bobs the object back and forth along its local z axis, between limits set moveRange either side
 * of where it started. It freezes while the Container on the camera's parent reports the game
 * paused.
 */
using UnityEngine;

public class ArrowTargetScript : MonoBehaviour {
	
	private Vector3 firstPos;
	private Vector3 secondPos;
	private Vector3 initPos;
	public float moveRange = 0.2f;
	public float timeSubstractor = 6f;
	private bool goingUp;
	private GameObject container;
	// Use this for initialization
	void Start () {
		
		initPos = this.transform.localPosition;
		
		firstPos = initPos;
		firstPos.z -= moveRange;
		
		secondPos = initPos;
		secondPos.z += moveRange;
		
		container = Camera.main.transform.parent.gameObject;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!container.GetComponent<Container>().gamePaused)
		{
			if(!goingUp)
			{
				if(this.transform.localPosition.z>firstPos.z)
				{
					// Moves 1/timeSubstractor units per second, so with the defaults, reaching a
					// limit 0.2 away takes 1.2 seconds. It may pass the limit by one frame's step
					// before turning.
					this.transform.localPosition = new Vector3(initPos.x,initPos.y,this.transform.localPosition.z - Time.deltaTime / timeSubstractor);
				}
				else
				{
					goingUp = true;
				}
			}
			else
			{
				if(this.transform.localPosition.z<secondPos.z)
				{
					this.transform.localPosition = new Vector3(initPos.x,initPos.y,this.transform.localPosition.z + Time.deltaTime / timeSubstractor);
				}
				else
				{
					goingUp = false;
				}
			}
		}
	}
}
