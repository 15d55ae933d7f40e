using UnityEngine;

public class PanelArrow : MonoBehaviour {

	private Vector3 firstPos;
	private Vector3 secondPos;
	public Vector3 initPos;
	private bool goingUp;

	/// <summary>
	/// The arrow swings 0.03 units either side of initPos.
	/// </summary>
	private float moveRange = 0.03f;
	public bool canStart = false;

	// Use this for initialization
	void Start () {
	
	}

	public void StartMoving()
	{
		transform.localPosition = initPos;
		
		firstPos = initPos;
		firstPos.x -= moveRange;
		
		secondPos = initPos;
		secondPos.x += moveRange;
		
		// Left false here, so the next Update resets the position and sets canStart to true.
		canStart = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(canStart == true)
		{
			if(goingUp == false)
			{
				if(transform.localPosition.x > firstPos.x)
				{
					// The steps are sized for the hints, which hold time at timeScale 0.0001: at 60 fps
					// they come to about 0.008 and 0.012 a frame.
					transform.localPosition = new Vector3(transform.localPosition.x - Time.deltaTime * 5000, initPos.y, transform.localPosition.z);
				}
				else
				{
					goingUp = true;
				}
			}
			else
			{
				if(transform.localPosition.x < secondPos.x)
				{
					transform.localPosition = new Vector3(transform.localPosition.x + Time.deltaTime * 7000, initPos.y, transform.localPosition.z);
				}
				else
				{
					goingUp = false;
				}
			}
		}
		else
		{
			// While canStart is false, bounds are rebuilt from initPos, so an initPos set from
			// outside takes effect on the next frame.
			transform.localPosition = initPos;
			
			firstPos = initPos;
			firstPos.x -= moveRange;
			
			secondPos = initPos;
			secondPos.x += moveRange;
			
			canStart = true;
		}
	}
}
