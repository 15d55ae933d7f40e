/*
 * Bobs this object back and forth along local z, up to 0.3 either side of its starting point, and
 * holds y at its start value. goingUp records the current direction. Motion runs only while the
 * renderer is enabled and the Container on the main camera's parent is not paused. The object
 * destroys itself on game over or game done.
 */
using System;

public class TargetIndicatorScript : UnityEngine.MonoBehaviour
{
    UnityEngine.Vector3 firstPos;
    UnityEngine.Vector3 secondPos;
    UnityEngine.Vector3 initPos;
    bool goingUp;
    UnityEngine.GameObject container;
    float moveRange = 0.3f;
    void Start()
    {
        initPos = transform.localPosition;
        firstPos = initPos;
        firstPos.z -= moveRange;
        secondPos = initPos;
        secondPos.z += moveRange;
        container = UnityEngine.Camera.main.transform.parent.gameObject;
    }

    void Update()
    {
        if (!container.GetComponent<Container>().gamePaused)
        {
            // While the renderer is disabled, the indicator stays frozen wherever it last stopped.
            if (renderer.enabled)
            {

                if (!goingUp)
                {
                    if (transform.localPosition.z > firstPos.z)
                    {
                        // It moves toward firstPos at 5 units/s and back toward secondPos at 7
                        // units/s. It can overshoot a bound by one frame's step before it turns
                        // around.
                        transform.localPosition = new UnityEngine.Vector3(transform.localPosition.x, initPos.y, transform.localPosition.z - UnityEngine.Time.deltaTime * 5);
                    }
                    else
                    {
                        goingUp = true;
                    }
                }
                else
                {
                    if (transform.localPosition.z < secondPos.z)
                    {
                        transform.localPosition = new UnityEngine.Vector3(transform.localPosition.x, initPos.y, transform.localPosition.z + UnityEngine.Time.deltaTime * 7);
                    }
                    else goingUp = false;
                }
            }
        }
        if (container.GetComponent<Container>().gameOver || container.GetComponent<Container>().gameDone)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
    }
}
