// Stand-in for the Unity engine: Physics (Raycast against boxes, trigger enter/exit), Collider, BoxCollider, Rigidbody, Collision, ContactPoint.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine;

public class Collider : Component
{
    public bool enabled { get; set; } = true;
}

// Its box is the object's bounds.
public class BoxCollider : Collider { }

// Marks a body: the colliders on it and below it move as one.
public class Rigidbody : Component { }

/// <summary>
/// Empty in this stub, unlike Unity, whose Collision carries the other collider, the contacts and
/// the relative velocity.
/// </summary>
public class Collision { }

public struct ContactPoint { }

public static class Physics
{
    // Nearest enabled collider on an active object whose box the ray enters (at distance >= 0).
    // A box flat on x or y is never hit.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        hitInfo = new RaycastHit();
        bool found = false;
        float best = float.PositiveInfinity;
        foreach (Collider c in LiveColliders())
        {
            Bounds box = c.transform.WorldBounds();
            if (box.extents.x == 0f || box.extents.y == 0f) continue;
            if (Enters(ray, box, out float t) && t < best)
            {
                best = t;
                found = true;
                hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t, distance = t };
            }
        }
        return found;
    }

    static bool Enters(Ray ray, Bounds box, out float distance)
    {
        double tMin = double.NegativeInfinity, tMax = double.PositiveInfinity;
        Vector3 o = ray.origin, d = ray.direction, c = box.center, e = box.extents;
        float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { c.x - e.x, c.y - e.y, c.z - e.z }, hi = { c.x + e.x, c.y + e.y, c.z + e.z };
        for (int i = 0; i < 3; i++)
        {
            if (ds[i] == 0f)
            {
                if (os[i] < lo[i] || os[i] > hi[i]) { distance = 0f; return false; }
                continue;
            }
            double t1 = (lo[i] - os[i]) / (double)ds[i], t2 = (hi[i] - os[i]) / (double)ds[i];
            tMin = Math.Max(tMin, Math.Min(t1, t2));
            tMax = Math.Min(tMax, Math.Max(t1, t2));
        }
        distance = (float)tMin;
        return tMin <= tMax && tMin >= 0;
    }

    internal static List<Collider> LiveColliders()
    {
        var list = new List<Collider>();
        foreach (GameObject go in Engine.objects)
        {
            if (go.destroyed || !go.activeInHierarchy) continue;
            foreach (Component comp in go.components)
                if (comp is Collider c && c.enabled) list.Add(c);
        }
        return list;
    }

    // --- triggers, run by the engine after each fixed step ---

    readonly struct Pair : IEquatable<Pair>
    {
        public readonly Collider a, b;
        public Pair(Collider a, Collider b) { this.a = a; this.b = b; }
        public bool Equals(Pair p) => ReferenceEquals(a, p.a) && ReferenceEquals(b, p.b);
        public override bool Equals(object o) => o is Pair p && Equals(p);
        public override int GetHashCode() => HashCode.Combine(RuntimeHelpers.GetHashCode(a), RuntimeHelpers.GetHashCode(b));
    }

    static List<Pair> touching = new List<Pair>();

    internal static void Reset() => touching = new List<Pair>();

    // A collider's body: its nearest ancestor-or-self with a Rigidbody, or null.
    static GameObject Body(Collider c)
    {
        for (Transform t = c.transform; t is not null; t = t.parentT)
            if (t.go.GetComponent<Rigidbody>() != null) return t.go;
        return null;
    }

    /// <summary>
    /// Unity sends trigger messages only when one of the two colliders is marked as a trigger, and
    /// it also sends OnTriggerStay. This stub has no such flag: any overlapping pair with a body
    /// gets Enter and Exit only.
    /// </summary>
    internal static void TriggerPass()
    {
        List<Collider> cols = LiveColliders();
        var bodies = new GameObject[cols.Count];
        var boxes = new Bounds[cols.Count];
        for (int i = 0; i < cols.Count; i++)
        {
            bodies[i] = Body(cols[i]);
            boxes[i] = cols[i].transform.WorldBounds();
        }
        var now = new List<Pair>();
        for (int i = 0; i < cols.Count; i++)
            for (int j = i + 1; j < cols.Count; j++)
            {
                if (bodies[i] == null && bodies[j] == null) continue;
                if (ReferenceEquals(bodies[i], bodies[j])) continue;
                if (Overlap(boxes[i], boxes[j])) now.Add(new Pair(cols[i], cols[j]));
            }
        var before = new HashSet<Pair>(touching);
        var after = new HashSet<Pair>(now);
        List<Pair> old = touching;
        touching = now;
        foreach (Pair p in old)
            if (!after.Contains(p)) { Send(p.a, p.b, "OnTriggerExit"); Send(p.b, p.a, "OnTriggerExit"); }
        foreach (Pair p in now)
            if (!before.Contains(p)) { Send(p.a, p.b, "OnTriggerEnter"); Send(p.b, p.a, "OnTriggerEnter"); }
    }

    static bool Overlap(Bounds p, Bounds q)
    {
        Vector3 d = p.center - q.center, e = p.extents + q.extents;
        return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
    }

    // To the scripts on the collider's object and, if different, on its body's object.
    static void Send(Collider self, Collider other, string method)
    {
        GameObject target = self.gameObject, body = Body(self);
        Type[] signature = { typeof(Collider) };
        object[] args = { other };
        Engine.SendToObject(target, method, signature, args);
        if (body != null && !ReferenceEquals(body, target)) Engine.SendToObject(body, method, signature, args);
    }
}
