/*
 * Runs the title menu. Start places the four title buttons against the bottom corners of the
 * screen, loads their up and down sprites, reuses or creates the shared sound and music objects,
 * and writes default save data on first run. Each frame, Update raycasts from the mouse position
 * to find which tagged object is under the pointer and swaps sprites or tints to match. On release
 * of Fire1 a single if/else chain runs at most one action. The optionsShown and exitScreenShown
 * flags, and whether loadingScreen exists, decide which actions may fire; Escape reaches
 * ShowExitScreen, which closes options or toggles the exit dialog.
 */
using UnityEngine;

public class TitleScreen : MonoBehaviour
{
	private float screenWidth;
	private  float screenRatio;
	/// <summary>
	/// Scratch vector reused by each placement step in Start; it holds a pixel point, then a world
	/// point, then a camera-local point.
	/// </summary>
	private Vector3 newPos;
	
	private GameObject playButton;
	private GameObject moreButton;
	private GameObject googleButton;
	private GameObject optionsButton;
	
	//rects
	private	Rect playButtonSize;
	private	Rect optionsButtonSize;
	
	//private values
	private	Vector2 playButton2DPos;
	private	Vector2 optionsButton2DPos;
	private	Vector2 moreButton2DPos;
	
	private	Rect googleButtonSize;
	private	Vector2 googleButton2DPos;		
	
	/// <summary>
	/// Hover flags are rewritten by the raycast at the top of every Update and read by the action
	/// chain later in the same frame.
	/// </summary>
	private bool playHit;
	private bool moreHit;
	private bool googleHit;
	private bool optionsHit;
	
	private GameObject exitScreen;
	/// <summary>
	/// Mirrors whether the exit dialog instance exists; while true, the play, more, google and
	/// options actions are blocked.
	/// </summary>
	private bool exitScreenShown;
	private bool yesHit,noHit,closeHit,musicHit,soundHit;
	private GameObject optionsObj;
	/// <summary>
	/// Reused for either the music or the sound checkmark, found again by object name each time it
	/// is needed.
	/// </summary>
	private GameObject checkedOption;
	
	private Sprite playUp,playDown;
	private Sprite optionsUp,optionsDown;
	private Sprite moreUp,moreDown;
	private Sprite googleUp,googleDown;
	
	private GameObject closeButton;
	private GameObject mainTrack;
	private GameObject soundDown;
	private GameObject soundUp;
	
	private GameObject yesButton;
	private GameObject noButton;
	
	/// <summary>
	/// True while the options screen exists; ShowExitScreen reads it so that Escape closes options
	/// before it can open the exit dialog.
	/// </summary>
	private bool optionsShown;

	public bool debuging;
	
 // LOADING
	private GameObject loadingScreen;
	private GameObject general;
	
	//General adManager
	private GameObject adManager;
	
	private RuntimePlatform appPlatform 	= Application.platform;
	
	public int debugStartLevel = 20;
	
