// Stand-in for the Unity engine: Screen (800×480) and GUI (drawing does nothing here).
namespace UnityEngine;

public static class Screen
{
    public static int width => 800;
    public static int height => 480;
    public static bool showCursor { get; set; } = true;
}

public static class GUI
{
    public static void DrawTexture(Rect position, Texture image) { }
}
