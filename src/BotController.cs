/*
 * Drives an AI car forward along local z toward maxSpeed, and every four seconds may shift it one
 * lane left or right among four lane objects found by name. FixedUpdate runs the timer and picks
 * the lane, then DriveBot moves the transform, steers the front wheels and tilts the body.
 * currentLane must hold 1 to 4, or lanePosition stays unchanged.
 */
using UnityEngine;
 
public class BotController : MonoBehaviour {


	public float speed;
	public float sideSpeed;


	public float accelFactor = 0.02f;
	public float deccelFactor = 0.005f;
	
	public float maxSpeed = 1.5f;
	public float sideMaxSpeed = 0.5f;

	public float sideAccelFactor = 0.03f;
	public float sideDeccelFactor = 0.005f;
	
	public float brakeFactor = 0.01f;
	
	public bool accelerating;
	public bool deccelerating;
	public bool brake;
	public bool left;
	public bool right;

	public bool leftLastPressed;
	public bool rightLastPressed;

	public int currentLane;
	private Vector3 lastPos;
	private Vector3 newPos;

	/// <summary>
	/// Steering state: 1 moves left, 2 moves right, and any other value keeps x fixed.
	/// </summary>
	private float changeLane;

	private GameObject lane1;
	private GameObject lane2;
	private GameObject lane3;
	private GameObject lane4;

	private float distance;
	private float dist;

	private float timer = 4f;

	private Vector3 lanePosition;
	
	//test
	private GameObject carBody;
	private GameObject body;
	
	private GameObject wheelFL;
	private GameObject wheelFR;
	private GameObject wheelBL;
	private GameObject wheelBR;
	private float wheelRotationFactor = 60f;
	private Vector3 wheelRotation;
	private Vector3 backWheelRotation;
	private Vector3 bodyRot;

	
	// Use this for initialization
	void Start () {
		lane1 = GameObject.Find("Lane1");
		lane2 = GameObject.Find("Lane2");
		lane3 = GameObject.Find("Lane3");
		lane4 = GameObject.Find("Lane4");
		// Gap between lanes 3 and 4; it is copied into dist each time a lane change starts.
		distance =  lane4.transform.localPosition.x - lane3.transform.localPosition.x;
		
		//test
		carBody = transform.Find("CarBody").gameObject;
		wheelFL = carBody.transform.Find("WheelFL").gameObject;
		wheelFR = carBody.transform.Find("WheelFR").gameObject;
		wheelBL = carBody.transform.Find("WheelBL").gameObject;
		wheelBR = carBody.transform.Find("WheelBR").gameObject;
	}
	
	void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so this counts simulation
		// seconds.
		timer -= Time.deltaTime;
		
		if(timer<=0f)
		{	
			
			
			// The integer Random.Range gives 1 to 9, so each check has a one in nine chance to go
			// left and the same chance to go right.
			changeLane = Mathf.RoundToInt(Random.Range(1,10));
			if(changeLane==1)
			{
				// Lane 1 has no lane to its left, so the move becomes a right move to lane 2.
				if(currentLane==1)
				{
					changeLane=2f;
					currentLane++;
				}
				else
				{
					currentLane--;
				}
				dist=distance;
			}
			else if(changeLane==2)
			{
				// Mirror case: from lane 4, the right move becomes a left move to lane 3.
				if(currentLane==4)
				{
					changeLane=1f;
					currentLane--;
				}
				else
				{
					currentLane++;
				}
				dist=distance;
			}
			else
			{
				dist=0f;
			}
			
			timer = 4f;
		}
		
