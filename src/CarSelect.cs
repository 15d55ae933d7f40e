/*
 * Runs a car selection screen. Start pins the play button to the bottom-right and the more button
 * to the bottom-left, loads their sprites, restores the saved car index and puts that car's model
 * on a platform. Each Update spins the platform and raycasts from the mouse to set hover flags and
 * button visuals. On Fire1 release it acts on the hovered button: start the level, open a page, or
 * step the car index through 1..3 with wraparound. The choice is saved under "CurrentCar", and
 * unlock flags come from the int array "Cars", where 1 means unlocked. Once a loading screen
 * exists, clicks and Escape are ignored.
 */
using UnityEngine;


public class CarSelect : MonoBehaviour 
{
	private GameObject platform;
	/// <summary>
	/// Accumulated Euler angles; only y changes, and the whole vector is written back to the
	/// platform every frame.
	/// </summary>
	private Vector3 newPlatformRotation;
	public float platformRotationSpeed = 20f;

	private GameObject currentCarObj;
	/// <summary>
	/// Indexed by currentCar - 1, so it needs one entry for each of cars 1, 2 and 3.
	/// </summary>
	public Vector3[] carsPos;

	/// <summary>
	/// One-based car index, kept in 1..3 by the wraparound in Update.
	/// </summary>
	public int currentCar = 1;

	/// <summary>
	/// Hover flags rebuilt by the raycast every frame; a click acts only if its flag is true on the
	/// frame Fire1 is released.
	/// </summary>
	private bool playHit = false;
	private bool leftHit = false;
	private bool rightHit = false;

	private string currentCarPath;

	private string levelName;

	private GameObject soundDown;
	private GameObject soundUp;

	private float screenWidth;
	private float screenRatio;
	private Vector3 newPos;
	private GameObject playButton;
	private Rect playButtonSize;
	private Vector2 playButton2DPos; 

	private Sprite selectUp;
	private Sprite selectDown;
	
	private GameObject leftButton;
	private GameObject rightButton;

	private GameObject carsInfo;

	private GameObject carLock;
	private GameObject unlockText1;
	private GameObject unlockText2;
	
	/// <summary>
	/// Null until a scene change starts; a non-null value disables every click handler and Escape.
	/// </summary>
	private GameObject loadingScreen;
	
	private GameObject general;
	
	private GameObject adManager;

	/// <summary>
	/// Unlock flags indexed by currentCar - 1; a value of 1 marks the car as unlocked.
	/// </summary>
	private int[] cars;
	
	private GameObject moreButton;
	private Rect moreButtonSize;
	private Vector2 moreButton2DPos; 
	
	private Sprite moreUp;
	private Sprite moreDown;
	private bool moreHit = false;
	
	private RuntimePlatform appPlatform = Application.platform;


