// Stand-in for the Unity engine: Camera (a pinhole at its position looking along +z, 60° vertical field of view).
using System;

namespace UnityEngine;

public class Camera : Behaviour
{
    const double FieldOfView = 60.0;

    // The first active, enabled camera on an object tagged MainCamera.
    public static Camera main
    {
        get
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                Camera cam = go.GetComponent<Camera>();
                if (cam != null && cam.enabled) return cam;
            }
            return null;
        }
    }

    // Pixels per unit at depth 1.
    static double Focal => Screen.height / 2.0 / Math.Tan(FieldOfView / 2.0 * Math.PI / 180.0);

    // Screen x, y (pixels, y up from the bottom) and z = depth in front of the camera.
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 c = transform.position;
        double depth = position.z - c.z, f = Focal;
        return new Vector3(
            (float)(Screen.width / 2.0 + (position.x - c.x) * f / depth),
            (float)(Screen.height / 2.0 + (position.y - c.y) * f / depth),
            (float)depth);
    }

    // The inverse of WorldToScreenPoint: position.z is the depth.
    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        Vector3 c = transform.position;
        double f = Focal;
        return new Vector3(
            (float)(c.x + (position.x - Screen.width / 2.0) * position.z / f),
            (float)(c.y + (position.y - Screen.height / 2.0) * position.z / f),
            c.z + position.z);
    }

    // From the camera through the screen point at depth 1.
    public Ray ScreenPointToRay(Vector3 position)
    {
        double f = Focal;
        return new Ray(transform.position, new Vector3(
            (float)((position.x - Screen.width / 2.0) / f),
            (float)((position.y - Screen.height / 2.0) / f),
            1f));
    }
}
