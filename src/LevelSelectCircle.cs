/*
 * Drives one level-select sphere: it slides its parent one unit left or right, grows or shrinks
 * the parent to wantedScale, and spins the sphere on one axis. Other scripts start a motion by
 * setting moveLeft, moveRight, rescalingP or rescalingM, and each motion clears its own flag once
 * it snaps to its end value. Slides and shrinks pause the instance on the object named Cerc by
 * setting its stopRotating, which holds that sphere at (0, 90, 0) until the motion ends. On start,
 * the level's lock is hidden when saved progress marks the level done.
 */
using UnityEngine;

/// <summary>
/// This script is attached to the level select's sphere, that actually rotates it.
/// </summary>
public class LevelSelectCircle : MonoBehaviour {

	/// <summary>
	/// Spin sign: 1 increases the angle, and any other value decreases it.
	/// </summary>
	public int direction = -1;
	public bool stopRotating;

    /// <summary>
    /// Only "x", "y" and "z" spin; any other string leaves newRotation unchanged each frame.
    /// </summary>
    public string rotatingAxe = "y";
    public Vector3 newRotation;
    /// <summary>
    /// Degrees per second, since it is scaled by Time.deltaTime and added to Euler angles.
    /// </summary>
    public float speed = 0f; // speed of the rotation

	public bool moveLeft = false;
	public bool moveRight = false;

	public bool rescalingP = false;
	public bool rescalingM = false;
	public float wantedScale;
	private Vector3 newScale;
	public float scalingSpeed = 2f;

	private bool moving;
	private float lastXPos;
	public float movingSpeed = 2f;
	private Vector3 newPos;

	/// <summary>
	/// One-based: level 3 is checked against levelsDone[2].
	/// </summary>
	public int levelNr;

	private GameObject thisParent;
	private GameObject cerc;
	private GameObject levelLock;

	private float initScale;

	private int[] levelsDone;
	private GameObject container;

