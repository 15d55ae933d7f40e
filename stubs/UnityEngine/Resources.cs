// Stand-in for the Unity engine: Resources (the prefabs and assets the host registered).
namespace UnityEngine;

public static class Resources
{
    // The registered prefab or asset, else null.
    public static Object Load(string path) => Engine.FindAsset(path);

    // A Sprite or Texture2D that nobody registered is a blank placeholder named after the path (missing art).
    public static T Load<T>(string path) where T : Object
    {
        if (Engine.FindAsset(path) is T found) return found;
        if (typeof(T) == typeof(Sprite)) return (T)(Object)new Sprite { name = path };
        if (typeof(T) == typeof(Texture2D) || typeof(T) == typeof(Texture)) return (T)(Object)new Texture2D { name = path };
        return null;
    }
}
