// Stand-in for the Unity engine: Object, the base of every engine object (Instantiate, Destroy, DontDestroyOnLoad, null when destroyed).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    string objectName = "";
    internal bool destroyed;

    public virtual string name { get => objectName; set => objectName = value; }

    internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

    // A destroyed object compares equal to null, as in Unity.
    public static bool operator ==(Object a, Object b)
    {
        bool aNull = IsNull(a), bNull = IsNull(b);
        if (aNull || bNull) return aNull && bNull;
        return ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !IsNull(o);

    // Reference identity, so engine lists and dictionaries never mix up two destroyed objects.
    public override bool Equals(object other) => ReferenceEquals(this, other) || (other == null && destroyed);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => name;

    internal Object CloneShallow() => (Object)MemberwiseClone();

    public static Object Instantiate(Object original)
    {
        if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
        if (original is GameObject go) return CloneGameObject(go);
        Object copy = original.CloneShallow();
        copy.name = original.name + "(Clone)";
        return copy;
    }

    // Takes effect at the end of the frame; until then the object is still there.
    public static void Destroy(Object obj)
    {
        if (IsNull(obj)) return;
        Engine.pendingDestroy.Add(obj);
    }

    public static void DontDestroyOnLoad(Object target)
    {
        if (target is GameObject go) go.keepOnLoad = true;
        else if (target is Component c) c.gameObject.keepOnLoad = true;
    }

    // Copies the tree (a root in the current scene), then points the copied scripts' fields that
    // referred into the original tree at the copies, then runs Awake.
    static GameObject CloneGameObject(GameObject original)
    {
        var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        GameObject root = CopyTree(original, null, map);
        root.name = original.name + "(Clone)";
        foreach (Object copy in map.Values)
            if (copy is MonoBehaviour mb) PointInsideTree(mb, map);
        Engine.AwakeTree(root);
        return root;
    }

    static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
    {
        var go = new GameObject(original.name) { tag = original.tag };
        go.activeSelfValue = original.activeSelfValue;
        Transform t = go.transform, o = original.transform;
        t.localPosition = o.localPosition;
        t.localScale = o.localScale;
        t.localEulerAngles = o.localEulerAngles;
        if (parent is not null)
        {
            t.parentT = parent;
            parent.children.Add(t);
        }
        map[original] = go;
        map[o] = t;
        foreach (Component c in original.components)
        {
            if (c is Transform) continue;
            var copy = (Component)c.CloneShallow();
            copy.go = go;
            copy.OnCloned();
            go.components.Add(copy);
            map[c] = copy;
        }
        foreach (Transform child in o.children) CopyTree(child.gameObject, t, map);
        return go;
    }

    static void PointInsideTree(Component copy, Dictionary<Object, Object> map)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type type = copy.GetType(); type != null && type.Namespace != "UnityEngine"; type = type.BaseType)
            foreach (FieldInfo f in type.GetFields(all))
            {
                object value = f.GetValue(copy);
                if (value is Object o && map.TryGetValue(o, out Object inside))
                    f.SetValue(copy, inside);
                else if (value is Array array && array.Rank == 1)
                {
                    // Arrays are per copy, as Unity copies them; elements pointing into the tree are moved.
                    var own = (Array)array.Clone();
                    if (!own.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < own.Length; i++)
                            if (own.GetValue(i) is Object e && map.TryGetValue(e, out Object x)) own.SetValue(x, i);
                    f.SetValue(copy, own);
                }
            }
    }
}