		DriveBot();
	}

	void DriveBot()
	{
		lastPos = transform.localPosition;
		// Steer gain follows forward speed: 15 at half of maxSpeed, 30 at maxSpeed.
		wheelRotationFactor = 30f * speed/maxSpeed;
		switch (currentLane)
		{
		case 1:
			lanePosition = lane1.transform.localPosition;
			break;
		case 2:
			lanePosition = lane2.transform.localPosition;
			break;
		case 3:
			lanePosition = lane3.transform.localPosition;
			break;
		case 4:
			lanePosition = lane4.transform.localPosition;
			break;
		}

		//forward
		//accelerate forward
		if(speed+accelFactor < maxSpeed)
		{
			// Adds accelFactor each fixed step; from rest with the defaults it reaches 1.5 on step
			// 75 and is held there.
			speed += accelFactor;
		}
		else
		{
			speed = maxSpeed;
		}
		
		lastPos = transform.localPosition;
		
		//left
		if(changeLane == 1)
		{
			
			// Side speed ramps faster the faster the car moves forward, capped at sideMaxSpeed.
			if(sideSpeed + sideAccelFactor*speed/maxSpeed < sideMaxSpeed)
			{
				sideSpeed += sideAccelFactor*speed/maxSpeed;
			}
			else
			{
				sideSpeed = sideMaxSpeed;
			}
			
			newPos.x = lastPos.x - sideSpeed * Time.deltaTime;
			
			//test
			wheelRotation.y += -sideSpeed * Time.deltaTime * wheelRotationFactor;
			
			dist -= sideSpeed * Time.deltaTime;
			
			
			// Once x passes the target lane it snaps onto it and the change ends, so the car never
			// overshoots.
			if(newPos.x<lanePosition.x)
			{
				newPos.x = lanePosition.x;
				dist = 0;
				changeLane = 0f;
			}
			
			
		}
		//right
		else if(changeLane == 2)
		{
			
			if(sideSpeed + sideAccelFactor*speed/maxSpeed < sideMaxSpeed)
			{
				sideSpeed += sideAccelFactor*speed/maxSpeed;
			}
			else
			{
				sideSpeed = sideMaxSpeed;
			}
			
			//test
			newPos.x = lastPos.x + sideSpeed * Time.deltaTime;
			wheelRotation.y += sideSpeed * Time.deltaTime * wheelRotationFactor;
			
			dist -= sideSpeed * Time.deltaTime;

			
			//test
			if(newPos.x>lanePosition.x)
			{
				newPos.x = lanePosition.x;
				dist = 0;
				changeLane = 0f;
			}
			
		}

		
		//neither left nor right pressed
		else
		{
			// With no lane change, x stays put while side speed and front-wheel steer decay toward
			// zero.
			newPos.x = lastPos.x;
			dist = 0;
			if(sideSpeed-sideDeccelFactor > 0)
			{
				sideSpeed -= sideDeccelFactor;
				
				//test
				if(wheelRotation.y!=0)
				{
					if(wheelRotation.y<0f)
					{
						wheelRotation.y += sideSpeed*Time.deltaTime*wheelRotationFactor;
						if(wheelRotation.y>0f)
						{
							wheelRotation.y = 0f;
						}
					}
					else
					{
						wheelRotation.y -= sideSpeed*Time.deltaTime*wheelRotationFactor;
						if(wheelRotation.y<0)
						{
							wheelRotation.y = 0f;
						}
					}
				}
				
			}
			else
			{
				sideSpeed = 0f;
				
				//test
				wheelRotation.y = 0;
			}
		}

		newPos.y = lastPos.y;
		newPos.z = lastPos.z + speed*Time.deltaTime;
		
		transform.localPosition = newPos;
		
		
		//test
		wheelRotation.x += speed * Time.deltaTime*200f;
		
		// The body yaws by half and rolls by a quarter of the front-wheel steer angle.
		bodyRot.z = wheelRotation.y / 4f;
		bodyRot.y = wheelRotation.y / 2f;
		
		
		
		//test
		carBody.transform.localEulerAngles = bodyRot;
		
		wheelFL.transform.localEulerAngles = wheelRotation;
		wheelFR.transform.localEulerAngles = wheelRotation;
		// Back wheels copy only the spin about x, so they never steer.
		backWheelRotation.x = wheelRotation.x;
		wheelBL.transform.localEulerAngles = backWheelRotation;
		wheelBR.transform.localEulerAngles = backWheelRotation;
		
		
		//test
		wheelRotation.y = 0;
		if(wheelRotation.y>12f)
			wheelRotation.y=12f;
		
		if(wheelRotation.y<-12f)
			wheelRotation.y=-12f;
			
	}
	
	
}
