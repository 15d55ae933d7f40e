using UnityEngine;
using FB;

public class InteractiveConsole : MonoBehaviour {

	// Shares asked for but not posted yet, because Facebook was still loading.
	private int sharesWanted = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The loader supplies its Facebook in its Start, a frame after StartFbShare added it.
		while(sharesWanted > 0 && CompiledFacebookLoader.Loaded != null){
			sharesWanted--;
			PostStory();
		}
	}

	/// <summary>
	/// Called by FbButton. Loads Facebook through the iOS loader and posts one feed story about the
	/// current level and its high score, at once when Facebook is loaded, else once it is.
	/// </summary>
	public void StartFbShare () {
		FBComponentFactory.GetComponent<Facebook.IOSFacebookLoader>();
		if(CompiledFacebookLoader.Loaded != null){
			PostStory();
		}else{
			sharesWanted++;
		}
	}

	void PostStory () {
		int levelNr = PlayerPrefs.GetInt("LevelNr");
		int highScore = 0;
		int[] highScores = PlayerPrefsX.GetIntArray("HighScores");
		// HighScores is indexed from 0 while level numbers start at 1.
		if(highScores != null && levelNr >= 1 && levelNr <= highScores.Length){
			highScore = highScores[levelNr - 1];
		}
		CompiledFacebookLoader.Loaded.Feed("Level " + levelNr, "High score: " + highScore);
	}
}
