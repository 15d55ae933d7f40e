using UnityEngine;

public class CarController : MonoBehaviour {


	public float speed;
	public float sideSpeed;


	// Per fixed step (0.02 s): accelFactor 1 takes a car from 0 to 100 in 2 seconds.
	public float accelFactor = 1f;
	public float deccelFactor = 0.2f;
	
	public float maxSpeed = 100f;
	public float sideMaxSpeed = 8f;

	public float sideAccelFactor = 1f;
	public float sideDeccelFactor = 1f;
	
	public float brakeFactor = 2f;

	public float lastSpeed;
	public float lastMaxSpeed;

	public float health = 100f;
	public float maxHealth = 100f;
	public GameObject healthObj;

	public float distanceRun;
	public float totalScore;

	public bool carIsBot;
	public bool carIsTarget;
	public bool stopBot;
	public bool destroyThis;
	public bool canBeDestroyed;
	public int botID;

	public int currentLane;
	public int newLane;
	public float yPos;

	public bool canChangeColor;
	public int materialElement;

	public GameObject collider1;
	public GameObject collider2;

	public string containerName = string.Empty;
	private GameObject container;

	private Vector3 newPos;
	private float sideDirection;

	private GameObject lane1;
	private GameObject lane2;
	private GameObject lane3;
	private GameObject lane4;

	private float timer = 4f;
	private float changeLane;

	// Player only: HUD texts and the car being hit.
	private GameObject scoreNr;
	private GameObject healthNr;
	private CarController hitCar;
	private int contacts;
	private GameObject sparks;
	private GameObject scoreForHit;
	
	private GameObject carBody;
	private GameObject wheelFL;
	private GameObject wheelFR;
	private GameObject wheelBL;
	private GameObject wheelBR;
	private float wheelRotationFactor = 30f;
	private Vector3 wheelRotation;
	private Vector3 backWheelRotation;
	private Vector3 bodyRot;

	
	// Use this for initialization
	void Start () {
		lane1 = GameObject.Find("Lane1");
		lane2 = GameObject.Find("Lane2");
		lane3 = GameObject.Find("Lane3");
		lane4 = GameObject.Find("Lane4");

		collider1 = transform.Find("Colliders").Find("Collider1").gameObject;
		collider2 = transform.Find("Colliders").Find("Collider2").gameObject;

		// Container sets maxSpeed before Start; it may raise maxSpeed later and put it back from here.
		lastMaxSpeed = maxSpeed;

		if(newLane == 0)
		{
			newLane = currentLane;
		}

		if(!carIsBot)
		{
			// Kept from here on: the pause screen deactivates ScoreNr, so Find would miss it later.
			scoreNr = GameObject.Find("ScoreNr");
			healthNr = GameObject.Find("PanelRight").transform.FindChild("HealthNr").gameObject;
		}

		// Only cars with a CarBody child (the bots) animate their body and wheels.
		if(transform.Find("CarBody") != null)
		{
			carBody = transform.Find("CarBody").gameObject;
			wheelFL = FindWheel("WheelFL");
			wheelFR = FindWheel("WheelFR");
			wheelBL = FindWheel("WheelBL");
			wheelBR = FindWheel("WheelBR");
		}
	}

	GameObject FindWheel(string wheelName)
	{
		if(carBody.transform.Find(wheelName) != null)
		{
			return carBody.transform.Find(wheelName).gameObject;
		}
		return null;
	}
	
	void FixedUpdate()
	{
		lastSpeed = speed;

		// Container gives the player its name in its own Start, so the lookup waits for the first step.
		if(container == null)
		{
			if(containerName != string.Empty)
			{
				container = GameObject.Find(containerName);
			}
			else
			{
				container = Camera.main.transform.parent.gameObject;
			}
		}

		if(container.GetComponent<Container>().gamePaused)
		{
			return;
		}

		if(carIsBot)
		{
			DriveBot();
		}
		else
		{
			DrivePlayer();
		}

		MoveCar();

		if(carBody != null)
		{
			AnimateBody();
		}

		if(!carIsBot)
		{
			// The contact is over once the car hit is gone or wrecked (its colliders are off then).
			if(sparks != null && (hitCar == null || hitCar.health <= 0f))
			{
				StopSparks();
			}

			if(scoreNr != null)
			{
				scoreNr.GetComponent<TextMesh>().text = totalScore.ToString("F0");
			}
			if(healthNr != null)
			{
				healthNr.GetComponent<TextMesh>().text = health.ToString("F0");
			}
		}
	}

