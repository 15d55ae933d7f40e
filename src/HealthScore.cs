/*
 * Floating "+value" text that is attached to the camera's PanelRight at pos. It stays still for
 * stayOnScreen seconds, then fades and rises until its alpha would drop to zero, and then destroys
 * itself.
 */
using UnityEngine;

public class HealthScore : MonoBehaviour {
	public float alphaSpeed=3f;
	public float speed=3f;
	public Vector3 pos;
	private GameObject panel;
	public float value;
	public float scaleX;
	private float count;
	public float stayOnScreen=0.01f;
	private Color newColor;
	private Vector3 newPos;
	// Use this for initialization
	void Start () {
		panel=Camera.main.transform.FindChild("PanelRight").gameObject;
		transform.parent=panel.transform;
		transform.localPosition=pos;
		transform.localEulerAngles=new Vector3(0,0,0);
		transform.localScale=new Vector3(scaleX,scaleX,scaleX);
		// value is read here and not in Awake, so a value set right after Instantiate is already
		// in place.
		GetComponent<TextMesh>().text="+"+value;
	}
	
	// Update is called once per frame
	void Update () {
		if(count+Time.deltaTime<stayOnScreen){
			count+=Time.deltaTime;
		}else{
		newColor=GetComponent<TextMesh>().color;
		newPos=transform.localPosition;
		if(newColor.a-Time.deltaTime/alphaSpeed>0){
			// With alphaSpeed 3, alpha falls by one third per second, so a fully opaque text fades
			// out in about 3 seconds.
			newColor.a-=Time.deltaTime/alphaSpeed;
			GetComponent<TextMesh>().color=newColor;
			newPos.y+=Time.deltaTime/speed;
			transform.localPosition=newPos;
		}else{
			Destroy(transform.gameObject);
		}
		}
	}
}
