using UnityEngine;

public class Container : MonoBehaviour
{
    #region Variables

    private GameObject bot1;

    private Vector3 carPos;

    private GameObject myCar;

    private Vector3 botPos;

    private GameObject[] botsArray;

    private int lane;

    private GameObject lane1;

    private GameObject lane2;

    private GameObject lane3;

    private GameObject lane4;

    private Component botComponent;

    private bool botsCreated;

    private float maxBotZ = 200;

    private float minBotZ = 20;

    private float zBotPos = 100;

    //New Target Behavior

    public int nrOfTargets;

    public float[] distances;

    private int currentTarget = 0;

    private float distRun;

    private bool hasTarget = false;

    private float lastDist;

    private GameObject target;

    private float maxTargetZ = 400f;

    public bool gameOver = false, gameDone = false;

    private bool quitUpdate = false;

    private double distToShow;

    private float distBetweenCarAndTarget;

    //Health

    public float healthFrequency = 400;

    public float healthFrequencyRandomness = 50;

    private GameObject healthObj;

    private int currentHealth = 1;

    private bool healthGenerated = false;

    //Slow Down

    private GameObject targetCollider;

    private GameObject targetIndicator;

    private Vector3 initTargetIndicatorPos;

    private string botString;

    private int botNumber;

    //Score

    public float scoreForTarget = 1000f;

    //Bot creation

    public int nrOfBots = 1;

    public int nrOfPossibleBots = 2;

    private float prizeForBot = 500;

    public Color[] colors;

    public int newColor;

    //Management

    private string carName;

    public string containerName = string.Empty;

    public int playingCar = 1;

    public bool gamePaused = false;

    //Level Number

    public int levelNr;

    //GUI Elements

    private GameObject targetsLeftGUI;

    private GameObject distanceToTargetGUI;

    private GameObject distanceGUI;

    private GameObject winScreen;

    private bool winscreenShown;

    private GameObject lostScreen;

    private bool lostScreenShown;

    private int targetsToShow;

    private GameObject newTargetMessage;

    private GameObject awesomeMessage;

    private GameObject scoreForHit;

    //Tutorial Messages

    private bool acceleratingShown;

    private bool brakingShown;

    private bool healthShown;

    private bool newHealthShown;

    private bool newTargetHitShown;

    private bool targetsNrShown;

    private bool nextTargetInShown;

    private bool distanceShown;

    private bool tiltShown;

    public bool canContinueTutorial = true;

    private GameObject newSound;

    private GameObject moreButton;

    private Rect moreButtonSize;

    private Vector2 moreButton2DPos;

    private Sprite moreUp;

	private Sprite moreDown;

	private bool moreHit = false;

    #endregion

