using UnityEngine;

public class ButtonPress : MonoBehaviour {

	public Texture2D cursorImage;
	private int cursorWidth = 25;
	private int cursorHeight = 25;
	private string defaultResource = "Hand";
	
	private bool showCursor;
	
	// Use this for initialization
	void Start ()
	{
		// Uses the "Hand" resource when no cursor texture is assigned.
		if(!cursorImage){
			cursorImage = (Texture2D) Resources.Load(defaultResource);
			Debug.Log(cursorImage);
		}
	}

	
	void OnMouseEnter(){
		Screen.showCursor = false;
		showCursor = true;
	}
	
	void OnGUI(){
		if ( showCursor){
			// Flips mouse y into GUI coordinates, which start at the top of the screen.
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
