/*
 * Makes the title screen the scene to load, shows the preloading screen under the main camera for
 * 8 seconds, and sets the ad type to preloader.
 */
using UnityEngine;

public class LoaderScreen : MonoBehaviour {

	GameObject general;

	GameObject loadingScreen;

	GameObject adManager;

	// Use this for initialization
	void Start () {

		general = GameObject.Find("General");
		general.GetComponent<CustomTween>().sceneToLoad = "TitleScreen";
		loadingScreen = Instantiate(Resources.Load("PreloadingScreen")) as GameObject;
		// This is set right after Instantiate, before LoadingAnimation's Start reads it.
		loadingScreen.GetComponent<LoadingAnimation>().timeToStay = 8f;
		loadingScreen.transform.parent = Camera.main.transform;

		adManager = GameObject.Find("AdvertisementManager").gameObject;
		adManager.GetComponent<AddAd>().adType = "preloader";

		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
