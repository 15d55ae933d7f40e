/*
 * Shows a floating "+value" GUIText that waits until stayOnScreen seconds have passed, then fades
 * out while rising each frame and destroys itself once its alpha would drop to zero or below.
 * Start scales the font to the screen width and, for common hits, sets the position from carX and
 * a random height. The Container on the main camera's parent supplies the flags: while paused the
 * text is hidden and frozen, and on game over or done it is destroyed.
 */
using System;

public class ScoreForHit : UnityEngine.MonoBehaviour
{
    public bool isForHealth;
    public float value;
    public float stayOnScreen = 0.01f;
    public float alphaSpeed = 3;
    public float speed = 3;
    float count;
    UnityEngine.Color newColor;
    UnityEngine.Vector3 newPos;
    UnityEngine.Vector3 tempPos;
    public float carX;
    public bool commonHit = true;
    UnityEngine.GameObject container;

    void Start()
    {
        container = UnityEngine.Camera.main.transform.parent.transform.gameObject;
        GetComponent<UnityEngine.GUIText>().text = "+" + value.ToString();
        // Integer division: a 1600-pixel-wide screen adds 20 points, while any width under 800
        // adds nothing.
        GetComponent<UnityEngine.GUIText>().fontSize += (UnityEngine.Screen.width/800) * 10;
        newColor = GetComponent<UnityEngine.GUIText>().color;
        newPos = transform.localPosition;
        if (commonHit)
        {
            newPos.x += carX / 20;
            newPos.y = UnityEngine.Random.Range(0.3f, 0.7f);
        }
        transform.localPosition = newPos;
    }
	
	// Update is called once per frame
	void Update () {
        if (container.GetComponent<Container>().gameDone || container.GetComponent<Container>().gameOver)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        // With the default 0.01 s and a 60 fps frame of about 0.0167 s, the first frame already
        // skips the wait.
        if(count + UnityEngine.Time.deltaTime < stayOnScreen)
        {
            count += UnityEngine.Time.deltaTime;
        }
        else if (!container.GetComponent<Container>().gamePaused)
        {
            transform.gameObject.GetComponent<UnityEngine.GUIText>().enabled = true;
            newColor = GetComponent<UnityEngine.GUIText>().color;
            newPos = transform.localPosition;
            // With alphaSpeed 3, full alpha fades in about 3 s, and with speed 3 the text rises
            // about 0.33 units per second.
            if (newColor.a - UnityEngine.Time.deltaTime/alphaSpeed > 0)
            {
                newColor.a -= UnityEngine.Time.deltaTime/alphaSpeed;
                GetComponent<UnityEngine.GUIText>().color = newColor;
                newPos.y += UnityEngine.Time.deltaTime/speed;
                transform.localPosition = newPos;
            }
            else
            {
                UnityEngine.Object.Destroy(transform.gameObject);
            }
        }
        else
        {
            transform.gameObject.GetComponent<UnityEngine.GUIText>().enabled = false;
        }
	}
}
