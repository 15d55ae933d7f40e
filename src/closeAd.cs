/*
 * Places its object near the top-right of the main camera's view. Start clears its local rotation
 * and finds "AdvertisementManager". positionThis resets to initPos, measures the object's
 * on-screen rect, and moves the pivot to (width − w − 40, height − h − 40) on screen. On a
 * 1280x720 screen with a 100x50 rect, that is (1140, 630). The result is converted into
 * camera-local space.
 */
using UnityEngine;

public class CloseAd : MonoBehaviour {

	private bool closeHit;
	private GameObject adManager;
	
	private Vector3 newPos;
	private Rect panelSize;
	public Vector2 panel2DPos;
	
	private GameObject panelBack;
	
	public Vector3 initPos;
	// Use this for initialization
	void Start () {
		transform.localEulerAngles = new Vector3(0,0,0);
		
		adManager = GameObject.Find ("AdvertisementManager").gameObject;

	}
	
	public void positionThis()
	{
		// Resetting to initPos first means the rect is measured from the same starting placement
		// on every call.
		transform.localPosition = initPos;

		panelBack = gameObject;
		
		newPos = Camera.main.WorldToScreenPoint (transform.position);
		// The renderer bounds already hold the object's scale.
		panelSize = GUIRectWithObject(panelBack);
		
		Debug.Log(panelSize);
		
		panel2DPos = new Vector2(Screen.width - panelSize.width - 40,0+Screen.height-40-panelSize.height);
		
		// The local z is used as the camera distance when converting back to world space.
		newPos = new Vector3(panel2DPos.x, panel2DPos.y, transform.localPosition.z );
		Debug.Log (newPos);
		
		newPos = Camera.main.ScreenToWorldPoint(newPos);
		newPos = Camera.main.transform.InverseTransformPoint(newPos);
		
		transform.localPosition = newPos;
	}

	
	
	/// <summary>
	/// Returns the pixel rect, origin bottom-left, that encloses the screen projection of the eight
	/// corners of the renderer's bounds.
	/// </summary>
	private Rect GUIRectWithObject( GameObject go ) 
	{
		Vector3 center = go.renderer.bounds.center;
		Vector3 extents = go.renderer.bounds.extents; 
		Vector2[] extentPoints = new Vector2[8]	
		{		
			Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y-extents.y, center.z-extents.z)), //0,0,0
			Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y-extents.y, center.z-extents.z)), //1,0,0
			Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y-extents.y, center.z+extents.z)), //0,0,1
			Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y-extents.y, center.z+extents.z)), //1,0,1
			Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y+extents.y, center.z-extents.z)), //0,1,0
			Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y+extents.y, center.z-extents.z)), //1,1,0
			Camera.main.WorldToScreenPoint(new Vector3(center.x-extents.x, center.y+extents.y, center.z+extents.z)), //0,1,1
			Camera.main.WorldToScreenPoint(new Vector3(center.x+extents.x, center.y+extents.y, center.z+extents.z))  //1,1,1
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
	

	// Update is called once per frame
	void Update () {
	
	}
}
