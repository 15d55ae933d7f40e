/*
 * Keeps a top-left HUD panel holding the pause button and drives the pause, options, restart and
 * main-menu screens it opens. Start pins the panel 40 pixels from the left and 20 from the top and
 * collects the HUD objects, sprites and click sounds. Each Update raycasts from the mouse to set
 * one hover flag per button tag. It then acts on a Fire1 release over a flagged button, or on
 * Escape, by spawning or destroying screen prefabs under the camera and setting gamePaused and
 * Time.timeScale. While paused the HUD texts hide and the panel slides left; on resume it slides
 * back. Clicks are ignored once a loading screen exists.
 */
using UnityEngine;

public class HudPanelTopScript : MonoBehaviour {
	private Vector3 initPos;
	private float screenHeight;
	private Vector3 newPos;
	private Rect panelSize;
	/// <summary>
	/// Screen-pixel position, origin at the bottom left, chosen in Start for the panel's center.
	/// </summary>
	public Vector2 panel2DPos;
	private GameObject panelBack;
	private GameObject container;
	private RuntimePlatform appPlatform = Application.platform;
	
	private bool pauseHit = false;
	
	/// <summary>
	/// Multiplied by Time.deltaTime while timeScale is 0.00001, so at 60 frames per second the
	/// panel moves about 400000 × 0.00001 / 60 ≈ 0.067 units per frame.
	/// </summary>
	private float speed = 400000;
	
	private bool closeHit= false;
	private bool mainMenuHit= false;
	private bool restartHit= false;
	/// <summary>
	/// True while either the pause or the options screen is up, because opening options leaves it
	/// set.
	/// </summary>
	public bool pauseScreenShown = false;
	private bool optionsHit= false;
	public bool optionsScreenShown = false;
	
	private GameObject pauseScreen;
	private GameObject targetsGUI;
	private GameObject distanceToTargetGUI;
	private GameObject scoreGUI;
	private GameObject targetsLeftGUI;
	private GameObject distanceGUI;
	private GameObject scoreNrGui;
	
	/// <summary>
	/// Camera-local position given to every spawned pause screen.
	/// </summary>
	public Vector3 pauseScreenPos;
	private GameObject soundDown;
	private GameObject soundUp;
	private GameObject optionsScreen;
	/// <summary>
	/// Set on the first paused frame once the slide start is recorded, and cleared when the return
	/// slide ends and the HUD is shown again.
	/// </summary>
	private bool startMoving = false;
	private Vector3 initPosMoving;
	private Vector3 newPosMoving;
	
	private bool musicHit = false;
	private bool soundHit = false;
	private GameObject checkedOption;
	/// <summary>
	/// Resume countdown spawned when the pause screen closes, and destroyed if the game is paused
	/// again while it still exists.
	/// </summary>
	private GameObject counter;
	
	private Sprite restartUp;
	private Sprite restartDownSprite;
	private Sprite restartUpSprite;
	private Sprite optionsDownSprite;
	private Sprite optionsUpSprite;
	private Sprite mainmenuDownSprite;
	private Sprite mainmenuUpSprite;
	
	public Texture2D cursorImage;
	private int cursorWidth = 25;
	private int cursorHeight = 25;
	private bool showCursor = false;
	private string defaultResource = "Hand";
	
	private GameObject closeButton;
	private GameObject restartObj;
	private GameObject optionsObj;
	private GameObject mainmenuObj;
	/// <summary>
	/// Non-null once a scene load has started, which blocks every button click and Escape.
	/// </summary>
	private GameObject loadingScreen;
	
	private GameObject general;
	
