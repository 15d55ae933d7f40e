/*
 * Places the loading screen at pos with no rotation, then asks CustomTween for a linear MoveTo
 * toward x 0, y 0 over timeToStay seconds, naming LoadingAnimationComplete.
 */
using UnityEngine;

public class LoadingAnimation : MonoBehaviour {

	public Vector3 pos;

	public float timeToStay = 0.2f;

	// Use this for initialization
	void Start () {

		transform.localPosition = pos;
		transform.localEulerAngles = new Vector3(0, 0, 0);
		GameObject.Find("General").gameObject.GetComponent<CustomTween>().CustomTweenType("MoveTo", transform.gameObject, 0, 0, transform.localPosition.z, timeToStay, iTween.EaseType.linear.ToString(), true, "LoadingAnimationComplete", 0, string.Empty);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