	private string moreGamesLink = "market://details?id=com.example.racegame";
	void Start()
	{
		string hostName;
		
		try
		{
			hostName = Application.absoluteURL.Split('/')[2].Replace("www.", string.Empty);
		}
		catch
		{
			// When the split gives fewer than three parts, indexing throws and the unsplit URL is
			// used instead.
			hostName = Application.absoluteURL;
		}
		
		// The host string is passed as an event name to GA.API.Design.NewEvent.
		GA.API.Design.NewEvent("Host:" + hostName);

		general = (GameObject)GameObject.Find("General");
		// Sets up the CustomTween on the General object, scene name LevelSelect and hasAds true,
		// before any button can be pressed.
		general.GetComponent<CustomTween>().sceneToLoad = "LevelSelect";
		general.GetComponent<CustomTween>().hasAds = true;
		
		// Objects are found by exact name; if one is missing, the GetComponent calls below throw.
		optionsButton = (GameObject)GameObject.Find("Options");
		playButton = (GameObject)GameObject.Find("Play");
		moreButton = (GameObject)GameObject.Find("MoreGames");
		googleButton = (GameObject)GameObject.Find("GooglePlay");
		
		screenWidth = Screen.width;

		newPos = Camera.main.WorldToScreenPoint(transform.position);

		// Only the widths and heights of these screen rects are used below, to offset button
		// centres from the screen edges.
		playButtonSize = GUIRectWithObject(playButton.gameObject);
		optionsButtonSize = GUIRectWithObject(optionsButton.gameObject);
		googleButtonSize = GUIRectWithObject(googleButton.gameObject);
		
		// Bottom-left anchor in pixels, with the origin at the bottom-left: the centre sits 10 px
		// plus half its own width from the left, and 20 px plus half the options height from the
		// bottom. With a width of 100 and an options height of 60, that gives (60, 50).
		googleButton2DPos = new Vector2( 10+googleButtonSize.width/2 , 20+optionsButtonSize.height/2);
		newPos = new Vector3(googleButton2DPos.x, googleButton2DPos.y, googleButton.transform.localPosition.z);
		// The button's local z serves as the depth for ScreenToWorldPoint. InverseTransformPoint
		// then turns the world point into camera space, so the resulting localPosition is correct
		// only when the button is a child of the camera.
		newPos = Camera.main.ScreenToWorldPoint(newPos);
		newPos = Camera.main.transform.InverseTransformPoint(newPos);
		googleButton.transform.localPosition = newPos;
		
		// Bottom-right anchor: x is the screen width less 10 px less half the options width, so
		// the more and options buttons share one column centre. With a screen width of 800 and an
		// options width of 120, x is 730.
		moreButton2DPos = new Vector2(screenWidth - 10 - optionsButtonSize.width/2, 10+googleButtonSize.height/2);
		newPos = new Vector3(moreButton2DPos.x, moreButton2DPos.y, moreButton.transform.localPosition.z);
		newPos = Camera.main.ScreenToWorldPoint(newPos);
		newPos = Camera.main.transform.InverseTransformPoint(newPos);
		moreButton.transform.localPosition = newPos;
		
		
		// Stacked above the more button: each centre moves up by a 2 px gap plus the options
		// height.
		optionsButton2DPos = new Vector2( moreButton2DPos.x , moreButton2DPos.y+2+optionsButtonSize.height);
		newPos = new Vector3(optionsButton2DPos.x, optionsButton2DPos.y, optionsButton.transform.localPosition.z);
		newPos = Camera.main.ScreenToWorldPoint(newPos);
		newPos = Camera.main.transform.InverseTransformPoint(newPos);
		optionsButton.transform.localPosition = newPos;
		
		// Stacked above options the same way, moving up by 2 px plus the play height.
		playButton2DPos = new Vector2(optionsButton2DPos.x , optionsButton2DPos.y+ 2 + playButtonSize.height);
		newPos = new Vector3(playButton2DPos.x, playButton2DPos.y, playButton.transform.localPosition.z);
		newPos = Camera.main.ScreenToWorldPoint(newPos);
		newPos = Camera.main.transform.InverseTransformPoint(newPos);
		playButton.transform.localPosition = newPos;

		playUp			= Instantiate(Resources.Load<Sprite>("Interfete/playUp")) as Sprite;
		playDown		= Instantiate(Resources.Load<Sprite>("Interfete/playDown")) as Sprite;
		optionsUp		= Instantiate(Resources.Load<Sprite>("Interfete/optionsUp")) as Sprite;
		optionsDown		= Instantiate(Resources.Load<Sprite>("Interfete/optionsDown")) as Sprite;
		moreUp			= Instantiate(Resources.Load<Sprite>("Interfete/moreGamesUp")) as Sprite;
		moreDown		= Instantiate(Resources.Load<Sprite>("Interfete/moreGamesDown")) as Sprite;
		googleUp		= Instantiate(Resources.Load<Sprite>("Interfete/googleUp")) as Sprite;
		googleDown		= Instantiate(Resources.Load<Sprite>("Interfete/googleDown")) as Sprite;
		
		// All four buttons start in their up state; Update switches them to down only while
		// hovered.
		playButton.GetComponent<SpriteRenderer>().sprite  		= playUp;
		optionsButton.GetComponent<SpriteRenderer>().sprite     = optionsUp;
		moreButton.GetComponent<SpriteRenderer>().sprite  		= moreUp;
		googleButton.GetComponent<SpriteRenderer>().sprite      = googleUp;
		
		//setting mainTrack
		if (GameObject.Find("SoundDown") == null)
		{
			// Reuses a SoundDown object if one is already in the scene. Otherwise it instantiates
			// one and renames it, because Instantiate names copies with a "(Clone)" suffix and the
			// Find check would never match them again.
			soundDown 	   = Instantiate(Resources.Load("Audio/soundDown")) as GameObject;
			soundDown.gameObject.name = "SoundDown";
		}
		else
		{
			soundDown = GameObject.Find("SoundDown").gameObject;
		}
		
		if (GameObject.Find("SoundUp") == null)
		{
			soundUp 	   = Instantiate(Resources.Load("Audio/soundUp")) as GameObject;
			soundUp.gameObject.name = "SoundUp";
		}
		else
		{
			soundUp = GameObject.Find("SoundUp").gameObject;
		}
		
		if (GameObject.Find("MainTrack") == null)
		{
			// Same find-or-create rule for the music object, so reopening this scene does not
			// stack extra copies.
			mainTrack 	   = Instantiate(Resources.Load("mainTrack")) as GameObject;
			mainTrack.name = "MainTrack";
		}
		else
		{
			mainTrack = GameObject.Find("MainTrack");
		}
		
		// First run is detected only by a missing LevelsDone key; when it exists, none of the
		// other first-run keys below are written.
		if (PlayerPrefs.HasKey("LevelsDone"))
		{
			Debug.Log("has levels");
		}
		else
		{
			Debug.Log("first run");
			
			// Holds 21 entries, the same count stored under NrOfLevels below; only the first entry
			// is set to 1.
			int[] LevelsDone = new int[21];
			for (int i = 0; i < LevelsDone.Length; i++)
			{
				LevelsDone[i] = 0 ; 
			}
			
			LevelsDone[0] = 1;
			PlayerPrefsX.SetIntArray("LevelsDone",LevelsDone);	
			
			int[] Cars = new int[3];
			for (int i = 0 ; i < Cars.Length ; i++)
			{
				Cars[i] = 0 ; 
			}
			// Only the first of the three Cars entries starts at 1.
			Cars[0] = 1 ; 
			
			
			PlayerPrefsX.SetIntArray("Cars" , Cars);
			
			
			// The LevelsDone array is reused after it has already been passed to SetIntArray: its
			// first entry goes back to 0, and the all-zero array is stored as HighScores.
			LevelsDone[0] = 0;
			PlayerPrefsX.SetIntArray("HighScores" , LevelsDone);
			
		}
		// Checked on its own, so saves that already have LevelsDone but lack this key also get it.
		if (!PlayerPrefs.HasKey("NrOfLevels"))
		{
			PlayerPrefs.SetInt("NrOfLevels" , 21);
		}
	}
	
	
	/// <summary>
	/// Projects all eight corners of the renderer's world-space bounding box to screen points and
	/// returns the smallest pixel rect that encloses them. Converting to Vector2 drops the depth.
	/// The object must have a renderer.
	/// </summary>
	private Rect GUIRectWithObject(GameObject go) 
	{
		Vector3 cen 	= go.renderer.bounds.center;
		Vector3 ext 	= go.renderer.bounds.extents;
		
		Vector2[] extentPoints = 
		{ 
			Camera.main.WorldToScreenPoint(new Vector3(cen.x-ext.x, cen.y-ext.y, cen.z-ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x+ext.x, cen.y-ext.y, cen.z-ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x-ext.x, cen.y-ext.y, cen.z+ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x+ext.x, cen.y-ext.y, cen.z+ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x-ext.x, cen.y+ext.y, cen.z-ext.z)), 
			Camera.main.WorldToScreenPoint(new Vector3(cen.x+ext.x, cen.y+ext.y, cen.z-ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x-ext.x, cen.y+ext.y, cen.z+ext.z)), 
			Camera.main.WorldToScreenPoint(new Vector3(cen.x+ext.x, cen.y+ext.y, cen.z+ext.z))
		};
		
		// Min and max start at the first corner, and the loop widens them per axis. For corners
		// spanning x 100..180 and y 40..90, the result is Rect(100, 40, 80, 50).
		Vector2 min = extentPoints[0];
		Vector2 max = extentPoints[0];
		
		foreach (Vector2 v in extentPoints) 
		{
			min = Vector2.Min(min, v);
			max = Vector2.Max(max, v);
		}
 		return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
	}
	
