/*
 * Builds iTween parameter Hashtables for move, scale, rotate, fade and color tweens and starts
 * them on a given object. Every call sets "ignoretimescale", so these tweens keep running while
 * other scripts hold Time.timeScale near or at zero. Each call also names a method in "oncomplete"
 * and makes this object the "oncompletetarget", so the callback runs here. The default
 * OnCompleteTween does nothing, while LoadingAnimationComplete loads sceneToLoad. Awake keeps this
 * object alive across scene loads.
 */
using UnityEngine;
using System.Collections;

public class CustomTween : MonoBehaviour {
	public string sceneToLoad=string.Empty;
	public bool hasAds=false;
	public bool hasFullScreenAd=false;
	private GameObject adManager;
	// Use this for initialization

	void Awake(){
		DontDestroyOnLoad(transform.gameObject);
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	
	}

	/// <summary>
	/// Returns true when tweenType is one of the seven listed names. Any other string still starts
	/// a MoveTo with the same parameters but returns false, so a false result does not mean nothing
	/// moved.
	/// </summary>
	internal bool CustomTweenType(string tweenType="MoveTo", GameObject objToTween=null,float customX=1,float customY=1, float customZ=0.01f,float customTime=1,string easeType="linear",bool isLocal=false,string OnCompleteMethod="OnCompleteTween",float customTweenDelay=0,string customTweenName=""){
		Hashtable iTweenObj=new Hashtable();
		iTweenObj.Add("x",customX);
		iTweenObj.Add("y",customY);
		iTweenObj.Add("z",customZ);
		iTweenObj.Add("time",customTime);
		iTweenObj.Add ("ignoretimescale",true);
		iTweenObj.Add ("delay",customTweenDelay);
		iTweenObj.Add ("name",customTweenName);
		iTweenObj.Add ("easetype",easeType);
		iTweenObj.Add ("islocal",isLocal);
		
		iTweenObj.Add ("oncomplete",OnCompleteMethod);
		iTweenObj.Add ("oncompletetarget",this.gameObject);
		
		
		switch (tweenType) {
		case "MoveTo":
			iTween.MoveTo (objToTween,iTweenObj);						
			return true;
		case "ScaleTo":
			iTween.ScaleTo ((objToTween),iTweenObj);		
			return true;
		case "MoveFrom":
			iTween.MoveFrom ((objToTween),iTweenObj);		
			return true;
		case "ScaleFrom":
			iTween.ScaleFrom ((objToTween),iTweenObj);		
			return true;
		case "RotateTo":
			iTween.RotateTo ((objToTween),iTweenObj);		
			return true;
		case "RotateFrom":
			iTween.RotateFrom ((objToTween),iTweenObj);		
			return true;
		case "RotateBy":
			iTween.RotateBy ((objToTween),iTweenObj);		
			return true;
			default:
			iTween.MoveTo (objToTween,iTweenObj);
			return false;
			
		}
	}

	internal void CustomMoveTo(Vector3[] customPath,GameObject objToTween=null,float customTime=1,string easeType="linear",string OnCompleteMethod="OnCompleteTween"){
		Hashtable iTweenObj=new Hashtable();
		// A single point is passed as "position", a plain move to that point. Longer arrays are
		// passed as "path", so the object moves through the points in order.
		if(customPath.Length==1){
			iTweenObj.Add("position",customPath[0]);
		}else{
			iTweenObj.Add("path",customPath);
		}
		iTweenObj.Add("time",customTime);
		iTweenObj.Add ("ignoretimescale",true);		
		iTweenObj.Add ("easetype",easeType);
		iTweenObj.Add ("oncomplete",OnCompleteMethod);
		iTweenObj.Add ("oncompletetarget",this.gameObject);
		
		
		
		iTween.MoveTo (objToTween,iTweenObj);						
			
	}

	/// <summary>
	/// Only "FadeTo" and "FadeFrom" start a tween. Any other type starts nothing and returns false.
	/// </summary>
	internal bool CustomFadeType(string tweenType="FadeTo", GameObject objToTween=null,float customAlpha=1,float customTime=1,string easeType="linear",string OnCompleteMethod="OnCompleteTween",float customTweenDelay=0,string customTweenName=""){
		Hashtable iTweenObj=new Hashtable();
		iTweenObj.Add("alpha",customAlpha);
		iTweenObj.Add("time",customTime);
		iTweenObj.Add ("ignoretimescale",true);
		iTweenObj.Add ("delay",customTweenDelay);
		iTweenObj.Add ("name",customTweenName);
		iTweenObj.Add ("easetype",easeType);
		iTweenObj.Add ("oncomplete",OnCompleteMethod);
		iTweenObj.Add ("oncompletetarget",this.gameObject);
		
		switch (tweenType) {
		case "FadeTo":
			iTween.FadeTo (objToTween,iTweenObj);			
			return true;
		case "FadeFrom":
			iTween.FadeFrom (objToTween,iTweenObj);		
			return true;
		default:			
			return false;
		}
	}

	/// <summary>
	/// The delay is fixed at 0.05 seconds. An unknown tweenType still runs ColorTo but returns
	/// false.
	/// </summary>
	internal bool CustomColorTween(Color customColor,string tweenType="ColorTo", GameObject objToTween=null,float customTime=1,string easeType="linear",string OnCompleteMethod="OnCompleteTween",string name=""){
		Hashtable iTweenObj=new Hashtable();
		iTweenObj.Add("color",customColor);
		iTweenObj.Add("time",customTime);
		iTweenObj.Add("delay",0.05f);
		iTweenObj.Add ("ignoretimescale",true);
		iTweenObj.Add ("easetype",easeType);
		iTweenObj.Add ("oncomplete",OnCompleteMethod);
		iTweenObj.Add ("oncompletetarget",this.gameObject);
		iTweenObj.Add ("name",name);
		
		switch (tweenType) {
		case "ColorTo":
			iTween.ColorTo (objToTween,iTweenObj);			
			return true;
		case "ColorFrom":
			iTween.ColorFrom (objToTween,iTweenObj);		
			return true;
		default:	
			iTween.ColorTo (objToTween,iTweenObj);			
			return false;
		}
	}

	void OnCompleteTween(){
		
	}
	/// <summary>
	/// Can be named as OnCompleteMethod so that the scene in sceneToLoad loads when the tween ends.
	/// </summary>
	void LoadingAnimationComplete(){
		Application.LoadLevel(sceneToLoad);
		
	}

	void OnLevelWasLoaded(int iLevel){
		
	}

	void OnApplicationPause(bool stare){
	}
	
}