	void Start() {
		// An unassigned cursor falls back to the Hand texture in Resources.
		if (!cursorImage) {
			cursorImage = (Texture2D)Resources.Load(defaultResource);
			Debug.Log(cursorImage);
		}
		
		screenHeight = Screen.height;
		// The General object's CustomTween later receives the scene name chosen by restart and
		// main menu.
		general = GameObject.Find("General").gameObject;
		general.GetComponent<CustomTween>().hasAds = false;
		panelBack = transform.FindChild("Back").gameObject;
		
		newPos = Camera.main.WorldToScreenPoint(transform.position); 
		// The renderer bounds already hold the panel's scale.
		panelSize = GUIRectWithObject(panelBack);
		// Centers the panel so its left edge sits 40 pixels in and its top edge 20 pixels down, so
		// a 200×60 panel on a 768-pixel-high screen gives (140, 718).
		panel2DPos = new Vector2(panelSize.width/2+40, screenHeight - 20 - panelSize.height/2);
		
		 // The panel's own local z serves as the distance from the camera for the screen-to-world
		 // conversion.
		 newPos = new Vector3( panel2DPos.x,panel2DPos.y, transform.localPosition.z);
		
		  newPos = Camera.main.ScreenToWorldPoint(newPos);
		
		  // Converted into the camera's local space, which matches localPosition when the panel is
		  // a child of the camera.
		  newPos = Camera.main.transform.InverseTransformPoint(newPos);
		
		  transform.localPosition = newPos;
		
		// The camera's parent carries the Container component read for the level number, pause
		// state and end-of-game state.
		container = Camera.main.transform.parent.gameObject;
		
		targetsGUI = GameObject.Find("Targets");
		distanceToTargetGUI = GameObject.Find("DistanceToTarget");
		scoreGUI = GameObject.Find ("Score");
		targetsLeftGUI = GameObject.Find ("TargetsLeft");
		distanceGUI = GameObject.Find ("Distance");
		scoreNrGui = GameObject.Find ("ScoreNr");
		
		// Copies of the up and down button sprites, swapped onto the pause screen's buttons on
		// hover.
		restartUpSprite = Instantiate(Resources.Load<Sprite>("Interfete/restartUp")) as Sprite;
		restartDownSprite = Instantiate(Resources.Load<Sprite>("Interfete/restartDown")) as Sprite;
		optionsUpSprite = Instantiate(Resources.Load<Sprite>("Interfete/optionsUp")) as Sprite;
		optionsDownSprite = Instantiate(Resources.Load<Sprite>("Interfete/optionsDown")) as Sprite;
		mainmenuUpSprite = Instantiate(Resources.Load<Sprite>("Interfete/mainmenuUp")) as Sprite;
		mainmenuDownSprite = Instantiate(Resources.Load<Sprite>("Interfete/mainmenuDown")) as Sprite;
		
		// Reuses a click-sound object already in the scene, or spawns one and names it so later
		// lookups find it.
		if (GameObject.Find("SoundDown")!=null) {
			soundDown = GameObject.Find("SoundDown").gameObject;
		} else {
			soundDown = Instantiate(Resources.Load("Audio/soundDown")) as GameObject;
			soundDown.name = "SoundDown";
		}
		if (GameObject.Find("SoundUp")!=null) {
			soundUp = GameObject.Find("SoundUp").gameObject;
		} else {
			soundUp = Instantiate(Resources.Load("Audio/soundUp")) as GameObject;
			soundUp.name = "SoundUp";
		}
	}
	
