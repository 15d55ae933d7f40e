using Func = System.Func<bool>;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine with the host's scenes registered.
public abstract class GameTest
{
	protected static readonly string[] HintKeys = { "AcceleratingShown", "BrakingShown", "HealthInfoShown", "NewHealthShown",
		"TargetsNrShown", "DistanceShown", "TiltShown", "NewTargetHitShown" };

	protected GameTest()
	{
		Engine.Reset();
		GA.API.Design.Events.Clear();
		FB.IOSFacebook.Posted.Clear();
		FB.CompiledFacebookLoader.Loaded = null;
		Scenes.Register();
	}

	protected static void Cmd(params string[] lines)
	{
		foreach (string line in lines) Program.Command(line);
	}

	// As the program starts: the preloader, then the title screen.
	protected static void Boot()
	{
		Engine.Load("Loader");
		Cmd("wait 10");
	}

	// A scene reached by a shortcut after the boot; its scripts have started.
	protected static void Goto(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	// A race with car 1 and sound on; the first-run hints skipped unless asked for.
	protected static void Race(int level = 1, bool hints = false, int seed = 1)
	{
		Boot();
		if (!PlayerPrefs.HasKey("CurrentCar")) PlayerPrefs.SetInt("CurrentCar", 1);
		PlayerPrefs.SetInt("SoundFxOn", 1);
		if (!hints)
			foreach (string key in HintKeys) PlayerPrefs.SetInt(key, 1);
		Random.seed = seed;
		Goto("Level" + level);
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string Scene => Application.loadedLevelName;
	protected static int[] Ints(string key) => PlayerPrefsX.GetIntArray(key);
	protected static bool Shown(string name) => Get<Renderer>(name).enabled;

	protected static Container Box => Get<Container>("Container");
	protected static CarController Car => Get<CarController>("PlayerCar" + PlayerPrefs.GetInt("CurrentCar"));
	protected static List<CarController> Cars(bool targets = false) => Engine.Objects
		.Select(g => g.GetComponent<CarController>()).Where(c => c != null && c.carIsBot && c.carIsTarget == targets).ToList();
	protected static CarController Target => Cars(true).FirstOrDefault();

	// Puts a car in a lane (1-4) at a z, keeping it there.
	protected static void Place(CarController car, int lane, float z)
	{
		car.currentLane = car.newLane = lane;
		car.transform.localPosition = new Vector3(2 * lane - 5, car.transform.localPosition.y, z);
	}

	// Runs frames until the condition holds (at most the given seconds).
	protected static void Until(Func done, float seconds = 10)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Frame();
		Assert.True(done(), "condition not reached in " + seconds + " s");
	}

	protected static void Hold(bool right, bool held)
	{
		Input.mousePosition = new Vector3(right ? 600 : 200, 240, 0);
		Input.SetButton("Fire1", held);
	}

	// Drives on until a target is out, then wrecks it (shortcut) and passes it.
	protected static void BeatTarget()
	{
		Hold(true, true);
		Until(() => Target != null, 20);
		Target.health = 0;
		Until(() => Target == null, 20);
		Hold(true, false);
	}

	protected static void NoExceptions() =>
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception in"));
}
