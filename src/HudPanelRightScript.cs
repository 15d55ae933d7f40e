/*
 * Places a HUD panel near the bottom-left and slides it while the pause screen is shown. Start
 * sizes the child "Back" on screen, puts its left edge 5 px from the left and its bottom edge 40
 * px above the bottom, and converts that to camera-local space. Update destroys the panel when the
 * game is over or done. It follows HudPanelTopScript.pauseScreenShown on "PanelTop": it slides
 * left 5 units and freezes time, then slides back at double speed when the pause screen closes.
 */
using UnityEngine;

public class HudPanelRightScript : MonoBehaviour {
	private Vector3 initPos;
	private float screenWidth;
	private Vector3 newPos;
	private Rect panelSize;
	private Vector2 panel2DPos;
	private GameObject panelBack;
	private GameObject container;
	private GameObject panelTop;
	private bool startMoving;
	private Vector3 initPosMoving;
	private Vector3 newPosMoving;
	private float speed=400000f;
	// Use this for initialization
	void Start () {
		screenWidth=Screen.width;
		panelBack=transform.FindChild("Back").gameObject;
		newPos=Camera.main.WorldToScreenPoint(transform.position);
		
		panelSize=GUIRectWithObject(panelBack);
		
		
		
		
		// Both sizes are multiplied by the x scale.
		panelSize.width*=panelBack.transform.localScale.x;
		panelSize.height*=panelBack.transform.localScale.x;
		
		panel2DPos=new Vector2(5+panelSize.width/2,40+panelSize.height/2);
		newPos=new Vector3(panel2DPos.x,panel2DPos.y,transform.localPosition.z);
		newPos=Camera.main.ScreenToWorldPoint(newPos);
		newPos=Camera.main.transform.InverseTransformPoint(newPos);
		transform.localPosition=newPos;
		container=Camera.main.transform.parent.gameObject;
		panelTop=GameObject.Find("PanelTop").gameObject;
	}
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
		if(container.GetComponent<Container>().gameOver||container.GetComponent<Container>().gameDone){
			Destroy(transform.gameObject);
		}else if(panelTop.GetComponent<HudPanelTopScript>().pauseScreenShown){
			if(!startMoving){
				Debug.Log("got init");
				// The first paused frame records the resting position that the panel later returns
				// to, and slows time so that the slide can still advance.
				initPosMoving=transform.localPosition;
				newPosMoving=initPosMoving;
				startMoving=true;
				Time.timeScale=0.00001f;
			}else{
				// At timeScale 0.00001 the step is 400000 × 0.00001 = 4 units per real second. On
				// reaching the 5-unit offset, timeScale is set to 0, so deltaTime and further
				// motion stop.
				if(newPosMoving.x-(Time.deltaTime*speed)>initPosMoving.x-5){
					newPosMoving.x-=Time.deltaTime*speed;
				}else{
					newPosMoving.x=initPosMoving.x-5;
					Time.timeScale=0;
				}
				transform.localPosition=newPosMoving;
			}
		}else{
			if(startMoving){
				if(newPosMoving.x<initPosMoving.x){
					// This step is scaled by deltaTime, so the panel moves back only while
					// timeScale is above zero. The position is clamped so that it lands exactly on
					// initPosMoving.x.
					if(newPosMoving.x+(Time.deltaTime*speed*2)<initPosMoving.x){
						newPosMoving.x+=Time.deltaTime*speed*2;
					}else{
						newPosMoving.x=initPosMoving.x;
					}
					transform.localPosition=newPosMoving;
				}else{
					startMoving=false;
				}
			}
			
		}
		
	}
}
