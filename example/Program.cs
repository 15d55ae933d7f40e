// The host standing in for the Unity player: it holds the scenes, runs frames and turns typed lines into input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Number arguments are parsed with the invariant culture, so "0.5" means half a second
	/// whatever the machine's locale.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	// The log: each line's run of repeats, frame after frame, printed once when the run ends.
	class Repeat { public string line; public int count; public long last; }
	static readonly List<Repeat> repeats = new List<Repeat>();
	/// <summary>
	/// Count of frames stepped so far; each logged line is stamped with it so Flush can tell a run
	/// that has stopped.
	/// </summary>
	static long frame;

	public static void Main()
	{
		// Hooked up before the first scene loads, so even the Loader scene's logs are collapsed
		// into runs.
		Engine.Logged = Print;
		Scenes.Register();
		Engine.Load("Loader");
		string line;
		while (!Application.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Command(line);
		Flush(long.MaxValue);
	}

	static void Print(string line)
	{
		Repeat r = repeats.Find(x => x.line == line);
		if (r == null) repeats.Add(r = new Repeat { line = line });
		r.count++;
		r.last = frame;
	}

	// Prints the runs not logged since before frame `upTo`, with their counts.
	static void Flush(long upTo)
	{
		foreach (Repeat r in repeats.ToArray())
		{
			// Example: Step in frame 5 calls Flush(5); a line logged again in frame 5 has last 5
			// and waits, while one last logged in frame 4 is printed, with "(x3)" if it came three
			// times.
			if (r.last >= upTo) continue;
			Console.WriteLine(r.count > 1 ? r.line + " (x" + r.count + ")" : r.line);
			repeats.Remove(r);
		}
	}

	static void Step()
	{
		Engine.Frame();
		// Flushing before the counter moves keeps lines logged in this frame pending, so a line
		// repeated every frame stays one run until a frame passes without it.
		Flush(frame);
		frame++;
	}

	static void Run(float seconds)
	{
		// Rounded to the nearest whole frame: at a frame time of 0.1 s, "wait 0.5" steps 5 frames;
		// zero or negative seconds step none.
		long frames = (long)Math.Round(seconds / Engine.FrameTime);
		for (long i = 0; i < frames; i++) Step();
	}

	public static void Command(string line)
	{
		// A null separator splits on any whitespace and empty entries are dropped, so a blank line
		// gives cmd "" and does nothing.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string cmd = w.Length > 0 ? w[0] : "";
		// Bad numbers and unknown key names land in the catches; finally prints every pending log
		// run, even after an early return.
		try
		{
			if (cmd == "wait" && w.Length == 2)
				Run(float.Parse(w[1], Inv));
			else if (cmd == "tap" && w.Length <= 2)
			{
				Vector3? p = w.Length == 2 ? ScreenPointOf(w[1]) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
				if (p == null) return;
				Input.mousePosition = p.Value;
				// The button is down for exactly one stepped frame, then up for one more, so
				// scripts polling Fire1 see a press and then a release.
				Input.SetButton("Fire1", true);
				Step();
				Input.SetButton("Fire1", false);
				Step();
			}
			else if (cmd == "touch" && w.Length == 2)
			{
				Vector3? p = ScreenPointOf(w[1]);
				if (p == null) return;
				Input.touches = new[] { new Touch { position = new Vector2(p.Value.x, p.Value.y), phase = TouchPhase.Ended } };
				Step();
				Input.touches = new Touch[0];
			}
			else if (cmd == "hold" && w.Length == 3 && (w[1] == "left" || w[1] == "right"))
			{
				// 200 and 600 fall on opposite sides of Screen.width / 2 only for widths between
				// 400 and 1200 px.
				Input.mousePosition = new Vector3(w[1] == "left" ? 200f : 600f, 240f, 0f);
				Input.SetButton("Fire1", true);
				Run(float.Parse(w[2], Inv));
				Input.SetButton("Fire1", false);
				Step();
			}
			else if (cmd == "tilt" && w.Length == 2)
				Input.acceleration = new Vector3(float.Parse(w[1], Inv), Input.acceleration.y, Input.acceleration.z);
			else if (cmd == "key" && w.Length == 2)
			{
				// Case-insensitive; a name that is not a KeyCode throws ArgumentException, which
				// the catch below reports.
				KeyCode key = Enum.Parse<KeyCode>(w[1], true);
				Input.SetKey(key, true);
				Step();
				Input.SetKey(key, false);
				Step();
			}
			else if (cmd == "background" && w.Length == 2 && (w[1] == "on" || w[1] == "off"))
				Engine.SendApplicationPause(w[1] == "on");
			else if (cmd == "look")
				Look();
			else if (cmd == "quit" || cmd == "")
				return;
			else
				Console.WriteLine("commands: wait S | tap [NAME] | touch NAME | hold left|right S | tilt X | key NAME | background on|off | look | quit");
		}
		catch (FormatException) { Console.WriteLine("bad number or name: " + line); }
		catch (ArgumentException) { Console.WriteLine("bad number or name: " + line); }
		finally { Flush(long.MaxValue); }
	}

	// The screen point of the active object of that name, as the main camera sees it.
	static Vector3? ScreenPointOf(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null || Camera.main == null)
		{
			Console.WriteLine("no object " + name);
			return null;
		}
		// The z of WorldToScreenPoint is depth in front of the camera; it is dropped because input
		// positions use only x and y.
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return new Vector3(p.x, p.y, 0f);
	}

	static void Look()
	{
		Flush(long.MaxValue);
		Console.WriteLine("scene: " + Application.loadedLevelName + "  timeScale: " + Time.timeScale.ToString(Inv));
		List<string> texts = new List<string>();
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			TextMesh mesh = go.GetComponent<TextMesh>();
			// A TextMesh counts only with text and with no renderer or an enabled one, so hidden
			// HUD texts stay out of the list.
			if (mesh != null && mesh.text != "" && (go.renderer == null || go.renderer.enabled))
				texts.Add(go.name + " \"" + mesh.text + "\"");
			GUIText gui = go.GetComponent<GUIText>();
			if (gui != null && gui.enabled && gui.text != "")
				texts.Add(go.name + " \"" + gui.text + "\"");
		}
		Console.WriteLine("texts: " + string.Join(", ", texts));
		if (Camera.main != null)
		{
			List<string> names = new List<string>();
			Transform cam = Camera.main.transform;
			for (int i = 0; i < cam.childCount; i++)
				if (cam.GetChild(i).gameObject.activeInHierarchy)
					names.Add(cam.GetChild(i).gameObject.name);
			Console.WriteLine("under the camera: " + string.Join(", ", names));
		}
		foreach (GameObject go in Engine.Objects)
		{
			CarController car = go.GetComponent<CarController>();
			if (car == null || !go.activeInHierarchy) continue;
			Console.WriteLine(string.Format(Inv, "car {0}: lane {1}, z {2:F1}, speed {3:F1}, health {4:F0}",
				go.name, car.currentLane, go.transform.position.z, car.speed, car.health));
		}
	}
}
