/*
 * Plays a 3-2-1 countdown on child objects named "3", "2" and "1" while game time is almost
 * stopped. Start tints all three with newColor, hides "2" and "1" and sets Time.timeScale to
 * 0.00001. Update then shrinks and fades the visible digit until its x scale reaches 0.5, hides it
 * and shows the next. When "1" is done, timeScale returns to 1 and the counter destroys itself.
 */
using UnityEngine;

public class CounterScript : MonoBehaviour {

	public bool reset;
	private int current = 3;
	private GameObject number3;
	private GameObject number2;
	private GameObject number1;
	private float speed = 50000.0f;
	private Vector3 currentScale;
	public Vector3 pos;
	public Color newColor;
	// Use this for initialization
	void Start () {
		number1=transform.FindChild("1").gameObject;
		number2=transform.FindChild("2").gameObject;
		number3=transform.FindChild("3").gameObject;
		number1.renderer.materials[0].SetColor ("_Color", newColor);
		number2.renderer.materials[0].SetColor ("_Color", newColor);
		number3.renderer.materials[0].SetColor ("_Color", newColor);
		
		number1.SetActive (false);
		number2.SetActive (false);
		// Time.deltaTime is scaled by this value, so with speed 50000 a digit loses 50000 ×
		// 0.00001 = 0.5 scale per real second, going from 1 to 0.5 in about one second while alpha
		// falls twice as fast.
		Time.timeScale=0.00001f;
	}
	
	// Update is called once per frame
	void Update () {
			if(number3.transform.localScale.x>0.5f){
			// All three digits share newColor, so alpha is set back to 1 only while a digit is
			// still at its starting x scale of exactly 1.
			if(number3.transform.localScale.x==1){
				newColor.a=1;
			}
			currentScale=number3.transform.localScale;
			currentScale.x-=Time.deltaTime*speed;
			currentScale.y-=Time.deltaTime*speed;
			currentScale.z-=Time.deltaTime*speed;
			newColor.a-=Time.deltaTime*speed*2;
			number3.renderer.materials[0].SetColor ("_Color", newColor);
			number3.transform.localScale=currentScale;
		}else{
			number3.SetActive(false);
			number2.SetActive(true);
			if(number2.transform.localScale.x==1){
				newColor.a=1;
			}
			if(number2.transform.localScale.x>0.5f){
				currentScale=number2.transform.localScale;
				currentScale.x-=Time.deltaTime*speed;
				currentScale.y-=Time.deltaTime*speed;
				currentScale.z-=Time.deltaTime*speed;
				newColor.a-=Time.deltaTime*speed*2;
				number2.renderer.materials[0].SetColor ("_Color", newColor);
				number2.transform.localScale=currentScale;
			}else{
				number3.SetActive(false);
				number2.SetActive(false);
				number1.SetActive(true);
				if(number1.transform.localScale.x==1){
					newColor.a=1;
				}
				if(number1.transform.localScale.x>0.5f){
					currentScale=number1.transform.localScale;
					currentScale.x-=Time.deltaTime*speed;
					currentScale.y-=Time.deltaTime*speed;
					currentScale.z-=Time.deltaTime*speed;
					newColor.a-=Time.deltaTime*speed*2;
					number1.renderer.materials[0].SetColor ("_Color", newColor);
					number1.transform.localScale=currentScale;
				}else{
					Time.timeScale=1;
					Destroy(transform.gameObject);
				}
			}
		}
		
	}
}
