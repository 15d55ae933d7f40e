// Stand-in for iTween: linear tweens of position, scale, angles, alpha and colour, then the "oncomplete" message.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only linear exists here, and any "easetype" in the table is ignored, unlike iTween, which
	/// offers many ease types.
	/// </summary>
	public enum EaseType { linear }

	enum Property { Position, Scale, Angles, Alpha, Color }

	Property property;
	Hashtable args;
	bool isLocal;
	bool by;
	bool realTime;
	bool started;
	bool done;
	float delay;
	float time;
	float elapsed;
	float lastRealTime;
	Vector3 startVector, endVector;
	Color startColor, endColor;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Property.Position, false, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Property.Position, true, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Property.Scale, false, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Property.Scale, true, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Property.Angles, false, false); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Property.Angles, true, false); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Property.Angles, false, true); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Property.Alpha, false, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, Property.Alpha, true, false); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Property.Color, false, false); }
	public static void ColorFrom(GameObject target, Hashtable args) { Launch(target, args, Property.Color, true, false); }

	static void Launch(GameObject target, Hashtable args, Property property, bool from, bool by)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.property = property;
		tween.args = args;
		tween.by = by;
		tween.isLocal = Flag(args, "islocal");
		tween.realTime = Flag(args, "ignoretimescale");
		tween.delay = Number(args, "delay", 0f);
		// Only "time" sets the length; iTween's "speed" key is ignored here.
		tween.time = Number(args, "time", 1f);
		tween.lastRealTime = Time.realtimeSinceStartup;
		if (from)
		{
			// The object jumps to the table's values at once and animates back to where it was.
			tween.TakeEnds();
			Vector3 v = tween.startVector; tween.startVector = tween.endVector; tween.endVector = v;
			Color c = tween.startColor; tween.startColor = tween.endColor; tween.endColor = c;
			tween.started = true;
			tween.Apply(0f);
		}
	}

	static bool Flag(Hashtable args, string key)
	{
		return args.Contains(key) && (bool)args[key];
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		if (done)
			return;
		if (realTime)
		{
			float now = Time.realtimeSinceStartup;
			elapsed += now - lastRealTime;
			lastRealTime = now;
		}
		else
		{
			elapsed += Time.deltaTime;
		}
		if (elapsed < delay)
			return;
		if (!started)
		{
			TakeEnds();
			started = true;
		}
		float t = time > 0f ? (elapsed - delay) / time : 1f;
		if (t < 1f)
		{
			Apply(t);
			return;
		}
		Apply(1f);
		done = true;
		// Any "oncompleteparams" value is never passed here, unlike iTween, which hands it to the
		// callback.
		if (args.Contains("oncomplete"))
		{
			GameObject receiver = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			if (receiver != null)
				receiver.SendMessage((string)args["oncomplete"]);
		}
		Destroy(this);
	}

	// Start: the value now. End: the table's value, an axis left out staying as it is.
	void TakeEnds()
	{
		if (property == Property.Alpha || property == Property.Color)
		{
			startColor = ReadColor();
			endColor = startColor;
			if (property == Property.Alpha && args.Contains("alpha"))
				endColor.a = Number(args, "alpha", startColor.a);
			if (property == Property.Color && args.Contains("color"))
				endColor = (Color)args["color"];
			return;
		}
		startVector = ReadVector();
		endVector = startVector;
		if (args.Contains("position"))
		{
			endVector = (Vector3)args["position"];
		}
		else if (args.Contains("path"))
		{
			Vector3[] path = (Vector3[])args["path"];
			// The path is not followed here: the tween goes straight to its last point, whereas
			// iTween moves along a curve through every point.
			endVector = path[path.Length - 1];
		}
		else
		{
			float turn = by ? 360f : 1f;
			Vector3 baseVector = by ? startVector : Vector3.zero;
			if (args.Contains("x")) endVector.x = baseVector.x + Number(args, "x", 0f) * turn;
			if (args.Contains("y")) endVector.y = baseVector.y + Number(args, "y", 0f) * turn;
			if (args.Contains("z")) endVector.z = baseVector.z + Number(args, "z", 0f) * turn;
		}
	}

	void Apply(float t)
	{
		if (property == Property.Alpha || property == Property.Color)
		{
			WriteColor(new Color(
				startColor.r + (endColor.r - startColor.r) * t,
				startColor.g + (endColor.g - startColor.g) * t,
				startColor.b + (endColor.b - startColor.b) * t,
				startColor.a + (endColor.a - startColor.a) * t));
		}
		else
		{
			WriteVector(startVector + (endVector - startVector) * t);
		}
	}

	Vector3 ReadVector()
	{
		switch (property)
		{
		case Property.Scale: return transform.localScale;
		case Property.Angles: return transform.localEulerAngles;
		default: return isLocal ? transform.localPosition : transform.position;
		}
	}

	void WriteVector(Vector3 v)
	{
		switch (property)
		{
		case Property.Scale: transform.localScale = v; break;
		case Property.Angles: transform.localEulerAngles = v; break;
		default:
			if (isLocal) transform.localPosition = v; else transform.position = v;
			break;
		}
	}

	// The sprite's colour when there is a SpriteRenderer, else the renderer's material colour.
	Color ReadColor()
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null)
			return sprite.color;
		if (renderer != null)
			return renderer.material.color;
		return new Color(1f, 1f, 1f, 1f);
	}

	void WriteColor(Color c)
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null)
			sprite.color = c;
		else if (renderer != null)
			renderer.material.color = c;
	}
}