	// Use this for initialization
	void Start () {

		newRotation = transform.localEulerAngles;
		thisParent = transform.parent.transform.gameObject;
		cerc = GameObject.Find("Cerc").gameObject;
		initScale = transform.localScale.x;

		container = GameObject.Find("LevelSelect").gameObject;
		// Both speeds come from the LevelSelect component and replace any inspector values.
		scalingSpeed = container.GetComponent<LevelSelect>().scalingSpeed;
		movingSpeed = container.GetComponent<LevelSelect>().movingSpeed;

		// With no saved "LevelsDone" array, levelsDone stays null and every level stays locked.
		if(PlayerPrefsX.GetIntArray("LevelsDone") != null)
		{
			levelsDone = new int[PlayerPrefs.GetInt("NrOfLevels")];
			levelsDone = PlayerPrefsX.GetIntArray("LevelsDone");
		}

		for(int i = 0; levelsDone != null && i < levelsDone.Length; i++)
		{
			if(i == levelNr - 1 && levelsDone[i] == 1)
			{
				// The lock is found under the same parent, and only once the level is marked done.
				levelLock = thisParent.transform.FindChild("LevelLock").gameObject;
				levelLock.SetActive(false);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	

		if(moveLeft)
		{
			if(moving == false)
			{
				// The start x is captured once per slide, so the target is always one unit from
				// where the slide began.
				lastXPos = thisParent.transform.localPosition.x;
				moving = true;
			}

			// Moves while the next step stays above the target. With a start x of 0, movingSpeed 2
			// and 0.02 s frames, each step is 0.04; at x -0.96 the next step would reach -1, so
			// the else branch snaps to exactly -1.
			if(thisParent.transform.localPosition.x - Time.deltaTime * movingSpeed > lastXPos - 1f)
			{
				newPos = thisParent.transform.localPosition;
				newPos.x -= Time.deltaTime * movingSpeed;
				thisParent.transform.localPosition = newPos;
				cerc.GetComponent<LevelSelectCircle>().stopRotating = true;
				// Only the left slide sets this flag on LevelSelect.
				container.GetComponent<LevelSelect>().moving = true;

			}
			else
			{
				newPos = thisParent.transform.localPosition;
				newPos.x = lastXPos - 1f;
				thisParent.transform.localPosition = newPos;
				cerc.GetComponent<LevelSelectCircle>().stopRotating = false;
				// Clearing moving lets the next slide capture a fresh start x.
				moving = false;
				moveLeft = false;
			}
		}

		if(moveRight)
		{
			if(moving == false)
			{
				lastXPos = thisParent.transform.localPosition.x;
				moving = true;
			}
			
			if(thisParent.transform.localPosition.x + Time.deltaTime * movingSpeed < lastXPos + 1f)
			{
				newPos = thisParent.transform.localPosition;
				newPos.x += Time.deltaTime * movingSpeed;
				thisParent.transform.localPosition = newPos;
				cerc.GetComponent<LevelSelectCircle>().stopRotating = true;
				
			}
			else
			{
				newPos = thisParent.transform.localPosition;
				newPos.x = lastXPos + 1f;
				thisParent.transform.localPosition = newPos;
				cerc.GetComponent<LevelSelectCircle>().stopRotating = false;
				moving = false;
				moveRight = false;
			}
		}


		if(rescalingP == true)
		{
			// Only x is tested; the final step sets all three axes to wantedScale, so axes that
			// started unequal end equal.
			if(thisParent.transform.localScale.x + Time.deltaTime * scalingSpeed < wantedScale)
			{
				newScale = thisParent.transform.localScale;
				newScale.x += Time.deltaTime * scalingSpeed;
				newScale.y += Time.deltaTime * scalingSpeed;
				newScale.z += Time.deltaTime * scalingSpeed;
				thisParent.transform.localScale = newScale;
			}
			else
			{
				thisParent.transform.localScale = new Vector3(wantedScale, wantedScale, wantedScale);
				rescalingP = false;
			}
		}

		if(rescalingM == true)
		{
			// Shrinks while the next step stays above wantedScale, then snaps to it.
			if(thisParent.transform.localScale.x - Time.deltaTime * scalingSpeed > wantedScale)
			{
				newScale = thisParent.transform.localScale;
				newScale.x -= Time.deltaTime * scalingSpeed;
				newScale.y -= Time.deltaTime * scalingSpeed;
				newScale.z -= Time.deltaTime * scalingSpeed;
				thisParent.transform.localScale = newScale;
				cerc.GetComponent<LevelSelectCircle>().stopRotating = true;
			}
			else
			{
				thisParent.transform.localScale = new Vector3(wantedScale, wantedScale, wantedScale);
				cerc.GetComponent<LevelSelectCircle>().stopRotating = false;
				rescalingM = false;
			}
		}


		if(stopRotating == false)
		{
			switch(rotatingAxe)
			{
                case "x":
                    if(direction == 1)
                        newRotation.x += Time.deltaTime * speed;
                    else
                        newRotation.x -= Time.deltaTime * speed;

                    // The other two axes are zeroed so the spin stays on a single axis.
                    newRotation.y = 0;
                    newRotation.z = 0;
				    break;

                case "y":
                    if(direction == 1)
                        newRotation.y += Time.deltaTime * speed;
                    else
                        newRotation.y -= Time.deltaTime * speed;

                    newRotation.x = 0;
                    newRotation.z = 0;
				    break;

                case "z":
                    if(direction == 1)
                        newRotation.z += Time.deltaTime * speed;
                    else
                        newRotation.z -= Time.deltaTime * speed;

                    newRotation.x = 0;
                    newRotation.y = 0;
				    break;

                default:
			    break;
			}
            transform.localEulerAngles = newRotation;
		}
		else
		{
			
			transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		
			// Reading the angles back keeps newRotation in step, so the spin resumes from (0, 90,
			// 0) once stopRotating is cleared.
			newRotation = transform.localEulerAngles;
		}
	}
}
