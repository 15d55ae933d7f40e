// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (the base of every script).
namespace UnityEngine;

public class Component : Object
{
    internal GameObject go;

    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public string tag { get => go.tag; set => go.tag = value; }
    public override string name { get => go?.name; set => go.name = value; }
    public Renderer renderer => go.GetComponent<Renderer>();
    public AudioSource audio => go.GetComponent<AudioSource>();

    public T GetComponent<T>() => go.GetComponent<T>();

    // Called on a fresh copy made by Instantiate.
    internal virtual void OnCloned() { }
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

// Its callbacks (Awake, Start, Update, ...) are found by reflection; see Engine.
public class MonoBehaviour : Behaviour
{
    internal bool awakeCalled, startCalled;

    internal override void OnCloned()
    {
        awakeCalled = false;
        startCalled = false;
    }
}
