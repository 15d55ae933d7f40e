/*
 * Keeps a sound object alive across scene loads, optionally pinned to the main camera each frame,
 * and re-applies volume every frame from the "SoundFxOn" preference. PlaySound only starts the
 * clip when that key exists and equals 1.
 */
using UnityEngine;

public class ButtonsSoundScript : MonoBehaviour {

    public bool isWithCamera;
    private AudioSource audioTrack;
    public float volumeValue=1f;

	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(transform.gameObject);

	}

    void Start()
    {
        audioTrack = GetComponent<AudioSource>().audio;
        audioTrack.volume = volumeValue;
    }
	// Update is called once per frame
	void Update () {

        if (isWithCamera == true) {
            transform.position = Camera.main.transform.position;
        }

        // Checked every frame, so toggling the preference mutes or restores volumeValue without
        // restarting the clip.
        if (PlayerPrefs.GetInt("SoundFxOn") == 1)
        {
            audioTrack.volume = volumeValue;
        }
        else {
            audioTrack.volume = 0f;
        }

	}

	
    public void PlaySound() {
        if (PlayerPrefs.HasKey("SoundFxOn") == true && PlayerPrefs.GetInt("SoundFxOn") == 1) {
            audioTrack.Play();
        }
    }
}
