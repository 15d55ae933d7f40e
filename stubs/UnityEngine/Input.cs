// Stand-in for the Unity engine: Input (set by the host before a frame), KeyCode, Touch, TouchPhase.
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode { None, Escape, Space, Return, LeftArrow, RightArrow, UpArrow, DownArrow }

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch
{
    public Vector2 position { get; set; }
    public TouchPhase phase { get; set; }
}

public static class Input
{
    // held: what the host says now; thisFrame/lastFrame: as read at the start of each frame.
    static HashSet<string> buttonsHeld = new HashSet<string>(), buttonsThisFrame = new HashSet<string>(), buttonsLastFrame = new HashSet<string>();
    static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysThisFrame = new HashSet<KeyCode>(), keysLastFrame = new HashSet<KeyCode>();

    /// <summary>
    /// This is set by the host here, whereas in Unity it is read-only and comes from the device.
    /// </summary>
    public static Vector3 mousePosition { get; set; }
    public static Vector3 acceleration { get; set; }
    public static Touch[] touches { get; set; } = new Touch[0];
    public static int touchCount => touches == null ? 0 : touches.Length;
    public static Touch GetTouch(int index) => touches[index];

    public static void SetButton(string buttonName, bool held)
    {
        if (held) buttonsHeld.Add(buttonName); else buttonsHeld.Remove(buttonName);
    }

    public static void SetKey(KeyCode key, bool held)
    {
        if (held) keysHeld.Add(key); else keysHeld.Remove(key);
    }

    /// <summary>
    /// A button name that was never set gives false here, unlike Unity, which throws an
    /// ArgumentException for a button not defined in the input settings.
    /// </summary>
    public static bool GetButton(string buttonName) => buttonsThisFrame.Contains(buttonName);
    public static bool GetButtonDown(string buttonName) => buttonsThisFrame.Contains(buttonName) && !buttonsLastFrame.Contains(buttonName);
    public static bool GetButtonUp(string buttonName) => !buttonsThisFrame.Contains(buttonName) && buttonsLastFrame.Contains(buttonName);
    public static bool GetKey(KeyCode key) => keysThisFrame.Contains(key);
    public static bool GetKeyDown(KeyCode key) => keysThisFrame.Contains(key) && !keysLastFrame.Contains(key);

    internal static void BeginFrame()
    {
        buttonsLastFrame = buttonsThisFrame;
        buttonsThisFrame = new HashSet<string>(buttonsHeld);
        keysLastFrame = keysThisFrame;
        keysThisFrame = new HashSet<KeyCode>(keysHeld);
    }

    internal static void Reset()
    {
        buttonsHeld.Clear(); buttonsThisFrame.Clear(); buttonsLastFrame.Clear();
        keysHeld.Clear(); keysThisFrame.Clear(); keysLastFrame.Clear();
        mousePosition = Vector3.zero;
        acceleration = Vector3.zero;
        touches = new Touch[0];
    }
}
