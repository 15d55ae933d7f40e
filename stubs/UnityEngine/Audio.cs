// Stand-in for the Unity engine: AudioSource (no sound; it only keeps time).
namespace UnityEngine;

public class AudioSource : Behaviour
{
    bool playing;
    float startedAt;

    public float volume { get; set; } = 1f;
    public bool loop { get; set; }
    public float clipLength { get; set; } = 0.5f;   // seconds; stands in for the clip

    // True from Play for clipLength seconds of real time, or until Stop when looping.
    public bool isPlaying => playing && (loop || Time.realtimeSinceStartup < startedAt + clipLength);

    public void Play()
    {
        playing = true;
        startedAt = Time.realtimeSinceStartup;
    }

    public void Stop() => playing = false;

    internal override void OnCloned() => playing = false;
}
