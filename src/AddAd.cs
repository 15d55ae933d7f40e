/*
 * Each GUI pass matches adType against three ad kinds, but every branch, like closeAds and Start,
 * leaves everything unchanged.
 */
using UnityEngine;

public class AddAd : MonoBehaviour {

	public string adType = string.Empty;
	

	// Use this for initialization
	void Start () {

		

	}

	public void closeAds()
	{
	}

	void OnGUI () {
		switch (this.adType) {

		case "preloader":
			{
				break;

			}
		case "interfaces":
			{
				break;

			}
		case "endLevel":
			{
				break;

			}	

		}

	}



}
