// Stand-in for the Unity engine: Application (level loading, URLs, quit) and RuntimePlatform.
using System.Collections.Generic;

namespace UnityEngine;

public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXEditor, OSXPlayer, LinuxPlayer, WindowsWebPlayer, OSXWebPlayer, IPhonePlayer, Android }

public static class Application
{
    public static RuntimePlatform platform => RuntimePlatform.Android;
    public static string absoluteURL => "";
    public static string loadedLevelName { get; internal set; } = "";

    // Read by the host.
    public static bool QuitRequested { get; set; }
    public static List<string> OpenedURLs { get; } = new List<string>();

    // The change happens at the end of the frame.
    public static void LoadLevel(string name) => Engine.pendingLevel = name;

    public static void OpenURL(string url)
    {
        Engine.WriteLog("OpenURL " + url);
        OpenedURLs.Add(url);
    }

    public static void Quit()
    {
        Engine.WriteLog("Application.Quit");
        QuitRequested = true;
    }

    internal static void Reset()
    {
        loadedLevelName = "";
        QuitRequested = false;
        OpenedURLs.Clear();
    }
}