	void Update () 
	{
		RaycastHit hit = new RaycastHit();
		// Only the nearest collider along the mouse ray counts, so each button needs a collider
		// and its tag to be recognised.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
			// Each tag test is independent: every button not under the pointer is reset to its up
			// sprite in any frame where something is hit.
			if (hit.transform.gameObject.tag == "playButtonTitleScreen")
			{
				playHit = true;
				playButton.GetComponent<SpriteRenderer>().sprite = playDown;
			}
			else
			{
				playHit = false;
				playButton.GetComponent<SpriteRenderer>().sprite = playUp;
			}
			
			if (hit.transform.gameObject.tag == "optionsTitleScreen")
			{
				optionsHit = true;
				optionsButton.GetComponent<SpriteRenderer>().sprite = optionsDown;
			}
			else
			{
				optionsHit = false;
				optionsButton.GetComponent<SpriteRenderer>().sprite = optionsUp;
			}
			
			if (hit.transform.gameObject.tag == "moreTitleScreen")
			{
				moreHit = true;
				moreButton.GetComponent<SpriteRenderer>().sprite = moreDown;
			}
			else
			{
				moreHit = false;
				moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;
			}
			
			if (hit.transform.gameObject.tag == "googleTitleScreen")
			{
				googleHit = true;
				googleButton.GetComponent<SpriteRenderer>().sprite = googleDown;
			}
			else
			{
				googleHit = false;
				googleButton.GetComponent<SpriteRenderer>().sprite = googleUp;
			}
			
			if (hit.transform.gameObject.tag == "yesButton")
			{
				yesHit = true;
				if (exitScreenShown)
				{
					// The dialog is instantiated anew each time it opens, so its Yes and No
					// children are looked up again on every use.
					yesButton = exitScreen.transform.FindChild("YesButton").gameObject;
					yesButton.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f,0.5f);
				}
				else
				{
					yesButton = exitScreen.transform.FindChild("YesButton").gameObject;
					yesButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				}
			}
			else
			{
				yesHit = false;
				if (exitScreenShown)
				{
					yesButton = exitScreen.transform.FindChild("YesButton").gameObject;
					yesButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				}
			}
			
