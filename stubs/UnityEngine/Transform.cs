// Stand-in for the Unity engine: Transform (position and scale in a parent chain; angles are kept but turn nothing).
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal Transform parentT;
    internal readonly List<Transform> children = new List<Transform>();

    public Vector3 localPosition { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;
    public Vector3 localEulerAngles { get; set; }

    public Vector3 eulerAngles
    {
        get => parentT is null ? localEulerAngles : parentT.eulerAngles + localEulerAngles;
        set => localEulerAngles = parentT is null ? value : value - parentT.eulerAngles;
    }

    // World position = parent's position + parent's lossyScale × localPosition (no rotation).
    public Vector3 position
    {
        get => parentT is null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition);
        set => localPosition = parentT is null ? value : Divide(value - parentT.position, parentT.lossyScale, 0f);
    }

    public Vector3 lossyScale => parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);

    // Setting the parent keeps the world position and scale.
    public Transform parent
    {
        get => parentT;
        set
        {
            if (ReferenceEquals(value, parentT)) return;
            for (Transform t = value; t is not null; t = t.parentT)
                if (ReferenceEquals(t, this)) return;
            Vector3 worldPosition = position, worldScale = lossyScale;
            parentT?.children.Remove(this);
            parentT = value;
            value?.children.Add(this);
            position = worldPosition;
            localScale = value is null ? worldScale : Divide(worldScale, value.lossyScale, 1f);
        }
    }

    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    // A child by name; "A/B" walks down.
    public Transform Find(string name)
    {
        Transform t = this;
        foreach (string part in name.Split('/'))
        {
            Transform next = null;
            foreach (Transform c in t.children)
                if (c.go.name == part) { next = c; break; }
            if (next is null) return null;
            t = next;
        }
        return t;
    }

    public Transform FindChild(string name) => Find(name);

    public Vector3 InverseTransformPoint(Vector3 position) => Divide(position - this.position, lossyScale, 0f);

    // The object's world box: centre at its position, size its lossyScale.
    internal Bounds WorldBounds()
    {
        Vector3 s = lossyScale;
        return new Bounds(position, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
    }

    // a / b per axis; an axis where b is 0 gives a × whenZero.
    static Vector3 Divide(Vector3 a, Vector3 b, float whenZero) => new Vector3(
        b.x != 0 ? a.x / b.x : a.x * whenZero,
        b.y != 0 ? a.y / b.y : a.y * whenZero,
        b.z != 0 ? a.z / b.z : a.z * whenZero);
}