	// Use this for initialization
	void Start() 
	{
		platform = GameObject.Find ("Platform").gameObject;
		newPlatformRotation = platform.transform.eulerAngles;

		general = GameObject.Find ("General").gameObject;
		general.GetComponent<CustomTween>().hasAds = true;

		playButton = GameObject.Find ("PlayButton").gameObject;
		moreButton = GameObject.Find ("MoreGames").gameObject;
		screenWidth = Screen.width;
		
		newPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		playButtonSize = GUIRectWithObject(playButton);
		// Screen pixels have their origin at bottom-left, so this centres the button 10 px in from
		// the right and bottom edges: with an 800 px width and a 100x60 button, (800-10-50, 10+30)
		// = (740, 40).
		playButton2DPos = new Vector2(screenWidth - 10 - playButtonSize.width/2,10 + playButtonSize.height/2);
		// The local z is used as the camera distance for ScreenToWorldPoint, and
		// InverseTransformPoint turns the result into camera-local space. Writing it to
		// localPosition therefore lands correctly only when the button's parent is the main
		// camera.
		newPos = new Vector3(playButton2DPos.x, playButton2DPos.y, playButton.transform.localPosition.z );
		newPos = Camera.main.ScreenToWorldPoint(newPos);
		newPos = Camera.main.transform.InverseTransformPoint(newPos);
		playButton.transform.localPosition = newPos;
		
		moreButtonSize = GUIRectWithObject(moreButton);
		// Mirrors the play button at bottom-left: a 120x50 button gets its centre at (70, 35).
		moreButton2DPos = new Vector2(10 + moreButtonSize.width/2 , 10 + moreButtonSize.height/2);
		newPos = new Vector3(moreButton2DPos.x, moreButton2DPos.y, moreButton.transform.localPosition.z );
		newPos = Camera.main.ScreenToWorldPoint(newPos);
		newPos = Camera.main.transform.InverseTransformPoint(newPos);
		moreButton.transform.localPosition = newPos;
		
		selectUp = Instantiate(Resources.Load<Sprite>("Interfete/selectUp")) as Sprite;
		selectDown = Instantiate(Resources.Load<Sprite>("Interfete/selectDown")) as Sprite;
		
		moreUp = Instantiate(Resources.Load<Sprite>("Interfete/moreGamesUp")) as Sprite;
		moreDown = Instantiate(Resources.Load<Sprite>("Interfete/moreGamesDown")) as Sprite;
		
		playButton.GetComponent<SpriteRenderer>().sprite = selectUp;
		moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;


		leftButton = GameObject.Find ("LeftButton").gameObject;
		rightButton = GameObject.Find("RightButton").gameObject;

		carsInfo = GameObject.Find ("carsInfo").gameObject;

		carLock = GameObject.Find ("CarLock").gameObject;
		unlockText1 = carLock.transform.FindChild("UnlockText2").gameObject;
		unlockText2 = carLock.transform.FindChild("UnlockText3").gameObject;
		unlockText1.renderer.enabled = false;
		unlockText2.renderer.enabled = false;

		// Restores the saved choice; on first run it defaults to car 1 and saves that at once.
		if (PlayerPrefs.HasKey("CurrentCar"))
		{
			currentCar = PlayerPrefs.GetInt("CurrentCar");
		}else
		{
			PlayerPrefs.SetInt("CurrentCar", 1);
			currentCar = 1;
		}
		
		// Shows only the child named after the car: for car 2, "infoCar2" is enabled and every
		// other child is hidden.
		string thisCar = "infoCar" + currentCar.ToString();
		for (int i=0; i< carsInfo.transform.childCount; i++)
		{
			if (carsInfo.transform.GetChild(i).gameObject.name != thisCar)
			{
				carsInfo.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().enabled = false;
			}else
			{
				carsInfo.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().enabled = true;
			}
		}

		// For car 3 this loads "Interfete/PlayerCarSelect3". Parenting to the platform makes the
		// model spin with it.
		currentCarPath = "Interfete/PlayerCarSelect" + currentCar.ToString();
		currentCarObj = Instantiate(Resources.Load(currentCarPath)) as GameObject;
		currentCarObj.transform.parent = platform.transform;
		currentCarObj.transform.localPosition = carsPos[currentCar - 1];
		
		// Looks up an existing sound object by name and instantiates one from Resources otherwise,
		// so both fields end up set.
		if (GameObject.Find ("SoundDown")!=null)
		{
			soundDown = GameObject.Find ("SoundDown").gameObject;
		}else
		{
			soundDown = Instantiate(Resources.Load("Audio/soundDown")) as GameObject;
		}
		
		if (GameObject.Find ("SoundUp")!=null)
		{
			soundUp = GameObject.Find ("SoundUp").gameObject;
		}else
		{
			soundUp = Instantiate(Resources.Load("Audio/soundUp")) as GameObject;
		}

		if (PlayerPrefsX.GetIntArray("Cars")!=null)
		{
			cars = new int[3];
			// The freshly allocated array is replaced straight away, so the length of cars follows
			// whatever was saved.
			cars = PlayerPrefsX.GetIntArray("Cars");
		}
		// A locked car shows the lock sprite. Cars 2 and 3 each have their own unlock text; car 1
		// has none.
		if (cars[currentCar-1] == 1)
		{
			carLock.GetComponent<SpriteRenderer>().enabled = false;
		}else
		{
			carLock.GetComponent<SpriteRenderer>().enabled = true;

			if (currentCar == 2)
			{
				unlockText1.renderer.enabled = true;
			}

			if (currentCar == 3)
			{
				unlockText2.renderer.enabled = true;
			}
		}
	}

	
	/// <summary>
	/// Projects all eight corners of the renderer's world bounds to screen space and returns the
	/// smallest pixel rect that holds them. The z of each projected point is dropped in the Vector2
	/// conversion. If the corners span x 300..420 and y 100..160, the result is Rect(300, 100, 120,
	/// 60).
	/// </summary>
	private Rect GUIRectWithObject( GameObject go ) 
	{
		Vector3 center = go.renderer.bounds.center;
		Vector3 extents = go.renderer.bounds.extents; 
		Vector2[] extentPoints = new Vector2[8]	
		{		
			Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y-extents.y, center.z-extents.z)), //0,0,0
			Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y-extents.y, center.z-extents.z)), //1,0,0
			Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y-extents.y, center.z+extents.z)), //0,0,1
			Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y-extents.y, center.z+extents.z)), //1,0,1
			Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y+extents.y, center.z-extents.z)), //0,1,0
			Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y+extents.y, center.z-extents.z)), //1,1,0
			Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y+extents.y, center.z+extents.z)), //0,1,1
			Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y+extents.y, center.z+extents.z))  //1,1,1
		};
		
		// Both bounds start at the first corner, so the loop needs no sentinel values; revisiting
		// that corner changes nothing.
		Vector2 min = extentPoints[0];
		Vector2 max = extentPoints[0];
		foreach (Vector2 v in extentPoints) 
		{
			min = Vector2.Min(min, v);
			max = Vector2.Max(max, v);
		}
		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}
	

	
	// Update is called once per frame
	void Update() 
	{
        // Scaled by frame time: at 20 degrees per second, a 0.5 s frame adds 10 degrees.
        newPlatformRotation.y += Time.deltaTime * platformRotationSpeed;
        platform.transform.eulerAngles = newPlatformRotation;

		RaycastHit myHit;
		myHit = new RaycastHit();
		
		Ray my2DCheck = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// Only the nearest collider's tag is tested, so at most one of the four hover flags is
		// true on any frame.
		if (Physics.Raycast(my2DCheck, out myHit))
		{
			if (myHit.transform.gameObject.tag == "playButtonCarSelect")
			{
				playHit = true;
				playButton.GetComponent<SpriteRenderer>().sprite = selectDown;
			}
			else
			{
				playHit = false;
				playButton.GetComponent<SpriteRenderer>().sprite = selectUp;
			}
			
			if (myHit.transform.gameObject.tag == "moreButtonCarSelect")
			{
				moreHit = true;
				moreButton.GetComponent<SpriteRenderer>().sprite = moreDown;
			}
			else
			{
				moreHit = false;
				moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;
			}

			if (myHit.transform.gameObject.tag == "leftCarSelect")
			{
				leftHit = true;
				leftButton.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0.3f);
			}
			else
			{
				leftHit = false;
				leftButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.3f);
			}

			if (myHit.transform.gameObject.tag == "rightCarSelect")
			{
				rightHit = true;
				rightButton.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0.3f);
			}
			else
			{
				rightHit = false;
				rightButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.3f);
			}
		}
		else
		{
			playHit = false;
			moreHit = false;
			leftHit = false;
			rightHit = false;

			playButton.GetComponent<SpriteRenderer>().sprite = selectUp;
			moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;
			leftButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.3f);
			rightButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.3f);
		}

		if (playHit == true && Input.GetButtonUp("Fire1") && loadingScreen == null)
		{
			// A saved LevelNr of 4 gives "Level4"; if the key is missing, PlayerPrefs.GetInt
			// returns 0, giving "Level0".
			levelName = "Level" + PlayerPrefs.GetInt("LevelNr").ToString();

			// This local shadows the field and rereads the saved flags, so an unlock saved after
			// Start is honoured.
			int[] cars;
			cars = new int[3];
			cars = PlayerPrefsX.GetIntArray("Cars");

			if (cars[currentCar-1] == 1)
			{
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
				// The target scene name goes to General's CustomTween before the loading screen is
				// created and parented to the camera.
				general.GetComponent<CustomTween>().sceneToLoad = levelName;
				loadingScreen = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
				loadingScreen.transform.parent = Camera.main.transform;
			}else
			{
				playHit = false;
				playButton.GetComponent<SpriteRenderer>().sprite = selectUp;
			}
		}
		
		if (moreHit == true && Input.GetButtonUp("Fire1") && loadingScreen == null)
		{
			Application.OpenURL("http://www.moregames.example");
			
			GA.API.Design.NewEvent("MoreGames CarScreen");
		}
		
		if (leftHit == true && Input.GetButtonUp("Fire1") && loadingScreen == null)
		{
			// Stepping left wraps 1 to 0 to 3; the new choice is saved at once.
			currentCar--;
			if (currentCar == 0)
			{
				currentCar = 3;
			}
			PlayerPrefs.SetInt("CurrentCar", currentCar);
			
			// The old preview is destroyed before the new one is spawned, so the platform holds
			// one car.
			Destroy(currentCarObj);
			currentCarPath = "Interfete/PlayerCarSelect" + currentCar.ToString();
			currentCarObj = Instantiate(Resources.Load(currentCarPath)) as GameObject;
			currentCarObj.transform.parent = platform.transform;
			currentCarObj.transform.localPosition = carsPos[currentCar - 1];
			
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			
			string thisCar = "infoCar" + currentCar.ToString();
			for (int i=0; i< carsInfo.transform.childCount; i++)
			{
				if (carsInfo.transform.GetChild(i).gameObject.name != thisCar)
				{
					carsInfo.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().enabled = false;
				}else
				{
					carsInfo.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().enabled = true;
				}
			}


			// Refreshes the field with the saved flags before the lock check.
			if (PlayerPrefsX.GetIntArray("Cars")!=null)
			{
				cars = new int[3];
				cars = PlayerPrefsX.GetIntArray("Cars");
			}
			
			if (cars[currentCar-1] == 1)
			{
				carLock.GetComponent<SpriteRenderer>().enabled = false;
				// Both texts are set explicitly in each branch, because the previous car's text
				// may still be showing.
				unlockText1.renderer.enabled = false;
				unlockText2.renderer.enabled = false;
			}else
			{
				carLock.GetComponent<SpriteRenderer>().enabled = true;
				
				if (currentCar == 2)
				{
					unlockText1.renderer.enabled = true;
					unlockText2.renderer.enabled = false;
				}
				
				if (currentCar == 3)
				{
					unlockText2.renderer.enabled = true;
					unlockText1.renderer.enabled = false;
				}
			}
		}
		
		if (rightHit == true && Input.GetButtonUp("Fire1") && loadingScreen == null)
		{
			// Stepping right wraps 3 to 4 to 1; the rest mirrors the left handler.
			currentCar++;
			if (currentCar == 4)
			{
				currentCar = 1;
			}
			PlayerPrefs.SetInt("CurrentCar", currentCar);
			
			Destroy(currentCarObj);
			currentCarPath = "Interfete/PlayerCarSelect" + currentCar.ToString();
			currentCarObj = Instantiate(Resources.Load(currentCarPath)) as GameObject;
			currentCarObj.transform.parent = platform.transform;
			currentCarObj.transform.localPosition = carsPos[currentCar - 1];

			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			
			string thisCar = "infoCar" + currentCar.ToString();
			for (int i=0; i< carsInfo.transform.childCount; i++)
			{
				if (carsInfo.transform.GetChild(i).gameObject.name != thisCar)
				{
					carsInfo.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().enabled = false;
				}else
				{
					carsInfo.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			

			if (PlayerPrefsX.GetIntArray("Cars")!=null)
			{
				cars = new int[3];
				cars = PlayerPrefsX.GetIntArray("Cars");
			}

			if (cars[currentCar-1] == 1)
			{
				carLock.GetComponent<SpriteRenderer>().enabled = false;
				unlockText1.renderer.enabled = false;
				unlockText2.renderer.enabled = false;
			}else
			{
				carLock.GetComponent<SpriteRenderer>().enabled = true;

				if (currentCar == 2)
				{
					unlockText1.renderer.enabled = true;
					unlockText2.renderer.enabled = false;
				}

				if (currentCar == 3)
				{
					unlockText2.renderer.enabled = true;
					unlockText1.renderer.enabled = false;
				}
			}
		}
		
		// GetKey is true for as long as the key is held, but the loadingScreen check lets this run
		// only once. It plays the up sound and heads to "LevelSelect".
		if (Input.GetKey(KeyCode.Escape) && loadingScreen == null)
		{
			soundUp.GetComponent<ButtonsSoundScript>().PlaySound();
			general.GetComponent<CustomTween>().sceneToLoad = "LevelSelect";
			loadingScreen = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
			loadingScreen.transform.parent = Camera.main.transform;
		}
	}
}
