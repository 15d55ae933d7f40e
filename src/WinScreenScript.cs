/*
 * Records a won level and runs the win screen's two buttons. Start reads levelNr from the
 * Container on the main camera's parent, updates the LevelsDone, HighScores and Cars arrays
 * through PlayerPrefsX, and shows totalScore. Each frame, Update pins the screen at pos with no
 * rotation and raycasts from the mouse to swap each button between its Up and Down sprite by tag.
 * On a Fire1 release over a button, it plays a sound and creates one LoadingScreen under the
 * camera. General's CustomTween.sceneToLoad starts as LevelSelect, and only the restart button
 * changes it, to the won level's scene.
 */
using UnityEngine;

public class WinScreenScript : MonoBehaviour {

	GameObject container;
	int levelNr;
	int [] levelsDone;
	int [] highScores;
	int [] cars;

	// Set by Container when it shows the screen, before Start.
	public int totalScore;

	bool mainMenuHit = false;
	GameObject mainMenuObj;
	Sprite mainMenuUp;
	Sprite mainMenuDown;
	GameObject soundDown;

	public Vector3 pos;

	bool restartHit = false;
	GameObject restartObj;
	Sprite restartUp;
	Sprite restartDown;

	GameObject loadingScreen;

	GameObject general;

	// Use this for initialization
	void Start () {

		general = GameObject.Find("General").gameObject;
		general.GetComponent<CustomTween>().sceneToLoad = "LevelSelect";
		// The main camera must have a parent, because that parent carries the Container read
		// below.
		container = Camera.main.transform.parent.gameObject;

		mainMenuUp = Instantiate(Resources.Load<Sprite>("Interfete/mainmenuUp")) as Sprite;
		mainMenuDown = Instantiate(Resources.Load<Sprite>("Interfete/mainmenuDown")) as Sprite;

		mainMenuObj = transform.FindChild("MainMenuButton").gameObject;
		soundDown = GameObject.Find("SoundDown").gameObject;

		restartObj = transform.FindChild("RestartButton").gameObject;
		restartUp = Instantiate(Resources.Load<Sprite>("Interfete/restartUp")) as Sprite;
		restartDown = Instantiate(Resources.Load<Sprite>("Interfete/restartDown")) as Sprite;

		levelNr = container.GetComponent<Container>().levelNr;

		// Winning level N unlocks level N+1: LevelsDone counts from 0, so its slot is levelNr.
		levelsDone = PlayerPrefsX.GetIntArray("LevelsDone");
		if(levelNr < levelsDone.Length)
		{
			levelsDone[levelNr] = 1;
			PlayerPrefsX.SetIntArray("LevelsDone", levelsDone);
		}

		highScores = PlayerPrefsX.GetIntArray("HighScores");
		// HighScores counts levels from 1, unlike LevelsDone, so a win on level 3 writes slot 2.
		// Only a strictly higher score is saved.
		if(totalScore > highScores[levelNr - 1])
		{
			highScores[levelNr - 1] = totalScore;
			PlayerPrefsX.SetIntArray("HighScores", highScores);
		}

		// The second car comes with level 7, the third with level 14.
		cars = PlayerPrefsX.GetIntArray("Cars");
		// Car flags are only ever set, never cleared. A win below level 7 saves nothing, and a win
		// on level 10 sets slot 1 only.
		if(levelNr >= 7)
		{
			cars[1] = 1;
			if(levelNr >= 14)
			{
				cars[2] = 1;
			}
			PlayerPrefsX.SetIntArray("Cars", cars);
		}

		transform.FindChild("TotalScore").gameObject.GetComponent<TextMesh>().text = totalScore.ToString();
	}
	
	// Update is called once per frame
	void Update () {

		transform.localPosition = pos;
		transform.localEulerAngles = new Vector3(0, 0, 0);
		
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		// The sprite state is rebuilt from this frame's hit alone, so moving off a button turns it
		// back to its Up sprite.
		if (Physics.Raycast (ray, out hit))
		{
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
			// The loadingScreen check lets only the first release create a loading screen, and
			// later clicks on either button do nothing.
			if(Input.GetButtonUp("Fire1") && loadingScreen == null)
			{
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

				// For levelNr 5 this is Level5.
				general.GetComponent<CustomTween>().sceneToLoad = "Level" + levelNr.ToString();

				loadingScreen =  Instantiate(Resources.Load("LoadingScreen")) as GameObject;
				loadingScreen.transform.parent = Camera.main.transform;
			}
		}

	}

}