    void Start()
    {
        moreButton = GameObject.Find("MoreGames").gameObject;

        moreUp = Instantiate(Resources.Load<Sprite>("Interfete/moreGamesUp")) as Sprite;

 	    moreDown = Instantiate(Resources.Load<Sprite>("Interfete/moreGamesDown")) as Sprite;



        if (PlayerPrefs.HasKey("AcceleratingShown"))
        {
            if (PlayerPrefs.GetInt("AcceleratingShown") == 0)
            {
                acceleratingShown = false;
            }
            else
            {
                acceleratingShown = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("AcceleratingShown", 0);
            acceleratingShown = false;
        }
       
        if (PlayerPrefs.HasKey("BrakingShown"))
        {
            if (PlayerPrefs.GetInt("BrakingShown") == 0)
            {
                brakingShown = false;
            }
            else
            {
                brakingShown = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("BrakingShown", 0);
            brakingShown = false;
        }
       
        if (PlayerPrefs.HasKey("HealthInfoShown"))
        {
            if (PlayerPrefs.GetInt("HealthInfoShown") == 0)
            {
                healthShown = false;
            }
            else
            {
                healthShown = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("HealthInfoShown", 0);
            healthShown = false;
        }

        if (PlayerPrefs.HasKey("NewHealthShown"))
        {
            if (PlayerPrefs.GetInt("NewHealthShown")== 0)
            {
                newHealthShown = false;
            }
            else
            {
                newHealthShown = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("NewHealthShown", 0);
            newHealthShown = false;
        }
       
        if (PlayerPrefs.HasKey("TargetsNrShown"))
        {
            if (PlayerPrefs.GetInt("TargetsNrShown") == 0)
            {
                targetsNrShown = false;
            }
            else
            {
                targetsNrShown = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("TargetsNrShown", 0);
            targetsNrShown = false;
        }
        
        if (PlayerPrefs.HasKey("DistanceShown"))
        {
            if (PlayerPrefs.GetInt("DistanceShown") == 0)
            {
                distanceShown = false;
            }
            else
            {
                distanceShown = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("DistanceShown", 0);
            distanceShown = false;
        }

        if (PlayerPrefs.HasKey("TiltShown"))
        {
            if (PlayerPrefs.GetInt("TiltShown") == 0)
            {
                tiltShown = false;
            }
            else
            {
                tiltShown = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("TiltShown", 0);
            tiltShown = false;
        }
        
        if (PlayerPrefs.HasKey("NewTargetHitShown"))
        {
            if (PlayerPrefs.GetInt("NewTargetHitShown") == 0)
            {
                newTargetHitShown = false;
            }
            else
            {
                newTargetHitShown = true;
            }
        } 
        else
        {
            PlayerPrefs.SetInt("NewTargetHitShown", 0);
            newTargetHitShown = false;
        }

        playingCar = PlayerPrefs.GetInt("CurrentCar");

        carName = "PlayerCar" + playingCar.ToString();
        myCar = GameObject.Find(carName);

        PlayerPrefs.SetInt("LevelNr", levelNr);

        Time.timeScale = 1;

        switch (playingCar)
        { 
            case 1:
                Destroy(GameObject.Find ("PlayerCar2"));
                Destroy(GameObject.Find("PlayerCar3"));
                Destroy(Camera.main.transform.FindChild("engineIdleC2").gameObject);
                Destroy(Camera.main.transform.FindChild("engineIdleC3").gameObject);
                break;
            case 2:
                Destroy(GameObject.Find("PlayerCar1"));
                Destroy(GameObject.Find("PlayerCar3"));
                Destroy(Camera.main.transform.FindChild("engineIdleC1").gameObject);
                Destroy(Camera.main.transform.FindChild("engineIdleC3").gameObject);
                break;
            case 3:
                Destroy(GameObject.Find("PlayerCar1"));
                Destroy(GameObject.Find("PlayerCar2"));
                Destroy(Camera.main.transform.FindChild("engineIdleC1").gameObject);
                Destroy(Camera.main.transform.FindChild("engineIdleC2").gameObject);
                break;
        }

        myCar.GetComponent<CarController>().containerName = this.containerName;

        lane1 = GameObject.Find("Lane1");
        lane2 = GameObject.Find("Lane2");
        lane3 = GameObject.Find("Lane3");
        lane4 = GameObject.Find("Lane4");

        targetIndicator = GameObject.Find("TargetIndicator");
        initTargetIndicatorPos = targetIndicator.transform.localPosition;

        targetIndicator.renderer.enabled = false;

        botsArray = new GameObject[nrOfBots];

        for (int i = 0; i < botsArray.Length; i++)
        {
            CreateBot(i);
        }

        botsCreated = true;

        zBotPos = 100f;

        healthFrequency = Random.Range(healthFrequency - healthFrequencyRandomness, healthFrequency);

        targetsLeftGUI = GameObject.Find("TargetsLeft");
        distanceToTargetGUI = GameObject.Find("DistanceToTarget");

        targetsToShow = nrOfTargets - currentTarget;

        targetsLeftGUI.GetComponent<TextMesh>().text = targetsToShow.ToString();
        distanceGUI = GameObject.Find("Distance");

        PlayerPrefs.SetInt("FirstRun", 0);

	}

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            gamePaused = true;
        }
        else if (!pauseStatus)
        {
            gamePaused = false;
        }
    }

    private void FirstRun()
    {
        if (!acceleratingShown)
        {
            acceleratingShown = true;
            PlayerPrefs.SetInt("AcceleratingShown", 1);
            GameObject tutorialObj1 = Instantiate(Resources.Load("Interfete/Tutorial/TapAccel")) as GameObject;
            tutorialObj1.transform.parent = Camera.main.transform;
            tutorialObj1.transform.localPosition = new Vector3(0f, 0f, 4f);
            tutorialObj1.transform.localScale = tutorialObj1.GetComponent<Tutorial>().thisScale;
            tutorialObj1.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            canContinueTutorial = false;
            Time.timeScale = 0.0f;
        }
        else if (!brakingShown && canContinueTutorial && myCar.GetComponent<CarController>().speed > (myCar.GetComponent<CarController>().maxSpeed / 2))
        {
            brakingShown = true;
            PlayerPrefs.SetInt("BrakingShown", 1);
            GameObject tutorialObj2 = Instantiate(Resources.Load("Interfete/Tutorial/TapBrake")) as GameObject;
            tutorialObj2.transform.parent = Camera.main.transform;
            tutorialObj2.transform.localPosition = tutorialObj2.GetComponent<Tutorial>().pos;
            tutorialObj2.transform.localScale = tutorialObj2.GetComponent<Tutorial>().thisScale;
            tutorialObj2.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            canContinueTutorial = false;
            Time.timeScale = 0.0f;
        }
        else if (!healthShown && canContinueTutorial && myCar.GetComponent<CarController>().health < myCar.GetComponent<CarController>().maxHealth)
        {
            healthShown = true;
            PlayerPrefs.SetInt("HealthInfoShown", 1);
            GameObject tutorialObj3 = Instantiate(Resources.Load("Interfete/Tutorial/HealthInfo")) as GameObject;
            tutorialObj3.transform.parent = GameObject.Find("PanelRight").gameObject.transform;
            tutorialObj3.transform.localPosition = tutorialObj3.GetComponent<Tutorial>().pos;
            tutorialObj3.transform.localScale = tutorialObj3.GetComponent<Tutorial>().thisScale;
            tutorialObj3.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            tutorialObj3.transform.FindChild("sageata").gameObject.GetComponent<PanelArrow>().StartMoving();
            canContinueTutorial = false;
            Time.timeScale = 0.0001f;
        }
        else if (!newHealthShown && healthGenerated && (healthObj.transform.localPosition.z - myCar.transform.localPosition.z) < 20)
        {
            newHealthShown = true;
            PlayerPrefs.SetInt("NewHealthShown", 1);
            GameObject tutorialObj4 = Instantiate(Resources.Load("Interfete/Tutorial/NewHealthInfo")) as GameObject;
            tutorialObj4.transform.parent = Camera.main.transform;
            tutorialObj4.transform.localPosition = tutorialObj4.GetComponent<Tutorial>().pos;
            tutorialObj4.transform.localScale = tutorialObj4.GetComponent<Tutorial>().thisScale;
            tutorialObj4.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            tutorialObj4.transform.FindChild("sageata").gameObject.GetComponent<PanelArrow>().StartMoving();
            canContinueTutorial = false;
            Time.timeScale = 0.0001f;
        }
        else if (!targetsNrShown && newHealthShown && healthGenerated)
        {
            targetsNrShown = true;
            PlayerPrefs.SetInt("TargetsNrShown", 1);
            GameObject tutorialObj5 = Instantiate(Resources.Load("Interfete/Tutorial/TargetsInfo")) as GameObject;
            tutorialObj5.transform.parent = Camera.main.transform;
            tutorialObj5.transform.localPosition = tutorialObj5.GetComponent<Tutorial>().pos;
            tutorialObj5.transform.localScale = tutorialObj5.GetComponent<Tutorial>().thisScale;
            tutorialObj5.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            tutorialObj5.transform.FindChild("sageata").gameObject.GetComponent<PanelArrow>().StartMoving();
            canContinueTutorial = false;
            Time.timeScale = 0.0001f;
        }
        else if (!newTargetHitShown && hasTarget && (target.transform.localPosition.z - myCar.transform.localPosition.z) < 15)
        {
            newTargetHitShown = true;
            PlayerPrefs.SetInt("NewTargetHitShown", 1);
            GameObject tutorialObj6 = Instantiate(Resources.Load("Interfete/Tutorial/HitTarget")) as GameObject;
            tutorialObj6.transform.parent = Camera.main.transform;
            tutorialObj6.transform.localPosition = tutorialObj6.GetComponent<Tutorial>().pos;
            tutorialObj6.transform.localScale = tutorialObj6.GetComponent<Tutorial>().thisScale;
            tutorialObj6.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            tutorialObj6.transform.FindChild("sageata").gameObject.GetComponent<PanelArrow>().StartMoving();
            canContinueTutorial = false;
            Time.timeScale = 0.0001f;
        }
        else if (!distanceShown && targetsNrShown && newTargetHitShown && hasTarget && Mathf.Abs(myCar.transform.localPosition.z - target.transform.localPosition.z) > 20)
        {
            distanceShown = true;
            PlayerPrefs.SetInt("DistanceShown", 1);
            GameObject tutorialObj7 = Instantiate(Resources.Load("Interfete/Tutorial/DistanceInfo")) as GameObject;
            tutorialObj7.transform.parent = Camera.main.transform;
            tutorialObj7.transform.localPosition = tutorialObj7.GetComponent<Tutorial>().pos;
            tutorialObj7.transform.localScale = tutorialObj7.GetComponent<Tutorial>().thisScale;
            tutorialObj7.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            tutorialObj7.transform.FindChild("sageata").gameObject.GetComponent<PanelArrow>().StartMoving();
            canContinueTutorial = false;
            Time.timeScale = 0.0001f;
        }

        else if (!tiltShown && acceleratingShown && brakingShown && canContinueTutorial)
        {
            tiltShown = true;
            PlayerPrefs.SetInt("TiltShown", 1);
            GameObject tutorialObj8 = Instantiate(Resources.Load("Interfete/Tutorial/TiltDevice")) as GameObject;
            tutorialObj8.transform.parent = Camera.main.transform;
            tutorialObj8.transform.localPosition = tutorialObj8.GetComponent<Tutorial>().pos;
            tutorialObj8.transform.localScale = tutorialObj8.GetComponent<Tutorial>().thisScale;
            tutorialObj8.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            canContinueTutorial = false;
            Time.timeScale = 0.0f;
        }

    }

    void clickMoreGames()
    {
        RaycastHit hit;	
        hit = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
		{
			if(hit.transform.gameObject.tag == "moreButtonLevel")
			{ 
				moreHit = true;
				moreButton.GetComponent<SpriteRenderer>().sprite = moreDown;
			} 
			else 
			{
				moreHit = false;
				moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;
			}
		} 
		else 
		{
			moreHit = false;
			moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;
		}

		if (moreHit && Input.GetButtonUp("Fire1"))
		{
			Application.OpenURL("http://www.moregames.example");
            GA.API.Design.NewEvent("MoreGames InGame");
		}
    }

	void FixedUpdate()
	{
		#if UNITY_WEBPLAYER
			clickMoreGames();
		#endif

        if (!acceleratingShown || !brakingShown || !healthShown || !newHealthShown || !newTargetHitShown || !targetsNrShown || !distanceShown)
        {
            FirstRun();
        }

        if (!gamePaused)
        {
            if (!quitUpdate)
            {
                if (myCar.GetComponent<CarController>().health <= 0f)
                {
                    gameOver = true;
                    quitUpdate = true;
                    DoGameOver();
                }

                if (!gameOver && !gameDone)
                {
                    //Target behavior control
                    if (!hasTarget)
                    {
                        distRun = myCar.GetComponent<CarController>().distanceRun;

                        distToShow = Mathf.Abs(distRun - lastDist - distances[currentTarget]);

                        distanceGUI.GetComponent<TextMesh>().text = distToShow.ToString("F0");

                        if ((distRun - lastDist) >= distances[currentTarget] && acceleratingShown && brakingShown && healthShown && newHealthShown && targetsNrShown)
                        {
                            CreateTarget();
                            hasTarget = true;
                        }
                    }
                    else
                    {
                        if (target.GetComponent<CarController>().health > 0f)
                        {
                            distBetweenCarAndTarget = Mathf.Abs(myCar.transform.localPosition.z - target.transform.localPosition.z);

                            distanceGUI.GetComponent<TextMesh>().text = distBetweenCarAndTarget.ToString("F0");

                            if (distBetweenCarAndTarget >= maxTargetZ)
                            {
                                Camera.main.GetComponent<CameraController>().slowDown.renderer.enabled = false;
                                Destroy(target);
                                gameOver = true;
                                quitUpdate = true;
                                hasTarget = false;
                                distanceToTargetGUI.GetComponent<TextMesh>().text = string.Empty;
                                distanceGUI.GetComponent<TextMesh>().text = string.Empty;
                                DoGameOver();
                            }

                            if (target != null)
                            {
                                if (distBetweenCarAndTarget >= maxTargetZ / 2 && target.transform.localPosition.z < myCar.transform.localPosition.z && myCar.GetComponent<CarController>().speed > 40)
                                {
                                    Camera.main.GetComponent<CameraController>().slowDown.renderer.enabled = true;
                                }
                                else
                                {
                                    Camera.main.GetComponent<CameraController>().slowDown.renderer.enabled = false;
                                }

                                if (target.transform.localPosition.z < (myCar.transform.localPosition.z - 10))
                                {
                                    if (target.GetComponent<CarController>().maxSpeed <= target.GetComponent<CarController>().lastMaxSpeed)
                                    {
                                        target.GetComponent<CarController>().maxSpeed += 50f;
                                    }

                                    if (!targetIndicator.renderer.enabled)
                                    {
                                        targetIndicator.renderer.enabled = true;
                                    }

                                    targetIndicator.transform.localPosition = new Vector3(target.transform.localPosition.x / 2, initTargetIndicatorPos.y, targetIndicator.transform.localPosition.z);
                                }
                                else
                                {
                                    target.GetComponent<CarController>().maxSpeed = target.GetComponent<CarController>().lastMaxSpeed;
                                    targetIndicator.renderer.enabled = false;
                                }
                            }
                        }
                        else //destroyarea targetului
                        {
                            destroyTarget();
                        }

                    }

                    if (botsCreated)
                    {
                        carPos = myCar.transform.localPosition;

                        for (int i = 0; i < botsArray.Length; i++)
                        {
                            if (botsArray[i].GetComponent<CarController>().carIsBot)
                            {
                                if (!botsArray[i].GetComponent<CarController>().carIsTarget)
                                {
                                    if (botsArray[i].transform.localPosition.z > (carPos.z + maxBotZ) || (botsArray[i].transform.localPosition.z + minBotZ + zBotPos) < carPos.z)
                                    {
                                        Destroy(botsArray[i]);
                                        CreateBot(i);
                                    }
                                }


                                if (botsArray[i].GetComponent<CarController>().health <= 0)
                                {
                                    botsArray[i].GetComponent<CarController>().stopBot = true;
                                    botsArray[i].GetComponent<CarController>().destroyThis = true;

                                    if (botsArray[i].GetComponent<CarController>().canBeDestroyed)
                                    {
                                        Destroy(botsArray[i]);
                                        myCar.GetComponent<CarController>().totalScore += prizeForBot;

                                        if (awesomeMessage == null)
                                        {
                                            awesomeMessage = Instantiate(Resources.Load("InGame/AwesomeMessage")) as GameObject;
                                            awesomeMessage.transform.parent = Camera.main.transform;
                                            awesomeMessage.transform.localPosition = awesomeMessage.GetComponent<AwesomeMessage>().pos;
                                            awesomeMessage.transform.localEulerAngles = new Vector3(0, 0, 0);
                                            awesomeMessage.GetComponent<AwesomeMessage>().canAnimate = true;
                                        }

                                        scoreForHit = Instantiate(Resources.Load("Effects/ScoreForHit")) as GameObject;
                                        scoreForHit.GetComponent<ScoreForHit>().value = prizeForBot;
                                        scoreForHit.GetComponent<GUIText>().fontSize += 10;
                                        scoreForHit.GetComponent<ScoreForHit>().commonHit = false;

                                        newSound = Instantiate(Resources.Load("Audio/superbSound")) as GameObject;
                                        newSound.GetComponent<InGameSounds>().PlaySound();

                                        CreateBot(i);
                                    }
                                }
                            }
                        }
                    }

                    //healthul area

                    if (!healthGenerated)
                    {
                        if (myCar.GetComponent<CarController>().distanceRun >= (currentHealth * healthFrequency) && acceleratingShown && brakingShown && healthShown)
                        {
                            CreateHealth();
                            currentHealth++;
                            myCar.GetComponent<CarController>().healthObj = healthObj;
                            healthGenerated = true;
                        }
                    }
                    else if (healthObj != null)
                    {
                        if (healthObj.transform.localPosition.z < (carPos.z - zBotPos / 2))
                        {
                            healthGenerated = false;
                            Destroy(healthObj);
                            myCar.GetComponent<CarController>().healthObj = null;
                        }
                    }
                    else
                    {
                        healthGenerated = false;
                    }

                }
            }
        }

	}

    void destroyTarget()
    {
        if (target.GetComponent<CarController>().collider1.GetComponent<BoxCollider>().enabled)
        {
        }

        if (target.GetComponent<CarController>().collider2.GetComponent<BoxCollider>().enabled)
        {
        }

        if (!target.GetComponent<CarController>().stopBot)
        {
            target.GetComponent<CarController>().stopBot = true;
        }

        if (target.transform.localPosition.z < (myCar.transform.localPosition.z - 5))
        {
            distanceToTargetGUI.GetComponent<TextMesh>().text = "Next Target In:";
            Destroy(target);

            scoreForHit = Instantiate(Resources.Load("Effects/ScoreForHit")) as GameObject;
            scoreForHit.GetComponent<ScoreForHit>().value = scoreForTarget;
            scoreForHit.GetComponent<GUIText>().fontSize += 14;
            scoreForHit.GetComponent<ScoreForHit>().commonHit = false;

            if (awesomeMessage == null)
            {
                awesomeMessage = Instantiate(Resources.Load("InGame/AwesomeMessage")) as GameObject;
                awesomeMessage.transform.parent = Camera.main.transform;
                awesomeMessage.transform.localPosition = awesomeMessage.GetComponent<AwesomeMessage>().pos;
                awesomeMessage.transform.localEulerAngles = new Vector3(0, 0, 0);
                awesomeMessage.GetComponent<AwesomeMessage>().canAnimate = true;
            }

            hasTarget = false;
            currentTarget++;
            lastDist = myCar.GetComponent<CarController>().distanceRun;
            myCar.GetComponent<CarController>().totalScore += scoreForTarget;
            targetsToShow = nrOfTargets - currentTarget;
            targetsLeftGUI.GetComponent<TextMesh>().text = targetsToShow.ToString();

            if (currentTarget == nrOfTargets)
            {
                gameDone = true;
                quitUpdate = true;
                distanceToTargetGUI.GetComponent<TextMesh>().text = string.Empty;
                DoGameDone();
                Debug.Log("Game Done!!!");
            }
            else
            {
                newSound = Instantiate(Resources.Load("Audio/superbSound")) as GameObject;
                newSound.GetComponent<InGameSounds>().PlaySound();
            }
        }
    }

    void DoGameOver()
    {
        lostScreen = Instantiate(Resources.Load("Interfete/LostScreen")) as GameObject;
        lostScreen.transform.parent = Camera.main.transform;
    }

    void DoGameDone()
    {
        winScreen = Instantiate(Resources.Load("Interfete/WinScreen")) as GameObject;
        winScreen.GetComponent<WinScreenScript>().totalScore = (int)myCar.GetComponent<CarController>().totalScore;
        winScreen.transform.parent = Camera.main.transform;
    }

    void CreateHealth()
    { 
        carPos = myCar.transform.localPosition;

        healthObj = Instantiate(Resources.Load("Health")) as GameObject;

        healthObj.GetComponent<HealthScript>().containerName = this.containerName;

        lane = Mathf.RoundToInt(Random.Range(1, 5));

        switch (lane)
        {
            case 1:
                botPos.x = lane1.transform.position.x;
                break;
            case 2:
                botPos.x = lane2.transform.position.x;
                break;
            case 3:
                botPos.x = lane3.transform.position.x;
                break;
            case 4:
                botPos.x = lane4.transform.position.x;
                break;
        }

        botPos.y = healthObj.transform.localPosition.y;
        botPos.z = carPos.z + Random.Range(((zBotPos*2) - 20f), (zBotPos*2));

        healthObj.transform.localPosition = botPos;
    }

    void CreateTarget()
    {
        distanceToTargetGUI.GetComponent<TextMesh>().text = "Distance:";

        carPos = myCar.transform.localPosition;

        botNumber = Mathf.RoundToInt(Random.Range(1, nrOfPossibleBots + 1));
        botString = "Bot" + botNumber.ToString();

        target = Instantiate(Resources.Load(botString)) as GameObject;
        targetCollider = target.transform.Find("Colliders").gameObject;
        targetCollider.transform.Find("Collider2").gameObject.tag = "targetCar";
        target.transform.parent = transform;

        lane = Mathf.RoundToInt(Random.Range(1, 5));

        target.GetComponent<CarController>().carIsBot = true;
        target.GetComponent<CarController>().carIsTarget = true;
        target.GetComponent<CarController>().maxHealth = 80f;
        target.GetComponent<CarController>().health = 80f;
        target.GetComponent<CarController>().maxSpeed = Mathf.Round(Random.Range((myCar.GetComponent<CarController>().maxSpeed - 50), (myCar.GetComponent<CarController>().maxSpeed - 20)));
        target.GetComponent<CarController>().speed = 0f;

        if (target.GetComponent<CarController>().canChangeColor)
        {
            newColor = Mathf.RoundToInt(Random.Range(0, colors.Length));
            target.renderer.materials[target.GetComponent<CarController>().materialElement].SetColor("_Color", colors[newColor]);
        }

        switch (lane)
        {
            case 1:
                botPos.x = lane1.transform.position.x;
                target.GetComponent<CarController>().currentLane = 1;
                target.GetComponent<CarController>().newLane = 1;
                break;
            case 2:
                botPos.x = lane2.transform.position.x;
                target.GetComponent<CarController>().currentLane = 2;
                target.GetComponent<CarController>().newLane = 2;
                break;
            case 3:
                botPos.x = lane3.transform.position.x;
                target.GetComponent<CarController>().currentLane = 3;
                target.GetComponent<CarController>().newLane = 3;
                break;
            case 4:
                botPos.x = lane4.transform.position.x;
                target.GetComponent<CarController>().currentLane = 4;
                target.GetComponent<CarController>().newLane = 4;
                break;
        }

        botPos.y = target.GetComponent<CarController>().yPos;

        botPos.z = carPos.z + ((zBotPos*2));

        if (botsCreated)
        {
            for (int i = 0; i < botsArray.Length; i++)
            {
                if (botsArray[i] != null && botsArray[i].GetComponent<CarController>().currentLane == target.GetComponent<CarController>().currentLane)
                {
                    if (botsArray[i].transform.localPosition.z > (botPos.z - 10) && botsArray[i].transform.localPosition.z < (botPos.z + 10))
                    {
                        if (myCar.GetComponent<CarController>().speed > myCar.GetComponent<CarController>().lastSpeed)
                        {
                            botPos.z = botsArray[i].transform.localPosition.z + 20;
                        }
                        else
                        {
                            botPos.z = botsArray[i].transform.localPosition.z - 20;
                        }
                    }
                }
            }
        }

        target.transform.localPosition = botPos;

        newTargetMessage = Instantiate(Resources.Load("InGame/NewTargetMessage")) as GameObject;
        newTargetMessage.transform.parent = Camera.main.transform;
        newTargetMessage.transform.localPosition = newTargetMessage.GetComponent<NewTargetMessage>().pos;
        newTargetMessage.transform.localEulerAngles = new Vector3(0, 0, 0);

    }

    void CreateBot(int i)
    { 
        carPos = myCar.transform.localPosition;

        botNumber = Mathf.RoundToInt(Random.Range(1, nrOfPossibleBots + 1));
        botString = "Bot" + botNumber.ToString();

        bot1 = Instantiate(Resources.Load(botString)) as GameObject;
        bot1.transform.parent = transform;

        lane = Mathf.RoundToInt(Random.Range(1, 5));

        bot1.GetComponent<CarController>().carIsBot = true;
        bot1.GetComponent<CarController>().carIsTarget = false;
        bot1.GetComponent<CarController>().maxHealth = myCar.transform.GetComponent<CarController>().maxHealth / 5;
        bot1.GetComponent<CarController>().health = myCar.transform.GetComponent<CarController>().maxHealth / 5;
        bot1.GetComponent<CarController>().maxSpeed = Mathf.Round(Random.Range((myCar.GetComponent<CarController>().maxSpeed - 50), (myCar.GetComponent<CarController>().maxSpeed - 20)));
        bot1.GetComponent<CarController>().speed = 0f;
        bot1.GetComponent<CarController>().botID = i + 1;

        if (bot1.GetComponent<CarController>().canChangeColor)
        {
            newColor = Mathf.RoundToInt(Random.Range(0, colors.Length));
            bot1.renderer.materials[bot1.GetComponent<CarController>().materialElement].SetColor("_Color", colors[newColor]);
        }

        switch (lane)
        { 
            case 1:
                botPos.x = lane1.transform.position.x;
                bot1.GetComponent<CarController>().currentLane = 1;
                bot1.GetComponent<CarController>().newLane = 1;
                break;
            case 2:
                botPos.x = lane2.transform.position.x;
                bot1.GetComponent<CarController>().currentLane = 2;
                bot1.GetComponent<CarController>().newLane = 2;
                break;
            case 3:
                botPos.x = lane3.transform.position.x;
                bot1.GetComponent<CarController>().currentLane = 3;
                bot1.GetComponent<CarController>().newLane = 3;
                break;
            case 4:
                botPos.x = lane4.transform.position.x;
                bot1.GetComponent<CarController>().currentLane = 4;
                bot1.GetComponent<CarController>().newLane = 4;
                break;
        }

        botPos.y = bot1.GetComponent<CarController>().yPos;

        if (myCar.GetComponent<CarController>().speed >= myCar.GetComponent<CarController>().lastSpeed)
        {
            if (myCar.GetComponent<CarController>().speed == 0)
            {
                botPos.z = carPos.z - (zBotPos / 4);
            }
            else
            {
                botPos.z = carPos.z + zBotPos;
            }
        }
        else
        {
            botPos.z = carPos.z - (zBotPos / 4);
        }
 
      if (botsCreated)
       {
        for (int a = 0; a < botsArray.Length; a++)
        {
            if(a != i && botsArray[a] != null && botsArray[a].GetComponent<CarController>().currentLane == bot1.GetComponent<CarController>().currentLane)
            {
                if (botsArray[a].transform.localPosition.z > (botPos.z - 10) && botsArray[a].transform.localPosition.z < (botPos.z + 10))
                {
                    if(myCar.GetComponent<CarController>().speed > myCar.GetComponent<CarController>().lastSpeed)
                    {
                        botPos.z = botsArray[a].transform.localPosition.z + 20;
                    }
                    else
                    {
                        botPos.z = botsArray[a].transform.localPosition.z - 20;
                    }
                }
            }
            
        
       }
    }


        bot1.transform.localPosition = botPos;

        botsArray[i] = bot1;

        if(!botsCreated)
            zBotPos += Mathf.Round(Random.Range(55, 70));
    }
}
