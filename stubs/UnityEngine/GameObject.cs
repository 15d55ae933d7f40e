// Stand-in for the Unity engine: GameObject (components, active state, tag, Find, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool activeSelfValue = true;
    internal bool keepOnLoad;   // DontDestroyOnLoad
    internal bool isTemplate;   // made in prefab mode: not in any scene

    public GameObject() : this("New Game Object") { }

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { go = this };
        components.Add(transform);
        Engine.Register(this);
    }

    public Transform transform { get; }
    public string tag { get; set; } = "Untagged";
    public GameObject gameObject => this;
    public Renderer renderer => GetComponent<Renderer>();

    public bool activeSelf => activeSelfValue;

    public bool activeInHierarchy
    {
        get
        {
            for (Transform t = transform; t is not null; t = t.parentT)
                if (!t.go.activeSelfValue) return false;
            return true;
        }
    }

    public void SetActive(bool value)
    {
        activeSelfValue = value;
        if (value) Engine.AwakeTree(this);
    }

    public T AddComponent<T>() where T : Component
    {
        var c = (T)Activator.CreateInstance(typeof(T), true);
        c.go = this;
        components.Add(c);
        if (c is MonoBehaviour mb) Engine.AwakeIfReady(mb);
        return c;
    }

    // Matches by type or base type; null when absent.
    public T GetComponent<T>()
    {
        foreach (Component c in components)
            if (c is T found) return found;
        return default;
    }

    // Calls the named method (any visibility, no arguments) on each script of this object.
    public void SendMessage(string methodName)
    {
        bool received = false;
        foreach (Component c in components.ToArray())
            if (c is MonoBehaviour mb && !mb.destroyed && Engine.Call(mb, methodName)) received = true;
        if (!received) Engine.WriteLog("SendMessage " + methodName + " has no receiver!");
    }

    // First active object of that name, in creation order.
    public static GameObject Find(string name)
    {
        foreach (GameObject go in Engine.objects)
            if (go.name == name && go.activeInHierarchy) return go;
        return null;
    }
}
