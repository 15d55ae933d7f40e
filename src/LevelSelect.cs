/*
 * Runs a level-selection screen on which numbered level markers sit in a row, with the selected
 * level at full size and its neighbours smaller on either side. Start reads the saved level number
 * from PlayerPrefs, pins the play and more-games buttons to the bottom screen corners, shows only
 * the selected marker and its neighbours, and fills in the level info and high score. Each frame,
 * Update raycasts from the pointer to find which tagged object is under it, swaps the button
 * sprites, and acts when Fire1 is released. Tapping a neighbour shifts the row by setting movement
 * and scale flags on LevelSelectCircle components, while tapping the selected level or the play
 * button starts a level only if it is marked done in "LevelsDone". Once loadingScreen is set,
 * every action branch in Update is skipped, so it works as a one-way lock while a scene change is
 * under way.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour
{
    private float screenWidth;
    private float screenRatio;
    private Vector3 newPos;
    private GameObject playButton;
    private Rect playButtonSize;
    private Vector2 playButton2DPos;
    private GameObject moreButton;
    private Rect moreButtonSize;
    private Vector2 moreButton2DPos;
    private bool playHit;
    private int levelNrTapped;
    /// <summary>
    /// Per-level completion flags read from the "LevelsDone" int array, indexed by level number
    /// minus one; an entry of 1 lets that level be started.
    /// </summary>
    private int[] levelsDone;
    private Sprite selectUp;
    private Sprite selectDown;
    private Sprite moreUp;
    private Sprite moreDown;
    private GameObject soundDown;
    private GameObject soundUp;
    private GameObject levelNumbers;
    private bool levelHit;
    private bool moreHit;
    private string levelTapped;
    private GameObject levelCurrentObj;
    private GameObject levelPreviousObj;
    private GameObject levelNextObj;
    private GameObject levelSphere;
    private GameObject cerc;
    private string nextLevelName;
    private string previousLevelName;
    private string currentLevelName;
    /// <summary>
    /// Recomputed on each frame the pointer is over a sphere: true if any of the 21 spheres still
    /// has a move or rescale flag set, and a tap is ignored while it is true.
    /// </summary>
    public bool moving;
    public float scalingSpeed;
    public float movingSpeed;
    private GameObject levelInfo;
    /// <summary>
    /// Description per level, indexed by levelNr - 1, so it needs an entry for every level number
    /// from 1 to 21.
    /// </summary>
    public string[] infos;
    private int[] highScores;
    private GameObject highScoreGui;
    /// <summary>
    /// Null until a scene change starts; each input branch in Update checks it, so a second press
    /// can't spawn another loading screen.
    /// </summary>
    private GameObject loadingScreen;
    private GameObject general;
    private GameObject adManager;
    private RuntimePlatform appPlatform = Application.platform;


    /// <summary>
    /// Currently selected level, 1-based; Start handles 1 and 21 as the ends of the row.
    /// </summary>
    int levelNr = 1;
    void Start()
    {
        Time.timeScale = 1;
        // The scene name stored on General's CustomTween starts as "CarSelect"; the Escape branch
        // in Update replaces it with "TitleScreen".
        general = GameObject.Find("General").gameObject;
        general.GetComponent<CustomTween>().sceneToLoad = "CarSelect";
        general.GetComponent<CustomTween>().hasAds = true;

        playButton = GameObject.Find("PlayButton").gameObject;
        moreButton = GameObject.Find("MoreGames").gameObject;


        screenWidth = Screen.width;
        newPos = Camera.main.WorldToScreenPoint(transform.position);

        // Screen y grows upward from the bottom edge, so this centre lies 10 px in from the right
        // and bottom edges. Example: screen width 800 and a 100x50 button rect give (800 - 10 -
        // 50, 10 + 25) = (740, 35).
        playButtonSize = GUIRectWithObject(playButton);
        playButton2DPos = new Vector2(screenWidth - 10 - (playButtonSize.width / 2), 10 + (playButtonSize.height / 2));
        newPos = new Vector3(playButton2DPos.x, playButton2DPos.y, playButton.transform.localPosition.z);

        // The button's current local z serves as the depth for the screen-to-world step; the world
        // point is then turned into main-camera local space, which matches localPosition when the
        // button is a child of the camera.
        newPos = Camera.main.ScreenToWorldPoint(newPos);
        newPos = Camera.main.transform.InverseTransformPoint(newPos);
        playButton.transform.localPosition = newPos;

        // Same placement as the play button, mirrored into the bottom-left corner: a 100x50 rect
        // gives a centre of (60, 35).
        moreButtonSize = GUIRectWithObject(moreButton);
        moreButton2DPos = new Vector2(10 + (moreButtonSize.width / 2), 10 + (moreButtonSize.height / 2));
        newPos = new Vector3(moreButton2DPos.x, moreButton2DPos.y, moreButton.transform.localPosition.z);
        newPos = Camera.main.ScreenToWorldPoint(newPos);
        newPos = Camera.main.transform.InverseTransformPoint(newPos);
        moreButton.transform.localPosition = newPos;

        // Copies of the up and down sprites are kept so that Update can swap them on hover without
        // reloading.
        selectUp = Instantiate(Resources.Load<Sprite>("Interfete/selectUp")) as Sprite;
        selectDown = Instantiate(Resources.Load<Sprite>("Interfete/selectDown")) as Sprite;
        moreUp = Instantiate(Resources.Load<Sprite>("Interfete/moreGamesUp")) as Sprite;
        moreDown = Instantiate(Resources.Load<Sprite>("Interfete/moreGamesDown")) as Sprite;

        playButton.GetComponent<SpriteRenderer>().sprite = selectUp;
        moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;

        cerc = GameObject.Find("Cerc").gameObject;
        levelInfo = GameObject.Find("LevelInfo").gameObject;
        highScoreGui = GameObject.Find("HighScore").gameObject;
        levelNumbers = GameObject.Find("LevelNumbers").gameObject;

        // With no saved level, 1 is stored so the key exists for the rest of the screen.
        if (PlayerPrefs.HasKey("LevelNr"))
        {
            levelNr = PlayerPrefs.GetInt("LevelNr");
        }
        else
        {
            PlayerPrefs.SetInt("LevelNr", 1);
            levelNr = 1;
        }

        // Every marker is hidden at scale 0 and moved to x = y = 0 with its z kept, so only the
        // markers set below are visible.
        for (int i = 0; i < levelNumbers.transform.childCount; i++)
        {
            levelNumbers.transform.GetChild(i).transform.localScale = new Vector3(0, 0, 0);
            levelNumbers.transform.GetChild(i).transform.localPosition = new Vector3(0, 0, levelNumbers.transform.GetChild(i).transform.localPosition.z);
        }
        // This local shadows the field of the same name.
        string levelTapped;
        // Level 1 has no left neighbour and level 21 has no right neighbour, so only one 0.7-scale
        // marker is placed. Example for levelNr 5: Level5 at scale 1 in the centre, Level4 at x =
        // -1 and Level6 at x = 1, both at 0.7.
        if (levelNr == 1)
        {
            levelTapped = "Level" + levelNr.ToString();
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localScale = new Vector3(1, 1, 1);
            levelTapped = "Level" + (levelNr + 1).ToString();
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localPosition = new Vector3(1, 0, levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localPosition.z);
        }
        else if (levelNr == 21)
        {
            levelTapped = "Level" + levelNr.ToString();
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localScale = new Vector3(1, 1, 1);
            levelTapped = "Level" + (levelNr - 1).ToString();
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localPosition = new Vector3(-1, 0, levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localPosition.z);
        }
        else
        {
            levelTapped = "Level" + levelNr.ToString();
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localScale = new Vector3(1, 1, 1);
            levelTapped = "Level" + (levelNr - 1).ToString();
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localPosition = new Vector3(-1, 0, levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localPosition.z);
            levelTapped = "Level" + (levelNr + 1).ToString();
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localPosition = new Vector3(1, 0, levelNumbers.transform.FindChild(levelTapped).gameObject.transform.localPosition.z);
        }

        // A sound object already in the scene is reused by name; otherwise a new one is
        // instantiated and renamed so later lookups by that name find it instead of a "(Clone)"
        // name.
        if (GameObject.Find("SoundDown") != null)
        {
            soundDown = GameObject.Find("SoundDown").gameObject;
        }
        else
        {
            soundDown = Instantiate(Resources.Load("Audio/soundDown")) as GameObject;
            soundDown.gameObject.name = "SoundDown";
        }
        if (GameObject.Find("SoundUp") != null)
        {
            soundUp = GameObject.Find("SoundUp").gameObject;
        }
        else
        {
            soundUp = Instantiate(Resources.Load("Audio/soundUp")) as GameObject;
            soundUp.gameObject.name = "SoundUp";
        }
        // Shows the text and high score for the restored selection; levelNr must lie in 1..21 here
        // or the infos index is out of range.
        levelInfo.GetComponent<GUIText>().text = infos[levelNr - 1];
        GetHighScore(levelNr);

    }

    /// <summary>
    /// Projects all eight corners of the renderer's world bounds to screen space and takes the min
    /// and max of their x and y, giving a screen rect with its origin at the bottom-left whose
    /// width and height Start uses to keep buttons inside the screen edges. The Vector3 results
    /// drop their depth when stored as Vector2.
    /// </summary>
    Rect GUIRectWithObject(GameObject go)
    {
        Vector3 cen = go.renderer.bounds.center;
        Vector3 ext = go.renderer.bounds.extents;
        Vector2[] extentPoints = new Vector2[8]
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
        Vector2 min = extentPoints[0];
        Vector2 max = extentPoints[0];
        foreach (Vector2 v in extentPoints)
        {
            min = Vector2.Min(min, v);
            max = Vector2.Max(max, v);
        }
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }

    /// <summary>
    /// Writes 21 zeros to "HighScores", one per level.
    /// </summary>
    void ResetHighScores()
    {
        highScores = new int[21];
        for (int i = 0; i < highScores.Length; i++)
        {
            highScores[i] = 0;
        }
        PlayerPrefsX.SetIntArray("HighScores", highScores);
    }

    /// <summary>
    /// k is a 1-based level number. If "HighScores" is missing, 21 zeros are stored first, so the
    /// lookup below reads index k - 1 of either the saved or the fresh array.
    /// </summary>
    void GetHighScore(int k)
    {
        if (PlayerPrefsX.GetIntArray("HighScores") != null)
        {
            highScores = new int[21];
            highScores = PlayerPrefsX.GetIntArray("HighScores");
        }
        else
        {
            highScores = new int[21];
            for (int i = 0; i < highScores.Length; i++)
            {
                highScores[i] = 0;
            }
            PlayerPrefsX.SetIntArray("HighScores", highScores);
        }
        // Example: k = 3 with highScores[2] = 1500 shows "HighScore: 1500"; a score of 0 hides the
        // text by clearing it and disabling the GUIText.
        if (highScores[k - 1] > 0)
        {
            highScoreGui.GetComponent<GUIText>().enabled = true;
            highScoreGui.GetComponent<GUIText>().text = "HighScore: " + highScores[k - 1].ToString();
        }
        else
        {
            highScoreGui.GetComponent<GUIText>().text = string.Empty;
            highScoreGui.GetComponent<GUIText>().enabled = false;
        }
    }

    /// <summary>
    /// Hover and tap state is rebuilt every frame from Input.mousePosition; the actions further
    /// down run only on the frame Fire1 is released.
    /// </summary>
    void Update()
    {
        RaycastHit hit = new RaycastHit();
        Ray touch = Camera.main.ScreenPointToRay(Input.mousePosition);
        // When the ray hits nothing, all three hit flags are cleared and both buttons go back to
        // their up sprites.
        if (Physics.Raycast(touch, out hit))
        {
            // The play button shows its down sprite only while the pointer is over an object with
            // this tag.
            if (hit.transform.gameObject.tag == "playButtonLevelSelect")
            {
                playHit = true;
                playButton.GetComponent<SpriteRenderer>().sprite = selectDown;
            }
            else
            {
                playHit = false;
                playButton.GetComponent<SpriteRenderer>().sprite = selectUp;
            }

            if (hit.transform.gameObject.tag == "moreButtonLevelSelect")
            {
                moreHit = true;
                moreButton.GetComponent<SpriteRenderer>().sprite = moreDown;
            }
            else
            {
                moreHit = false;
                moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;
            }

            if (hit.transform.gameObject.tag == "levelSelectSphere")
            {
                moving = false;
                // Scans spheres Level1 to Level21 for any move or rescale still in progress, so a
                // new shift can't start before the previous one finishes.
                for (int i = 1; i <= 21; i++)
                {
                    string levelTapped = "Level" + i.ToString();
                    levelCurrentObj = GameObject.Find(levelTapped).gameObject.transform.FindChild("Sphere").gameObject;
                    if (levelCurrentObj.GetComponent<LevelSelectCircle>().moveLeft || levelCurrentObj.GetComponent<LevelSelectCircle>().moveRight || levelCurrentObj.GetComponent<LevelSelectCircle>().rescalingM || levelCurrentObj.GetComponent<LevelSelectCircle>().rescalingP)
                    {
                        moving = true;
                    }
                }
                if (!moving)
                {
                    levelHit = true;
                    // The hit object's name must be "Level" followed by its number: "Level12"
                    // gives "12", which parses to 12. This writes the field, not the local
                    // declared in Start.
                    levelTapped = hit.transform.gameObject.name.Substring(5);
                    levelNrTapped = int.Parse(levelTapped);
                }
            }
            else
            {
                levelHit = false;
            }
        }
        else
        {
            playHit = false;
            levelHit = false;
            moreHit = false;
            playButton.GetComponent<SpriteRenderer>().sprite = selectUp;
            moreButton.GetComponent<SpriteRenderer>().sprite = moreUp;
        }

        // A tap counts only if the pointer was over a sphere on the release frame and no scene
        // change has started.
        if (levelHit && Input.GetButtonUp("Fire1") && loadingScreen == null)
        {
            if (PlayerPrefsX.GetIntArray("LevelsDone") != null)
            {
                levelsDone = new int[21];
                levelsDone = PlayerPrefsX.GetIntArray("LevelsDone");
            }

            // A different level shifts the row; tapping the level already selected tries to start
            // it instead.
            if (levelNrTapped != levelNr)
            {
                soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
                // A higher level slides the row left: the tapped sphere grows to 1, the current
                // one shrinks to 0.5, the one before it shrinks to 0, and the level after the
                // tapped one is placed at x = 1 and grown to 0.5.
                if (levelNrTapped > levelNr)
                {
                    // Example: levelNr 5, tapped 6 sets Level6 to 1, Level5 to 0.5, Level4 to 0,
                    // and brings Level7 in on the right. Up to level 20 a level exists after the
                    // tapped one to bring in.
                    if (levelNrTapped <= 20)
                    {
                        cerc.GetComponent<LevelSelectCircle>().stopRotating = true;

                        nextLevelName = "Level" + levelNrTapped.ToString();

                        levelNextObj = GameObject.Find(nextLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelNextObj.GetComponent<LevelSelectCircle>().wantedScale = 1;
                        levelNextObj.GetComponent<LevelSelectCircle>().moveLeft = true;
                        levelNextObj.GetComponent<LevelSelectCircle>().rescalingP = true;

                        currentLevelName = "Level" + levelNr.ToString();
                        levelCurrentObj = GameObject.Find(currentLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().wantedScale = 0.5f;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().moveLeft = true;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().rescalingM = true;

                        // Level 1 has no earlier sphere to shrink away.
                        if (levelNr > 1)
                        {
                            previousLevelName = "Level" + (levelNr - 1).ToString();
                            levelPreviousObj = GameObject.Find(previousLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                            levelPreviousObj.GetComponent<LevelSelectCircle>().wantedScale = 0;
                            levelPreviousObj.GetComponent<LevelSelectCircle>().rescalingM = true;
                        }

                        nextLevelName = "Level" + (levelNrTapped + 1).ToString();
                        levelNextObj = GameObject.Find(nextLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelNextObj.transform.parent.transform.localPosition = new Vector3(1, levelNextObj.transform.parent.transform.localPosition.y, levelNextObj.transform.parent.transform.localPosition.z);

                        levelNextObj.GetComponent<LevelSelectCircle>().wantedScale = 0.5f;
                        levelNextObj.GetComponent<LevelSelectCircle>().rescalingP = true;

                    }
                    else
                    {
                        cerc.GetComponent<LevelSelectCircle>().stopRotating = true;

                        nextLevelName = "Level" + levelNrTapped.ToString();

                        levelNextObj = GameObject.Find(nextLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelNextObj.GetComponent<LevelSelectCircle>().wantedScale = 1;
                        levelNextObj.GetComponent<LevelSelectCircle>().moveLeft = true;
                        levelNextObj.GetComponent<LevelSelectCircle>().rescalingP = true;

                        currentLevelName = "Level" + levelNr.ToString();
                        levelCurrentObj = GameObject.Find(currentLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().wantedScale = 0.5f;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().moveLeft = true;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().rescalingM = true;

                        if (levelNr > 1)
                        {
                            previousLevelName = "Level" + (levelNr - 1).ToString();
                            levelPreviousObj = GameObject.Find(previousLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                            levelPreviousObj.GetComponent<LevelSelectCircle>().wantedScale = 0;
                            levelPreviousObj.GetComponent<LevelSelectCircle>().rescalingM = true;
                        }
                    }
                }
                else
                {
                    // A lower level slides the row right: the level after the current one shrinks
                    // to 0, the current one shrinks to 0.5, the tapped one grows to 1, and the
                    // level before the tapped one is placed at x = -1 and grown to 0.5.
                    if (levelNrTapped > 1)
                    {
                        // Example: levelNr 6, tapped 5 sets Level7 to 0, Level6 to 0.5, Level5 to
                        // 1, and brings Level4 in on the left. At levelNr 21 there is no next
                        // sphere to shrink.
                        if (levelNr <= 20)
                        {
                            nextLevelName = "Level" + (levelNr + 1).ToString();
                            levelNextObj = GameObject.Find(nextLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                            levelNextObj.GetComponent<LevelSelectCircle>().wantedScale = 0;
                            levelNextObj.GetComponent<LevelSelectCircle>().rescalingM = true;
                        }
                        currentLevelName = "Level" + levelNr.ToString();
                        levelCurrentObj = GameObject.Find(currentLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().wantedScale = 0.5f;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().moveRight = true;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().rescalingM = true;

                        previousLevelName = "Level" + levelNrTapped.ToString();
                        levelPreviousObj = GameObject.Find(previousLevelName).gameObject.transform.FindChild("Sphere").gameObject;

                        levelPreviousObj.GetComponent<LevelSelectCircle>().wantedScale = 1;
                        levelPreviousObj.GetComponent<LevelSelectCircle>().moveRight = true;
                        levelPreviousObj.GetComponent<LevelSelectCircle>().rescalingP = true;

                        cerc.GetComponent<LevelSelectCircle>().stopRotating = true;


                        previousLevelName = "Level" + (levelNrTapped - 1).ToString();
                        levelPreviousObj = GameObject.Find(previousLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelPreviousObj.transform.parent.transform.localPosition = new Vector3(-1, levelPreviousObj.transform.parent.transform.localPosition.y, levelPreviousObj.transform.parent.transform.localPosition.z);

                        levelPreviousObj.GetComponent<LevelSelectCircle>().wantedScale = 0.5f;
                        levelPreviousObj.GetComponent<LevelSelectCircle>().rescalingP = true;
                    }
                    else
                    {
                        nextLevelName = "Level" + (levelNr + 1).ToString();
                        levelNextObj = GameObject.Find(nextLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelNextObj.GetComponent<LevelSelectCircle>().wantedScale = 0;
                        levelNextObj.GetComponent<LevelSelectCircle>().rescalingM = true;

                        currentLevelName = "Level" + levelNr.ToString();
                        levelCurrentObj = GameObject.Find(currentLevelName).gameObject.transform.FindChild("Sphere").gameObject;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().wantedScale = 0.5f;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().moveRight = true;
                        levelCurrentObj.GetComponent<LevelSelectCircle>().rescalingM = true;

                        previousLevelName = "Level" + levelNrTapped.ToString();
                        levelPreviousObj = GameObject.Find(previousLevelName).gameObject.transform.FindChild("Sphere").gameObject;

                        levelPreviousObj.GetComponent<LevelSelectCircle>().wantedScale = 1;
                        levelPreviousObj.GetComponent<LevelSelectCircle>().moveRight = true;
                        levelPreviousObj.GetComponent<LevelSelectCircle>().rescalingP = true;
                    }
                }
            }
            else if (levelsDone[levelNr - 1] == 1 && loadingScreen == null)
            {
                PlayerPrefs.SetInt("LevelNr", levelNr);

                soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
                levelInfo.GetComponent<GUIText>().text = " ";
                highScoreGui.GetComponent<GUIText>().text = " ";
                loadingScreen = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
                loadingScreen.transform.parent = Camera.main.transform;
            }
            // The tapped level becomes the selection right away, while its sphere is still
            // animating. Its info and high score follow the new selection unless loading has begun.
            levelNr = levelNrTapped;
            if (loadingScreen == null)
            {
                levelInfo.GetComponent<GUIText>().text = infos[levelNr - 1];
                GetHighScore(levelNr);
            }
        }

        // Starts the currently selected level on release over the play button. An existing LevelNr
        // key is overwritten with the selection; if the key is absent, 1 is written instead.
        if (playHit && Input.GetButtonUp("Fire1") && loadingScreen == null)
        {
            if (PlayerPrefs.HasKey("LevelNr"))
            {
                PlayerPrefs.SetInt("LevelNr", levelNr);
            }
            else
            {
                PlayerPrefs.SetInt("LevelNr", 1);
            }

            if (PlayerPrefsX.GetIntArray("LevelsDone") != null)
            {
                levelsDone = new int[21];
                levelsDone = PlayerPrefsX.GetIntArray("LevelsDone");
            }
            Debug.Log("levelNr" + levelNr);
            // A level not marked done leaves the screen as it is after the press, apart from the
            // saved level number.
            if (levelsDone[levelNr - 1] == 1)
            {
                soundDown.GetComponent<ButtonsSoundScript>().PlaySound();
                levelInfo.GetComponent<GUIText>().text = string.Empty;
                highScoreGui.GetComponent<GUIText>().text = string.Empty;
                loadingScreen = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
                loadingScreen.transform.parent = Camera.main.transform;
            }
        }

        // Opens the more-games page on release over its button.
        if (moreHit && Input.GetButtonUp("Fire1") && loadingScreen == null)
        {
            Application.OpenURL("http://www.moregames.example");
            GA.API.Design.NewEvent("MoreGames LevelSelect");
        }

        // Escape leaves for the title screen: the target scene name is changed before the loading
        // screen is created, and the level texts are cleared first.
        if (Input.GetKeyDown(KeyCode.Escape) && loadingScreen == null)
        {
            soundUp.GetComponent<ButtonsSoundScript>().PlaySound();
            general.GetComponent<CustomTween>().sceneToLoad = "TitleScreen";
            levelInfo.GetComponent<GUIText>().text = string.Empty;
            highScoreGui.GetComponent<GUIText>().text = string.Empty;
            loadingScreen = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
            loadingScreen.transform.parent = Camera.main.transform;
        }
    }
}