			if (hit.transform.gameObject.tag == "noButton")
			{
				noHit = true;
				if (exitScreenShown)
				{
					noButton = exitScreen.transform.FindChild("NoButton").gameObject;
					noButton.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f,0.5f);
				}
			}
			else
			{
				noHit = false;
				if (exitScreenShown)
				{
					noButton = exitScreen.transform.FindChild("NoButton").gameObject;
					noButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				}
			}
			
			if (hit.transform.gameObject.tag == "closeButton")
			{
				closeHit = true;
				closeButton.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f,1);
			}
			else
			{
				closeHit = false;
			}
			
			if (hit.transform.gameObject.tag == "musicButton")
			{
				musicHit = true;
				Debug.Log("hit");
			}
			else
			{
				musicHit = false;
			}
			
			if (hit.transform.gameObject.tag == "soundFxButton")
			{
				soundHit = true;
			}
			else
			{
				soundHit = false;
			}
		}
		else
		{
			// Nothing was hit, so every flag clears and every visual is restored; a release over
			// empty space then triggers nothing.
			playHit 	= false;
 			optionsHit 	= false;
			moreHit 	= false;
			googleHit 	= false;
			
			yesHit		= false;
			noHit		= false;
			closeHit 	= false;
			musicHit 	= false;
			soundHit 	= false;
			
			playButton.GetComponent<SpriteRenderer>().sprite  	= playUp;
			optionsButton.GetComponent<SpriteRenderer>().sprite = optionsUp;
			moreButton.GetComponent<SpriteRenderer>().sprite  	= moreUp;
			googleButton.GetComponent<SpriteRenderer>().sprite  = googleUp;


			if (exitScreenShown)
			{
				yesButton = exitScreen.transform.FindChild("YesButton").gameObject;
				yesButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				noButton = exitScreen.transform.FindChild("NoButton").gameObject;
				noButton.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
			}
		}
		
		//if buttons was hit
		if (playHit && Input.GetButtonUp("Fire1") && !exitScreenShown && loadingScreen == null)
		{
			// Actions fire only in the frame Fire1 is released over a hovered target. Earlier
			// branches take precedence, so at most one action runs per frame.
			if (loadingScreen == null && loadingScreen == null)
			{
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
				// Parenting to the camera keeps the loading screen in view. The target scene was
				// set on CustomTween in Start.
				loadingScreen = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
				loadingScreen.transform.parent = Camera.main.transform;
			}
		}
		else if (moreHit && Input.GetButtonUp("Fire1") && !exitScreenShown && loadingScreen == null && loadingScreen == null)
		{
			Application.OpenURL("http://www.racegames.example");
		    GA.API.Design.NewEvent("MoreGames TitleScreen");
		}
		else if (googleHit && Input.GetButtonUp("Fire1") && !exitScreenShown && loadingScreen == null && loadingScreen == null)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racegame");
		    GA.API.Design.NewEvent("Google Play");
		}
		else if (optionsHit && Input.GetButtonUp("Fire1") && !exitScreenShown && loadingScreen == null)
		{
			
			// Opening options hides the play and options buttons; the more and google buttons stay
			// visible.
			optionsShown = true;
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			
			playButton.GetComponent<SpriteRenderer>().enabled 	 = false;
			optionsButton.GetComponent<SpriteRenderer>().enabled = false;
			
			optionsObj = Instantiate(Resources.Load("Interfete/OptionsScreen")) as GameObject;
			
			optionsObj.transform.parent = gameObject.transform;
			
			// Cached from the new instance; the close branch below destroys that same instance
			// through optionsObj.
			closeButton = optionsObj.transform.FindChild("CloseButton").gameObject;
			
			// If a MusicOn value is saved, the CheckedMusic checkmark is shown or hidden to match
			// it. If not, 1 is stored and the checkmark keeps its prefab state.
			if (PlayerPrefs.HasKey ("MusicOn"))
			{
				checkedOption = GameObject.Find("CheckedMusic");
				
				if (PlayerPrefs.GetInt("MusicOn") == 0)
				{
					checkedOption.GetComponent<SpriteRenderer>().enabled = false;
				}
				else
				{
					checkedOption.GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			else
			{
				PlayerPrefs.SetInt("MusicOn" ,  1);
			}
			
			if (PlayerPrefs.HasKey ("SoundFxOn"))
			{
				
				checkedOption = GameObject.Find("CheckedSound");
				
				if (PlayerPrefs.GetInt("SoundFxOn") == 0)
				{
					checkedOption.GetComponent<SpriteRenderer>().enabled = false;
				}
				else
				{
					checkedOption.GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			else
			{
				PlayerPrefs.SetInt("SoundFxOn" ,  1);
			}
		}
		else if (closeHit && Input.GetButtonUp("Fire1") && loadingScreen == null)
		{
			Destroy(optionsObj);
			optionsShown = false;
			playButton.GetComponent<SpriteRenderer>().enabled 	 = true;
			optionsButton.GetComponent<SpriteRenderer>().enabled = true;
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();

		}
		else if (musicHit && Input.GetButtonUp("Fire1"))
		{
			
			// The toggle reads the checkmark's visibility, not the saved value; both flip
			// together, so they stay paired.
			checkedOption = GameObject.Find("CheckedMusic");
			
			if (!checkedOption.GetComponent<SpriteRenderer>().enabled)
			{
				checkedOption.GetComponent<SpriteRenderer>().enabled = true;
				PlayerPrefs.SetInt("MusicOn" ,  1);
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			}
			else
			{
				checkedOption.GetComponent<SpriteRenderer>().enabled = false;
				PlayerPrefs.SetInt("MusicOn" ,  0);
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			}
		}
		else if (soundHit && Input.GetButtonUp("Fire1") && loadingScreen == null)
		{
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			// Same toggle as music, for the SoundFxOn key and the CheckedSound checkmark.
			checkedOption = GameObject.Find("CheckedSound");
			
			if (!checkedOption.GetComponent<SpriteRenderer>().enabled)
			{
				checkedOption.GetComponent<SpriteRenderer>().enabled = true;
				PlayerPrefs.SetInt("SoundFxOn" ,  1);
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			}
			else
			{
				checkedOption.GetComponent<SpriteRenderer>().enabled = false;
				PlayerPrefs.SetInt("SoundFxOn" ,  0);
				soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			}
		}
		else if (yesHit && Input.GetButtonUp("Fire1") && loadingScreen == null)
		{
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			Application.Quit();
		}
		else if (noHit && Input.GetButtonUp("Fire1") && loadingScreen == null)
		{
			soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
			// No closes the dialog and restores the hidden buttons, which has the same effect as
			// pressing Escape a second time.
			Destroy(exitScreen);
			exitScreenShown = false;
			
			playButton.GetComponent<SpriteRenderer>().enabled 	 = true;
			optionsButton.GetComponent<SpriteRenderer>().enabled = true;
		} 
		else  if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is handled only when no earlier branch fired in this frame.
			ShowExitScreen();
		}   
	}
	
	/// <summary>
	/// If options are open, Escape closes them and never opens the exit dialog. Otherwise Escape
	/// toggles the exit dialog, hiding or restoring the play and options buttons to match.
	/// </summary>
	void ShowExitScreen() 
	{
		if (!optionsShown)
		{
			if (!exitScreenShown)
			{
				// Parented to this object; Update finds its YesButton and NoButton children by
				// name.
				exitScreen = Instantiate(Resources.Load("Interfete/ExitScreen")) as GameObject;
				exitScreen.transform.parent = gameObject.transform;
				
				exitScreenShown = true;
				playButton.GetComponent<SpriteRenderer>().enabled 	 = false;
				optionsButton.GetComponent<SpriteRenderer>().enabled = false;
			}       
			else
			{
				Destroy(exitScreen);
				exitScreenShown = false;
				
				playButton.GetComponent<SpriteRenderer>().enabled 	 = true;
				optionsButton.GetComponent<SpriteRenderer>().enabled = true;
			}
		}
		else
		{
			Destroy(optionsObj);
			optionsShown = false;
			
			playButton.GetComponent<SpriteRenderer>().enabled 	 = true;
			optionsButton.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
}