	void DrivePlayer()
	{
		if(container.GetComponent<Container>().gameOver || container.GetComponent<Container>().gameDone)
		{
			Brake();
			return;
		}

		//forward: right half of the screen accelerates, left half brakes, nothing held coasts
		if(Input.GetButton("Fire1"))
		{
			if(Input.mousePosition.x > Screen.width/2)
			{
				Accelerate();
			}
			else
			{
				Brake();
			}
		}
		else
		{
			if(speed-deccelFactor > 0)
			{
				speed -= deccelFactor;
			}
			else
			{
				speed = 0f;
			}
		}

		//tilt: one lane left or right, when no lane change is under way
		if(newLane == currentLane)
		{
			if(Input.acceleration.x <= -0.2f && currentLane > 1)
			{
				newLane = currentLane - 1;
			}
			else if(Input.acceleration.x >= 0.2f && currentLane < 4)
			{
				newLane = currentLane + 1;
			}
		}
	}

	void DriveBot()
	{
		if(health <= 0f)
		{
			collider1.GetComponent<BoxCollider>().enabled = false;
			collider2.GetComponent<BoxCollider>().enabled = false;
		}

		if(stopBot)
		{
			Brake();

			if(destroyThis && speed == 0f)
			{
				canBeDestroyed = true;
			}
			return;
		}

		Accelerate();

		// Every 4 seconds the lane roll of BotController: 1 in 9 left, 1 in 9 right, turned back at the edges.
		timer -= Time.deltaTime;
		
		if(timer<=0f)
		{
			if(newLane == currentLane)
			{
				changeLane = Mathf.RoundToInt(Random.Range(1,10));
				if(changeLane==1)
				{
					if(currentLane==1)
					{
						newLane = 2;
					}
					else
					{
						newLane = currentLane - 1;
					}
				}
				else if(changeLane==2)
				{
					if(currentLane==4)
					{
						newLane = 3;
					}
					else
					{
						newLane = currentLane + 1;
					}
				}
			}
			
			timer = 4f;
		}
	}

	void Accelerate()
	{
		if(speed+accelFactor < maxSpeed)
		{
			speed += accelFactor;
		}
		else
		{
			speed = maxSpeed;
		}
	}

	void Brake()
	{
		if(speed-brakeFactor > 0)
		{
			speed -= brakeFactor;
		}
		else
		{
			speed = 0f;
		}
	}

	float LaneX(int lane)
	{
		switch (lane)
		{
		case 1:
			return lane1.transform.localPosition.x;
		case 2:
			return lane2.transform.localPosition.x;
		case 3:
			return lane3.transform.localPosition.x;
		default:
			return lane4.transform.localPosition.x;
		}
	}

	void MoveCar()
	{
		newPos = transform.localPosition;

		//sideways: toward newLane at sideSpeed, snapped to the lane on arrival
		if(newLane != currentLane)
		{
			if(sideSpeed + sideAccelFactor < sideMaxSpeed)
			{
				sideSpeed += sideAccelFactor;
			}
			else
			{
				sideSpeed = sideMaxSpeed;
			}

			if(LaneX(newLane) < newPos.x)
			{
				sideDirection = -1f;
				newPos.x -= sideSpeed * Time.deltaTime;
				if(newPos.x <= LaneX(newLane))
				{
					newPos.x = LaneX(newLane);
					currentLane = newLane;
				}
			}
			else
			{
				sideDirection = 1f;
				newPos.x += sideSpeed * Time.deltaTime;
				if(newPos.x >= LaneX(newLane))
				{
					newPos.x = LaneX(newLane);
					currentLane = newLane;
				}
			}
		}
		else
		{
			if(sideSpeed-sideDeccelFactor > 0)
			{
				sideSpeed -= sideDeccelFactor;
			}
			else
			{
				sideSpeed = 0f;
			}
		}

		newPos.z += speed * Time.deltaTime;
		distanceRun += speed * Time.deltaTime;

		transform.localPosition = newPos;
	}

