/*
 * Keeps one music source alive across scene loads and following the camera, and starts or stops it
 * as the saved MusicOn setting changes.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour {

	bool musicOn = false;
	AudioSource audioTrack;

	public float volumeValue = 0.2f;
	private bool appPaused = false;

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	void Start()
	{
		audioTrack = GetComponent<AudioSource>().audio;

		audioTrack.volume = volumeValue;

		
		// With no saved MusicOn key, the music plays by default.
		if(PlayerPrefs.HasKey("MusicOn"))
		{
			if(PlayerPrefs.GetInt("MusicOn") == 1)
			{
				musicOn = true;
				audioTrack.Play();
			}
			else
			{
				musicOn = false;
				audioTrack.Stop();
			}
		}
		else
		{
			musicOn = true;
			audioTrack.Play();
		}
		
	}

	void OnApplicationPause(bool pauseStatus)
	{
		appPaused = pauseStatus;
	}

	// Update is called once per frame
	void Update () {

        transform.position = Camera.main.transform.position;
		
		// The setting is checked every frame; without the key, Update never changes playback.
		if(PlayerPrefs.HasKey("MusicOn"))
		{
			if(PlayerPrefs.GetInt("MusicOn") == 0)
			{
				if(audioTrack.isPlaying == true)
				{
					audioTrack.Stop();
					musicOn = false;
				}
			}
			else
			{
				if(musicOn == false)
				{
					audioTrack.Play();
					musicOn = true;
				}
				else
				{
					if(audioTrack.isPlaying == false)
					{
						
					}
				}
			}
		}

		// While the app is paused, the track is muted rather than stopped, and volumeValue comes
		// back on resume.
		if(appPaused == true)
		{
			audioTrack.volume = 0f;
		}
		else
		{
			audioTrack.volume = volumeValue;
		}
	}
}
