// Stand-in for the Unity engine: Time (simulated, advanced by Engine.Frame).
namespace UnityEngine;

public static class Time
{
    // Frame time × timeScale; inside FixedUpdate the fixed step 0.02.
    public static float deltaTime { get; internal set; }
    public static float timeScale { get; set; } = 1f;
    // Real time: FrameTime per frame, whatever timeScale is.
    public static float realtimeSinceStartup { get; internal set; }

    internal static void Reset()
    {
        deltaTime = 0f;
        timeScale = 1f;
        realtimeSinceStartup = 0f;
    }
}
