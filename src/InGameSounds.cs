/*
 * Plays an audio source that survives scene loads and can follow the camera. Its volume is set
 * every frame from the SoundFxOn preference and the container's pause and end-of-game flags.
 * Unless dontDestroy is set, an instance removes itself once its sound has played.
 */
using UnityEngine;

public class InGameSounds : MonoBehaviour {
	public bool isWithCamera;
	public float volumeValue = 1f;
	private AudioSource audioTrack;
	private bool played = false;
	public bool dontDestroy = false;
	public bool isLoop = false;
	private GameObject container;
	public bool newScreen = false;
	
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this.transform.gameObject);
	}
	void Start () {
		GetComponent<AudioSource>().volume = volumeValue;
		if (isLoop) {
			GetComponent<AudioSource>().loop = true;
		}
		if (isWithCamera) {
			transform.parent = Camera.main.transform;
		}
		// The camera's parent holds the Container whose flags mute this sound.
		container = Camera.main.transform.parent.transform.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (isWithCamera) {
			transform.position = Camera.main.transform.position;
		}
		
		// Only a stored 1 gives volumeValue, and newScreen sounds ignore the pause and end-of-game
		// muting.
		if (PlayerPrefs.GetInt("SoundFxOn") == 1) {
			if (!newScreen) {
				if (container.GetComponent<Container>().gamePaused||container.GetComponent<Container>().gameDone||container.GetComponent<Container>().gameOver) {
					GetComponent<AudioSource>().volume = 0;
				} else {
					GetComponent<AudioSource>().volume = volumeValue;
				}
			} else {
				GetComponent<AudioSource>().volume = volumeValue;
			}
		} else {
			GetComponent<AudioSource>().volume = 0;
		}
		
		
		// played is set only once Play has actually started, so an instance is not destroyed
		// before its sound begins.
		if (played&&!GetComponent<AudioSource>().isPlaying&&!dontDestroy) {
			Destroy(this.transform.gameObject);
		}
	}
	
	public void PlaySound() {
		if (PlayerPrefs.GetInt("SoundFxOn") == 1) {
			GetComponent<AudioSource>().Play();
			if (GetComponent<AudioSource>().isPlaying) {
				played = true;
			}
		} else {
			// With effects off, or a missing key that reads as 0, one-shot instances remove
			// themselves at once instead of waiting to play.
			if (!dontDestroy) {
				Destroy(this.transform.gameObject);
			}
		}
	}
}
