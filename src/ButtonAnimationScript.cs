/*
 * Rocks a button about its local y axis between minus and plus minRotation degrees. While the
 * pointer is over its collider, it hides the system cursor and draws a hand texture at the pointer
 * instead; the enter and exit handlers switch the two together.
 */
using UnityEngine;

public class ButtonAnimationScript : MonoBehaviour {
	
	public float speed = 2f;
	public float minRotation = 5.8f;
	private Vector3 newRotation;
	private bool goingUp;

	public Texture2D cursorImage;
	private int cursorWidth = 25;
	private int cursorHeight = 25;
	private string defaultResource = "Hand";

	private bool showCursor;
	
	// Use this for initialization
	void Start ()
	{
		if(!cursorImage){
			cursorImage = (Texture2D) Resources.Load(defaultResource);
			Debug.Log(cursorImage);
		}
		
		newRotation = transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!goingUp)
		{
			if(newRotation.y<minRotation)
			{
				// At 2 degrees per second, a full swing from -5.8 to 5.8 takes 5.8 seconds.
				newRotation.y+=Time.deltaTime*speed;
				transform.localEulerAngles = newRotation;
			}
			else
			{
				goingUp = true;
			}
		}
		else
		{
			if(newRotation.y > -minRotation)
			{
				newRotation.y-=Time.deltaTime*speed;
				transform.localEulerAngles = newRotation;
			}
			else
			{
				goingUp = false;
			}
		}
	}


	void OnMouseEnter(){
		Screen.showCursor = false;
		showCursor = true;
	}
	
	void OnGUI(){
		if ( showCursor){
			// GUI space has y pointing down, so the mouse y is flipped against Screen.height, and
			// the pointer sits at the texture's top-left corner.
			GUI.DrawTexture(new Rect(Input.mousePosition.x,Screen.height - Input.mousePosition.y ,cursorWidth,cursorHeight),cursorImage);
		}
	}
	
	void OnMouseExit(){
		showCursor = false;
		Screen.showCursor = true;
	}
	
	// Removed while under the pointer, as when its click changes the scene, it gets no OnMouseExit.
	void OnDisable(){
		if (showCursor){
			OnMouseExit();
		}
	}
}
