/*
 * Drives the camera, a child of the same container as the player car, from the container's
 * Container flags. During play it tracks the car at a fixed depth offset; on game over or game
 * done it glides to a point above the car and slowly rolls. Nothing moves while the game is
 * paused.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    GameObject container;
    Vector3 lastRotation;
    Vector3 newPosition;
    float distBack;
    float cameraSpeed = 3f;
    GameObject myCar;
    Vector3 newCamPos;
    string carName;

    public GameObject slowDown;
	void Start () {
        lastRotation = transform.localEulerAngles;
        newPosition = new Vector3(0.3f, 0f, 0.9f);
        container = transform.parent.gameObject;

        // The car is picked by index, e.g. CurrentCar 2 gives "PlayerCar2".
        carName = "PlayerCar" + PlayerPrefs.GetInt("CurrentCar");

        myCar = container.transform.FindChild(carName).gameObject;
        // Depth gap in container space, kept during play: car z 10 and camera z 4 give 6, so a car
        // at z 50 puts the camera at 44.
        distBack = myCar.transform.localPosition.z - transform.localPosition.z;

        // Only x and z of this copy are rewritten later, so the starting height stays fixed during
        // play.
        newCamPos = transform.localPosition;
        slowDown = transform.FindChild("SlowDown").gameObject;
        
	}
	
	// Update is called once per frame
	void Update () {
            if (container.GetComponent<Container>().gamePaused == false)
            {
                if (container.GetComponent<Container>().gameOver == true || container.GetComponent<Container>().gameDone == true)
                {
                        newPosition = new Vector3(myCar.transform.localPosition.x, myCar.transform.localPosition.y + 7.9f, myCar.transform.localPosition.z);

                        // Steps toward the target, snapping once the next step would pass it.
                        // cameraSpeed grows 3 per second of stepping on each axis, so the glide
                        // accelerates.
                        if (transform.localPosition.x + Time.deltaTime * cameraSpeed < newPosition.x)
                        {
                            transform.localPosition = new Vector3(transform.localPosition.x + Time.deltaTime * cameraSpeed, newPosition.y, transform.localPosition.z);


                            cameraSpeed += Time.deltaTime * 3f;
                        }
                        else {
                            transform.localPosition = new Vector3(newPosition.x, newPosition.y, transform.localPosition.z);
                        }


                        if (transform.localPosition.z + Time.deltaTime * cameraSpeed < newPosition.z)
                        {
                            transform.localPosition = new Vector3(transform.localPosition.x, newPosition.y, transform.localPosition.z + Time.deltaTime * cameraSpeed);

                            cameraSpeed += Time.deltaTime * 3f;
                        }
                        else
                        {
                            transform.localPosition = new Vector3(transform.localPosition.x, newPosition.y, newPosition.z);
                        }

                    lastRotation.x = 90;
                        lastRotation.y = 180;
                        // Looks along a fixed angle while the roll advances 5 degrees per second.
                        lastRotation.z = lastRotation.z + Time.deltaTime * 5f;

                        transform.localEulerAngles = lastRotation;

                }
                else
                {
                    newCamPos.z = myCar.transform.localPosition.z - distBack;

                    // Half the car's lateral offset: car x 2 puts the camera at 1.
                    newCamPos.x = myCar.transform.localPosition.x/2;

                    transform.localPosition = newCamPos;
                }
            }
	}
}