	/// <summary>
	/// Projects the eight corners of the renderer's world bounds to the screen and returns the
	/// smallest rectangle around them, in pixels with the origin at the bottom left. Converting
	/// each point to Vector2 drops the depth, and starting min and max at the first corner lets the
	/// loop work without sentinel values.
	/// </summary>
	Rect GUIRectWithObject(GameObject go) {
		Vector3 center = go.renderer.bounds.center; 
		Vector3 extents = go.renderer.bounds.extents; 
		   var v2 = new Vector2[] {
			        Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y-extents.y, center.z-extents.z)), 
			        Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y-extents.y, center.z-extents.z)), 
			        Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y-extents.y, center.z+extents.z)), 
			        Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y-extents.y, center.z+extents.z)), 
			        Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y+extents.y, center.z-extents.z)), 
			        Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y+extents.y, center.z-extents.z)), 
			        Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y+extents.y, center.z+extents.z)), 
			        Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y+extents.y, center.z+extents.z))
			    };
		    var min = v2[0];
		    var max = v2[0];
		    foreach (var v in v2) {
		        min = Vector2.Min(min, v);
		        max = Vector2.Max(max, v);
		    }
		 
		    return new Rect(min.x, min.y, max.x-min.x, max.y-min.y);
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Each flag is true only on a frame when the pointer's ray hits an object with that tag,
        // so at most one is set, and a miss clears them all.
        if (Physics.Raycast(ray, out hit)) {
			if(hit.transform.gameObject.tag=="pauseButton"){
				pauseHit = true;
			} else {
				pauseHit = false;
			}
			
			// The close button lives on whichever screen is open, the pause screen is checked
			// first and a destroyed screen tests false. Grey marks hover and white restores it.
			if(hit.transform.gameObject.tag=="closeButton"){
				closeHit = true;				
				if (pauseScreen) {
					closeButton = pauseScreen.transform.FindChild("CloseButton").gameObject;
					closeButton.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f,1);
				} else if (optionsScreen) {
					closeButton = optionsScreen.transform.FindChild("CloseButton").gameObject;
					closeButton.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f,1);
				}
			} else {
				closeHit = false;
				if (pauseScreen) {
					closeButton = pauseScreen.transform.FindChild("CloseButton").gameObject;
					closeButton.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1);
				} else if (optionsScreen) {
					closeButton = optionsScreen.transform.FindChild("CloseButton").gameObject;
					closeButton.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1);
				}
			}
			
			// Up sprites are restored only while the pause screen is up without options, since the
			// cached button objects belong to that screen and are gone otherwise.
			if(hit.transform.gameObject.tag=="mainMenuButton"){
				mainMenuHit = true;
				mainmenuObj.GetComponent<SpriteRenderer>().sprite = mainmenuDownSprite;
			} else {
				mainMenuHit = false;
				if (pauseScreenShown&&!optionsScreenShown) {
					mainmenuObj.GetComponent<SpriteRenderer>().sprite = mainmenuUpSprite;
				}
			}
			
			if(hit.transform.gameObject.tag=="restartButton"){
				restartHit = true;
				restartObj.GetComponent<SpriteRenderer>().sprite = restartDownSprite;
			} else {
				restartHit = false;
				if (pauseScreenShown&&!optionsScreenShown) {
					restartObj.GetComponent<SpriteRenderer>().sprite = restartUpSprite;
				}
			}
			
			if(hit.transform.gameObject.tag=="optionsButton"){
				optionsHit = true;
				optionsObj.GetComponent<SpriteRenderer>().sprite = optionsDownSprite;
			} else {
				optionsHit = false;
				if (pauseScreenShown&&!optionsScreenShown) {
					optionsObj.GetComponent<SpriteRenderer>().sprite = optionsUpSprite;
				}
			}
			
			if(hit.transform.gameObject.tag=="musicButton"){
				musicHit = true;
				Debug.Log("hit");
			} else {
				musicHit = false;
			}
			if(hit.transform.gameObject.tag=="soundFxButton"){
				soundHit = true;
			} else {
				soundHit = false;
			}
		} else {
			pauseHit = false;
			closeHit = false;
			restartHit = false;
			mainMenuHit = false;
			optionsHit = false;
			musicHit = false;
			soundHit = false;
			if (pauseScreenShown&&!optionsScreenShown) {
				mainmenuObj.GetComponent<SpriteRenderer>().sprite = mainmenuUpSprite;
				restartObj.GetComponent<SpriteRenderer>().sprite = restartUpSprite;
				optionsObj.GetComponent<SpriteRenderer>().sprite = optionsUpSprite;
			}
		}
		
		
		// Acts on the Fire1 release, not the press, and only while no pause screen is up. The
		// timeScale of 0 set here is replaced later in the same frame when the slide starts.
		if(pauseHit&&Input.GetButtonUp("Fire1")&&pauseScreenShown==false&&loadingScreen==null){
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			pauseScreen = Instantiate(Resources.Load("Interfete/PauseScreen")) as GameObject;
			pauseScreen.transform.parent = Camera.main.transform;
			pauseScreen.transform.localPosition = pauseScreenPos;
			pauseScreen.transform.localEulerAngles = new Vector3(0,0,0);
			container.GetComponent<Container>().gamePaused = true;
			pauseScreenShown = true;
			Time.timeScale = 0.0f;
			if (counter!=null) {
				Destroy(counter);
			}
			// Cached so the hover code can swap their sprites.
			restartObj = pauseScreen.transform.FindChild("RestartButton").gameObject;
			optionsObj = pauseScreen.transform.FindChild("OptionsButton").gameObject;
			mainmenuObj = pauseScreen.transform.FindChild("MainMenuButton").gameObject;
		}
		
		// With only the pause screen up, closing resumes: the screen goes, gamePaused clears and a
		// countdown spawns at its own CounterScript position. With options up, closing returns to
		// a fresh pause screen instead.
		if(closeHit&&Input.GetButtonUp("Fire1")&&pauseScreenShown==true&&loadingScreen==null){
			if (pauseScreenShown&&!optionsScreenShown) {
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
				Destroy(pauseScreen);
				pauseScreenShown = false;
				container.GetComponent<Container>().gamePaused = false;
				counter = Instantiate(Resources.Load("Interfete/Counter")) as GameObject;
				counter.transform.parent = Camera.main.transform;
				counter.transform.localPosition = counter.GetComponent<CounterScript>().pos;
				counter.transform.localEulerAngles = new Vector3(0,0,0);
			} else {
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
				Destroy(optionsScreen);
				optionsScreenShown = false;
				pauseScreen = Instantiate(Resources.Load("Interfete/PauseScreen")) as GameObject;
				pauseScreen.transform.parent = Camera.main.transform;
				pauseScreen.transform.localPosition = pauseScreenPos;
				pauseScreen.transform.localEulerAngles = new Vector3(0,0,0);
				container.GetComponent<Container>().gamePaused = true;
				restartObj = pauseScreen.transform.FindChild("RestartButton").gameObject;
				optionsObj = pauseScreen.transform.FindChild("OptionsButton").gameObject;
				mainmenuObj = pauseScreen.transform.FindChild("MainMenuButton").gameObject;
				
				pauseScreenShown = true;
				Time.timeScale = 0.0f;
			}
		}
		
		if(restartHit&&Input.GetButtonUp("Fire1")&&loadingScreen==null){
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			// Reloads the current level by name, so levelNr 3 gives "Level3", and the loading
			// screen it spawns then blocks all further input.
			general.GetComponent<CustomTween>().sceneToLoad = "Level"+container.GetComponent<Container>().levelNr.ToString();
			loadingScreen = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
			loadingScreen.transform.parent = Camera.main.transform;
		}
		if(optionsHit&&Input.GetButtonUp("Fire1")&&loadingScreen==null){
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			// Options replace the pause screen at 0.4 scale, centered, at the panel's depth.
			// pauseScreenShown stays true, so the paused state and the panel's slide are kept.
			optionsScreen = Instantiate(Resources.Load("Interfete/OptionsScreen")) as GameObject;
			optionsScreen.transform.parent = Camera.main.transform;
			optionsScreen.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
			optionsScreen.transform.localPosition = new Vector3(0,0,transform.localPosition.z);
			optionsScreen.transform.localEulerAngles = new Vector3(0,0,0);
			Destroy(pauseScreen);
			optionsScreenShown = true;
			
			
			checkedOption = GameObject.Find("CheckedMusic");
			
			// Instantiate makes the prefab active at once, so Find reaches its check marks in the
			// same frame. A stored 0 hides a check mark and any other value shows it; a missing
			// key is stored as 1 and the prefab's own check state is left as is.
			if (PlayerPrefs.HasKey("MusicOn")) {
				checkedOption = GameObject.Find("CheckedMusic");
				if (PlayerPrefs.GetInt("MusicOn") == 0) {
					checkedOption.GetComponent<SpriteRenderer>().enabled = false;
				} else {
					checkedOption.GetComponent<SpriteRenderer>().enabled = true;
				}
			} else {
				PlayerPrefs.SetInt("MusicOn",1);
			}
			
			if (PlayerPrefs.HasKey("SoundFxOn")) {
				checkedOption = GameObject.Find("CheckedSound");
				if (PlayerPrefs.GetInt("SoundFxOn") == 0) {
					checkedOption.GetComponent<SpriteRenderer>().enabled = false;
				} else {
					checkedOption.GetComponent<SpriteRenderer>().enabled = true;
				}
			} else {
				PlayerPrefs.SetInt("SoundFxOn",1);
			}
		}
		
		if(musicHit&&Input.GetButtonUp("Fire1")&&loadingScreen==null){
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			// Flips the music check mark's visibility and stores the matching 1 or 0 under
			// MusicOn.
			checkedOption = GameObject.Find("CheckedMusic");
			if (!checkedOption.GetComponent<SpriteRenderer>().enabled) {
				checkedOption.GetComponent<SpriteRenderer>().enabled = true;	
				PlayerPrefs.SetInt("MusicOn",1);
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			} else {
				checkedOption.GetComponent<SpriteRenderer>().enabled = false;
				PlayerPrefs.SetInt("MusicOn",0);
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			}
		}
		if(soundHit&&Input.GetButtonUp("Fire1")&&loadingScreen==null){
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			// Flips the effects check mark's visibility and stores the matching 1 or 0 under
			// SoundFxOn.
			checkedOption = GameObject.Find("CheckedSound");
			if (!checkedOption.GetComponent<SpriteRenderer>().enabled) {
				checkedOption.GetComponent<SpriteRenderer>().enabled = true;
				PlayerPrefs.SetInt("SoundFxOn",1);
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			} else {
				checkedOption.GetComponent<SpriteRenderer>().enabled = false;
				PlayerPrefs.SetInt("SoundFxOn",0);
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			}
		}
		if(mainMenuHit&&Input.GetButtonUp("Fire1")&&loadingScreen==null){
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			// Sends the loading screen to LevelSelect through the same CustomTween field that
			// restart uses.
			general.GetComponent<CustomTween>().sceneToLoad = "LevelSelect";
			loadingScreen = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
			loadingScreen.transform.parent = Camera.main.transform;
		}
		// Escape steps through the same states as the buttons, as ShowPauseScreen shows.
		if(Input.GetKeyDown(KeyCode.Escape)&&loadingScreen==null){
			soundUp.GetComponent<ButtonsSoundScript>().PlaySound();
			ShowPauseScreen();
		}
		
		// At game over or completion the panel removes itself.
		if (container.GetComponent<Container>().gameOver||container.GetComponent<Container>().gameDone) {
			Destroy(this.transform.gameObject);
		}
		
		if (pauseScreenShown) {
			scoreGUI.SetActive(false);
			scoreNrGui.SetActive(false);
			targetsGUI.SetActive(false);
			targetsLeftGUI.SetActive(false);
			distanceToTargetGUI.SetActive(false);
			distanceGUI.SetActive(false);
			
			// The first paused frame records the start and sets a tiny nonzero timeScale, so
			// deltaTime still advances the slide while the game is nearly frozen.
			if (!startMoving) {
				initPosMoving = transform.localPosition;
				newPosMoving = initPosMoving;
			
				startMoving = true;
				Time.timeScale = 0.00001f;
			} else {
				// Slides left until 5 units short of the start, then clamps there and sets
				// timeScale to 0, which also zeroes deltaTime and stops any further movement.
				if (newPosMoving.x-Time.deltaTime*speed > initPosMoving.x-5) {
					newPosMoving.x -= Time.deltaTime*speed;
				} else {
					newPosMoving.x = initPosMoving.x-5;
					Time.timeScale = 0.0f;
				}
				transform.localPosition = newPosMoving;
			}
		} else {
			if (startMoving) {
				// On resume the panel returns at double speed and clamps at the start. On the
				// frame after it arrives, the flag clears and the HUD texts show again.
				if (newPosMoving.x<initPosMoving.x) {
					if (newPosMoving.x+Time.deltaTime*speed*2< initPosMoving.x) {
						newPosMoving.x += Time.deltaTime*speed*2;
					} else {
						
						newPosMoving.x = initPosMoving.x;
					}
					transform.localPosition = newPosMoving;
				} else {
					startMoving = false;
					scoreGUI.SetActive(true);
					scoreNrGui.SetActive(true);
					targetsGUI.SetActive(true);
					targetsLeftGUI.SetActive(true);
					distanceToTargetGUI.SetActive(true);
					distanceGUI.SetActive(true);
				}
			}
		}
	}
	
	/// <summary>
	/// Escape's three-way toggle. With nothing paused it opens the pause screen and removes a
	/// leftover countdown. With options up it goes back to the pause screen. With only the pause
	/// screen up it closes it, clears gamePaused and spawns the countdown. Each branch mirrors a
	/// button handler in Update.
	/// </summary>
	void ShowPauseScreen() {
		
		
		if(pauseScreenShown==false){
			pauseScreenShown=true;
			pauseScreen = Instantiate(Resources.Load("Interfete/PauseScreen")) as GameObject;
			pauseScreen.transform.parent = Camera.main.transform;
			pauseScreen.transform.localPosition = pauseScreenPos;
			pauseScreen.transform.localEulerAngles = new Vector3(0,0,0);
			container.GetComponent<Container>().gamePaused = true;
			restartObj = pauseScreen.transform.FindChild("RestartButton").gameObject;
			optionsObj = pauseScreen.transform.FindChild("OptionsButton").gameObject;
			mainmenuObj = pauseScreen.transform.FindChild("MainMenuButton").gameObject;
			Time.timeScale=0.0f;
			if (counter!=null) {
				Destroy(counter);
			}
		} else {
			if (optionsScreenShown) {
				Destroy(optionsScreen);
				optionsScreenShown = false;
				pauseScreen = Instantiate(Resources.Load("Interfete/PauseScreen")) as GameObject;
				pauseScreen.transform.parent = Camera.main.transform;
				pauseScreen.transform.localPosition = pauseScreenPos;
				pauseScreen.transform.localEulerAngles = new Vector3(0,0,0);
				container.GetComponent<Container>().gamePaused = true;
				pauseScreenShown = true;
				restartObj = pauseScreen.transform.FindChild("RestartButton").gameObject;
				optionsObj = pauseScreen.transform.FindChild("OptionsButton").gameObject;
				mainmenuObj = pauseScreen.transform.FindChild("MainMenuButton").gameObject;
				Time.timeScale = 0.0f;
			}
			else {
				Destroy(pauseScreen);
				pauseScreenShown=false;
				container.GetComponent<Container>().gamePaused = false;
				counter = Instantiate(Resources.Load("Interfete/Counter")) as GameObject;
				counter.transform.parent = Camera.main.transform;
				counter.transform.localPosition = counter.GetComponent<CounterScript>().pos;
				counter.transform.localEulerAngles = new Vector3(0,0,0);
			}
		}
	}
	
	

	
	/// <summary>
	/// Unity calls OnMouseEnter and OnMouseExit for this object's collider; the system cursor is
	/// hidden and OnGUI draws the texture in its place.
	/// </summary>
	void OnMouseEnter () {
 
        Screen.showCursor = false;
        showCursor = true;

    }
 
    void OnGUI() {
        if ( showCursor ) {
            // GUI coordinates start at the top left, so the mouse y is flipped: a y of 100 on a
            // 768-pixel screen draws at 668.
            GUI.DrawTexture(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, cursorWidth, cursorHeight), cursorImage);
        }
    }
 
    void OnMouseExit () {
 
        showCursor = false;
        Screen.showCursor = true;

    }
 
    // Removed while under the pointer, at the end of the level or a scene change, it gets no
    // OnMouseExit.
    void OnDisable () {
        if ( showCursor ) {
            OnMouseExit();
        }
    }
}
