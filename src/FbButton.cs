/*
 * Places a share button near the bottom-left of the screen and starts a share when a touch ends on
 * it. Start measures the button's on-screen size, turns a pixel position into the camera's local
 * space and assigns it as localPosition. Update raycasts from the first touch and calls
 * StartFbShare on the "FB" object when that touch ends over a collider tagged "fbButton".
 */
using UnityEngine;

public class FbButton : MonoBehaviour {
	private GameObject facebookObj;
	private bool fbHit=false;
	private float screenHeight;
	private Vector3 newPos;
	private Rect panelSize;
	private GameObject panelBack;
	public Vector2 panel2DPos;
	// Use this for initialization
	void Start () {
		facebookObj=GameObject.Find("FB").gameObject;
		panelBack=transform.gameObject;
		newPos=Camera.main.WorldToScreenPoint(transform.position);
		
		panelSize=GUIRectWithObject(panelBack);
		
		panelSize.width*=transform.localScale.x;
		// Both width and height are multiplied by the x scale.
		panelSize.height*=transform.localScale.x;
		Debug.Log("panelWidth"+panelSize.width+"   "+panelSize.height);
		// Screen pixels start at the bottom-left. For a 100×40 rect this gives a center of (110,
		// 40), which puts the left edge 60 px from the left and the top edge 60 px above the
		// bottom.
		panel2DPos=new Vector2(panelSize.width/2+60,60-panelSize.height/2);
		newPos=new Vector3(panel2DPos.x,panel2DPos.y,transform.localPosition.z);
		// The z value is used as the distance in front of the camera for the conversion.
		newPos=Camera.main.ScreenToWorldPoint(newPos);
		newPos=Camera.main.transform.InverseTransformPoint(newPos);
		transform.localPosition=newPos;
	}
	/// <summary>
	/// Projects the eight corners of the renderer's world bounds to screen space and returns the
	/// smallest pixel Rect that holds them all.
	/// </summary>
	Rect GUIRectWithObject(GameObject go){
		Vector3 cen=go.renderer.bounds.center;
		Vector3 ext = go.renderer.bounds.extents;
		Vector2[] extentPoints=new Vector2[8]{
			Camera.main.WorldToScreenPoint(new Vector3(cen.x-ext.x,cen.y-ext.y,cen.z-ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x+ext.x,cen.y-ext.y,cen.z-ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x-ext.x,cen.y-ext.y,cen.z+ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x+ext.x,cen.y-ext.y,cen.z+ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x-ext.x,cen.y+ext.y,cen.z-ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x+ext.x,cen.y+ext.y,cen.z-ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x-ext.x,cen.y+ext.y,cen.z+ext.z)),
			Camera.main.WorldToScreenPoint(new Vector3(cen.x+ext.x,cen.y+ext.y,cen.z+ext.z))
		};
		
		Vector2 min=extentPoints[0];
		Vector2 max=extentPoints[0];
		
		foreach(Vector2 v in extentPoints){
			min=Vector2.Min (min,v);
			max=Vector2.Max(max,v);
		}
		
		
		return new Rect(min.x, min.y, max.x-min.x, max.y-min.y);
		
	}

	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0){
			RaycastHit hit;
			hit=new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit)){
				
				if(hit.transform.gameObject.tag=="fbButton"){
					fbHit=true;
				}else{
					fbHit=false;
				}
				
				if(fbHit){
					// The share starts only on the frame the touch ends, not for each frame the
					// finger stays on the button.
					if(Input.GetTouch(0).phase==TouchPhase.Ended){
						Debug.Log("hitFB");
						facebookObj.GetComponent<InteractiveConsole>().StartFbShare();
					}
				}
				
				
				
			}else{
				fbHit=false;
				
			}
		}else{
			fbHit=false;
		}
		
	}
}
