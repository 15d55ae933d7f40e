/*
 * Runs the lost screen: it plays a lost sound, keeps itself at pos, and makes the main menu and
 * restart buttons work by hover and release, raycasting from the mouse each frame. A button shows
 * its down sprite while hovered. Releasing Fire1 over it plays a click, sets the scene to load on
 * General's CustomTween and spawns the loading screen. Main menu leads to LevelSelect, and restart
 * leads to the current level's scene.
 */
using UnityEngine;

public class LostScreenScript : MonoBehaviour {

    GameObject container;
    int levelNr;
    int [] levelsDone;

    bool mainMenuHit = false;
	GameObject mainMenuObj;
	Sprite mainMenuUp;
	Sprite mainMenuDown;
	GameObject soundDown;
	GameObject soundUp;

    public Vector3 pos;

	bool restartHit = false;
	GameObject restartObj;
	Sprite restartUp;
	Sprite restartDown;

	GameObject newSound;

	GameObject loadingScreen;


	GameObject general;
	GameObject adManager;
	GameObject closeAdButton;

	GameObject blackBg;

	private RuntimePlatform appPlatform = Application.platform;

	private int cursorWidth = 25;
	private int cursorHeight = 25;
	
	private string defaultResource = "Hand";
	
	public Texture2D cursorImage;

	private bool showCursor;

	// Use this for initialization
	void Start () {

		// A cursor image set in the inspector is kept; otherwise the Hand texture is loaded from
		// Resources.
		if(!cursorImage)
		{
			cursorImage = (Texture2D)Resources.Load(defaultResource);
			Debug.Log(cursorImage);
		}

		general = GameObject.Find("General").gameObject;
		// This is the default target, used by the main menu button; restart overwrites it.
		general.GetComponent<CustomTween>().sceneToLoad = "LevelSelect";
        // The level number is read from the Container component on the main camera's parent.
        container = Camera.main.transform.parent.gameObject;

		mainMenuUp = Instantiate(Resources.Load<Sprite>("Interfete/mainmenuUp")) as Sprite;
		mainMenuDown = Instantiate(Resources.Load<Sprite>("Interfete/mainmenuDown")) as Sprite;

		mainMenuObj = GameObject.Find("MainMenuButton").gameObject;
		soundDown = GameObject.Find("SoundDown").gameObject;
		soundUp = GameObject.Find("SoundUp").gameObject;

		restartObj = GameObject.Find("RestartButton").gameObject;
		restartUp = Instantiate(Resources.Load<Sprite>("Interfete/restartUp")) as Sprite;
		restartDown = Instantiate(Resources.Load<Sprite>("Interfete/restartDown")) as Sprite;

        levelNr = container.GetComponent<Container>().levelNr;

		newSound =  Instantiate(Resources.Load("Audio/lostSound")) as GameObject;
		newSound.GetComponent<InGameSounds>().PlaySound();
	}
	
	// Update is called once per frame
	void Update () {

        // Reset every frame, so the screen stays pinned at pos with no rotation.
        transform.localPosition = pos;
        transform.localEulerAngles = new Vector3(0, 0, 0);
	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		}
		
		
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		// Hover state is rebuilt each frame from the object under the mouse; a miss resets both
		// buttons to their up sprites.
		if (Physics.Raycast (ray, out hit))
		{
			Debug.Log(hit.transform.gameObject.tag);
			
			if(hit.transform.gameObject.tag == "mainMenuButton")
			{
				mainMenuHit = true;
				mainMenuObj.GetComponent<SpriteRenderer>().sprite = mainMenuDown;
			}
			else
			{
				mainMenuHit = false;
				mainMenuObj.GetComponent<SpriteRenderer>().sprite = mainMenuUp;
			}
			
	
			if(hit.transform.gameObject.tag == "restartButton")
			{
				restartHit = true;

				Debug.Log("restart");
				restartObj.GetComponent<SpriteRenderer>().sprite = restartDown;
			}
			else
			{
				restartHit = false;
				restartObj.GetComponent<SpriteRenderer>().sprite = restartUp;
			}
		


		}
		else
		{
			mainMenuHit = false;
			mainMenuObj.GetComponent<SpriteRenderer>().sprite = mainMenuUp;
			
			restartHit = false;
			restartObj.GetComponent<SpriteRenderer>().sprite = restartUp;
		}


		if(mainMenuHit == true)
		{

			// The null check lets only the first release spawn a loading screen; later clicks are
			// ignored while it exists.
			if(Input.GetButtonUp("Fire1") && loadingScreen == null)
			{
				Debug.Log("LoadLevel");
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();

				loadingScreen =  Instantiate(Resources.Load("LoadingScreen")) as GameObject;
				loadingScreen.transform.parent = Camera.main.transform;
			}
		}

		if(restartHit == true)
		{
			if(Input.GetButtonUp("Fire1") && loadingScreen == null)
			{
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();

				// For example, levelNr 4 gives the scene name Level4.
				string cuvant = "Level" + levelNr.ToString();
				general.GetComponent<CustomTween>().sceneToLoad = cuvant;

				// Spawning the loading screen starts the load of sceneToLoad.
				loadingScreen =  Instantiate(Resources.Load("LoadingScreen")) as GameObject;
				loadingScreen.transform.parent = Camera.main.transform;
			}
		}

	}

}