	void AnimateBody()
	{
		// Wheel steering scales with forward speed; at maxSpeed the factor is 30.
		wheelRotationFactor = 30f * speed/maxSpeed;

		wheelRotation.x += speed * Time.deltaTime*200f;
		wheelRotation.y = Mathf.Clamp(sideDirection * sideSpeed * Time.deltaTime * wheelRotationFactor, -12f, 12f);
		
		bodyRot.z = wheelRotation.y / 4f;
		bodyRot.y = wheelRotation.y / 2f;
		carBody.transform.localEulerAngles = bodyRot;

		backWheelRotation.x = wheelRotation.x;
		if(wheelFL != null)
		{
			wheelFL.transform.localEulerAngles = wheelRotation;
		}
		if(wheelFR != null)
		{
			wheelFR.transform.localEulerAngles = wheelRotation;
		}
		if(wheelBL != null)
		{
			wheelBL.transform.localEulerAngles = backWheelRotation;
		}
		if(wheelBR != null)
		{
			wheelBR.transform.localEulerAngles = backWheelRotation;
		}
	}

	// The car whose collider this is: the nearest CarController up the parents (Colliders/ColliderN sit under the car).
	CarController CarOf(Collider other)
	{
		Transform t = other.transform;
		while(t != null)
		{
			if(t.GetComponent<CarController>() != null)
			{
				return t.GetComponent<CarController>();
			}
			t = t.parent;
		}
		return null;
	}

	// A bot's collider counts for hits, except on the target, where only the one tagged "targetCar" does.
	// (The other player cars, there until Container removes them, never count.)
	bool Counts(CarController car, Collider other)
	{
		return car != null && car.carIsBot && (!car.carIsTarget || other.gameObject.tag == "targetCar");
	}

	void OnTriggerEnter(Collider other)
	{
		if(carIsBot)
		{
			return;
		}

		CarController car = CarOf(other);
		if(!Counts(car, other))
		{
			return;
		}

		// Several collider pairs of the same two cars meet at once: one hit for them all.
		if(car == hitCar)
		{
			contacts++;
			return;
		}

		// Only the faster car runs into the other: a car that runs into the player from behind passes.
		if(car.health <= 0f || speed <= car.speed)
		{
			return;
		}

		float damage = Mathf.Round((speed - car.speed)/2f + 10f);

		car.health = Mathf.Max(car.health - damage, 0f);
		health = Mathf.Max(health - damage/2f, 0f);
		totalScore += damage;

		scoreForHit = Instantiate(Resources.Load("Effects/ScoreForHit")) as GameObject;
		scoreForHit.GetComponent<ScoreForHit>().value = damage;
		scoreForHit.GetComponent<ScoreForHit>().carX = transform.localPosition.x;

		StopSparks();
		sparks = Instantiate(Resources.Load("Effects/Sparks")) as GameObject;
		sparks.transform.position = (transform.position + car.transform.position) / 2f;
		sparks.transform.parent = transform;

		hitCar = car;
		contacts = 1;

		// The player falls back below the other car, so the two part and can meet again.
		speed = car.speed * 0.8f;
	}

	void OnTriggerExit(Collider other)
	{
		if(carIsBot)
		{
			return;
		}

		CarController car = CarOf(other);
		if(car != hitCar || !Counts(car, other))
		{
			return;
		}

		contacts--;
		if(contacts <= 0)
		{
			StopSparks();
			hitCar = null;
		}
	}

	void StopSparks()
	{
		if(sparks != null)
		{
			// SparksScript removes the sparks once they stop emitting.
			sparks.GetComponent<ParticleEmitter>().emit = false;
		}
		sparks = null;
	}
	
}
