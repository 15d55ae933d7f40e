// Stand-in for the Unity engine: the engine player's part (scenes, prefabs, the frame loop, script callbacks) and the host API.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public const float FrameTime = 1f / 60f;   // one frame of real time
    const float FixedStep = 0.02f;

    internal static readonly List<GameObject> objects = new List<GameObject>();   // the scene, creation order
    static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
    static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();   // prefabs and resources by path
    internal static readonly List<Object> pendingDestroy = new List<Object>();
    internal static string pendingLevel;
    static bool prefabMode, building;
    static double fixedTime;   // scaled time not yet run as fixed steps
    static long frameCount;
    static GameObject hovered;   // under the pointer, for OnMouseEnter/OnMouseExit
    static readonly List<string> log = new List<string>();

    public static Action<string> Logged;   // called with each line as it is logged

    // Live scene objects in creation order, inactive included, destroyed ones gone (a copy).
    public static List<GameObject> Objects => new List<GameObject>(objects);
    public static List<string> Log => log;

    // --- host API ---

    public static void Reset()
    {
        foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
        objects.Clear();
        scenes.Clear();
        assets.Clear();
        pendingDestroy.Clear();
        pendingLevel = null;
        prefabMode = building = false;
        fixedTime = 0;
        frameCount = 0;
        hovered = null;
        log.Clear();
        PlayerPrefs.Clear();
        Input.Reset();
        Time.Reset();
        Application.Reset();
        Physics.Reset();
        Screen.showCursor = true;
        Random.seed = 0;
    }

    // Build index = order added.
    public static void AddScene(string name, Action build) => scenes.Add((name, build));

    // build() runs now in prefab mode: what it makes are templates, outside any scene.
    public static void AddPrefab(string path, Func<GameObject> build)
    {
        prefabMode = true;
        try { assets[path] = build(); }
        finally { prefabMode = false; }
    }

    public static void AddResource(string path, Object asset) => assets[path] = asset;

    public static void Load(string scene) => LoadScene(scene);

    public static void Frame()
    {
        Input.BeginFrame();
        frameCount++;
        Time.realtimeSinceStartup = (float)(frameCount * (double)FrameTime);
        float frameDelta = FrameTime * Time.timeScale;
        Time.deltaTime = frameDelta;

        foreach (MonoBehaviour mb in Scripts())
        {
            if (mb.startCalled || !IsLive(mb)) continue;
            if (!mb.awakeCalled) { mb.awakeCalled = true; Call(mb, "Awake"); }
            mb.startCalled = true;
            Call(mb, "Start");
        }

        fixedTime += frameDelta;
        while (fixedTime >= FixedStep)
        {
            fixedTime -= FixedStep;
            Time.deltaTime = FixedStep;
            foreach (MonoBehaviour mb in Scripts())
                if (mb.startCalled && IsLive(mb)) Call(mb, "FixedUpdate");
            Physics.TriggerPass();
        }
        Time.deltaTime = frameDelta;

        foreach (MonoBehaviour mb in Scripts())
            if (mb.startCalled && IsLive(mb)) Call(mb, "Update");

        MousePass();

        foreach (MonoBehaviour mb in Scripts())
            if (mb.startCalled && IsLive(mb)) Call(mb, "OnGUI");

        // End of the frame: destroyed objects go, then a pending LoadLevel.
        ProcessDestroys();
        if (pendingLevel != null)
        {
            string level = pendingLevel;
            pendingLevel = null;
            LoadScene(level);
        }
    }

    public static void Run(float seconds)
    {
        long frames = (long)Math.Round(seconds / (double)FrameTime);
        for (long i = 0; i < frames; i++) Frame();
    }

    public static void SendApplicationPause(bool paused)
    {
        foreach (MonoBehaviour mb in Scripts())
            if (IsLive(mb)) Call(mb, "OnApplicationPause", new[] { typeof(bool) }, new object[] { paused });
    }

    // --- used by the rest of the stand-in ---

    internal static void WriteLog(string line)
    {
        log.Add(line);
        Logged?.Invoke(line);
    }

    internal static Object FindAsset(string path) => assets.TryGetValue(path, out Object o) && !Object.IsNull(o) ? o : null;

    internal static void Register(GameObject go)
    {
        if (prefabMode) go.isTemplate = true;
        else objects.Add(go);
    }

    // Awake runs once, when the object is first active in a scene (deferred while a scene is built).
    internal static void AwakeIfReady(MonoBehaviour mb)
    {
        if (building || prefabMode || mb.awakeCalled || mb.go.isTemplate || mb.destroyed || !mb.go.activeInHierarchy) return;
        mb.awakeCalled = true;
        Call(mb, "Awake");
    }

    internal static void AwakeTree(GameObject go)
    {
        foreach (Component c in go.components.ToArray())
            if (c is MonoBehaviour mb) AwakeIfReady(mb);
        foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
    }

    // To every live script on a live object.
    internal static void SendToObject(GameObject go, string method, Type[] signature = null, object[] args = null)
    {
        if (go.destroyed || !go.activeInHierarchy) return;
        foreach (Component c in go.components.ToArray())
            if (c is MonoBehaviour mb && IsLive(mb)) Call(mb, method, signature, args);
    }

    // Calls a script's callback if its class (or a base class) declares it, public or not.
    // Returns whether the method exists. An exception is logged and the frame goes on.
    internal static bool Call(MonoBehaviour mb, string method, Type[] signature = null, object[] args = null)
    {
        MethodInfo m = FindMethod(mb.GetType(), method, signature ?? Type.EmptyTypes);
        if (m == null) return false;
        try
        {
            m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
        catch (Exception e)
        {
            WriteLog("Exception in " + mb.GetType().Name + "." + method + ": " + e.Message);
        }
        return true;
    }

    static readonly Dictionary<(Type, string, string), MethodInfo> methods = new Dictionary<(Type, string, string), MethodInfo>();

    static MethodInfo FindMethod(Type type, string name, Type[] signature)
    {
        var key = (type, name, string.Join(",", (object[])signature));
        if (methods.TryGetValue(key, out MethodInfo m)) return m;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            m = t.GetMethod(name, flags, null, signature, null);
        methods[key] = m;
        return m;
    }

    // A snapshot of every script in the scene, so callbacks may add or destroy objects.
    static List<MonoBehaviour> Scripts()
    {
        var list = new List<MonoBehaviour>();
        foreach (GameObject go in objects)
            foreach (Component c in go.components)
                if (c is MonoBehaviour mb) list.Add(mb);
        return list;
    }

    static bool IsLive(MonoBehaviour mb) => !mb.destroyed && !mb.go.destroyed && mb.enabled && mb.go.activeInHierarchy;

    static void MousePass()
    {
        GameObject over = null;
        Camera cam = Camera.main;
        if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
            over = hit.collider.gameObject;
        if (ReferenceEquals(over, hovered)) return;
        GameObject old = hovered;
        hovered = over;
        if (old != null) SendToObject(old, "OnMouseExit");
        if (over != null) SendToObject(over, "OnMouseEnter");
    }

    static void ProcessDestroys()
    {
        while (pendingDestroy.Count > 0)
        {
            Object[] batch = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (Object o in batch) DestroyNow(o);
        }
    }

    static void DestroyNow(Object o)
    {
        if (o.destroyed) return;
        switch (o)
        {
            case GameObject go:
                go.transform.parentT?.children.Remove(go.transform);
                MarkDestroyed(go);
                break;
            case Transform:
                break;   // a Transform goes only with its object
            case Component c:
                c.go.components.Remove(c);
                c.destroyed = true;
                break;
            default:
                o.destroyed = true;
                break;
        }
    }

    // The object, its components and its children (all of them) are gone; live scripts get OnDisable first.
    static void MarkDestroyed(GameObject go)
    {
        SendToObject(go, "OnDisable");
        go.destroyed = true;
        foreach (Component c in go.components) c.destroyed = true;
        objects.Remove(go);
        foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
    }

    // Roots not kept by DontDestroyOnLoad go, the scene is built (Awake deferred to its end),
    // then OnLevelWasLoaded(index) goes to every script.
    static void LoadScene(string name)
    {
        int index = scenes.FindIndex(s => s.name == name);
        if (index < 0)
        {
            WriteLog("Level '" + name + "' couldn't be loaded: no such scene");
            return;
        }
        foreach (GameObject go in objects.ToArray())
            if (!go.destroyed && go.transform.parentT is null && !go.keepOnLoad)
            {
                MarkDestroyed(go);
            }
        building = true;
        try { scenes[index].build(); }
        finally { building = false; }
        Application.loadedLevelName = name;
        foreach (GameObject go in objects.ToArray())
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) AwakeIfReady(mb);
        foreach (MonoBehaviour mb in Scripts())
            if (IsLive(mb)) Call(mb, "OnLevelWasLoaded", new[] { typeof(int) }, new object[] { index });
    }
}
