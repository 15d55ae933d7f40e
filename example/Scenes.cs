// The host standing in for the Unity player: the scenes and prefabs it holds, built with only what the scripts look up.
using UnityEngine;

/// <summary>
/// Builders for every scene and prefab the game loads: Register hands each one to Engine under its
/// name, and each builder creates only the objects, tags and fields the scripts look up.
/// </summary>
public static class Scenes
{
	// Buttons and HUD sit under a camera at depth 5 (about 83 px a unit); dialogs at depth 4 (about 104 px a unit).
	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }
	/// <summary>
	/// A default button is 1.2 by 0.5 units, about 100 by 42 px at depth 5.
	/// </summary>
	static readonly Vector3 Zero = V(0, 0, 0), One = V(1, 1, 1), ButtonSize = V(1.2f, 0.5f, 0.01f);

	/// <summary>
	/// The parent is set first so that localPosition and localScale are taken relative to it; the
	/// tag is set only when one is given.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, Vector3 localPos, Vector3 scale, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = localPos;
		go.transform.localScale = scale;
		if (tag != null) go.tag = tag;
		return go;
	}

	// Blank art: a sprite with no picture.
	static GameObject Sprite(string name, GameObject parent, Vector3 localPos, Vector3 scale)
	{
		GameObject go = Obj(name, parent, localPos, scale);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	// A button: blank sprite, a box the size of its scale, the tag the script tests.
	static GameObject Button(string name, GameObject parent, Vector3 localPos, string tag, Vector3 scale)
	{
		GameObject go = Sprite(name, parent, localPos, scale);
		go.tag = tag;
		go.AddComponent<BoxCollider>();
		return go;
	}

	static GameObject Button(string name, GameObject parent, Vector3 localPos, string tag)
	{
		return Button(name, parent, localPos, tag, ButtonSize);
	}

	static GameObject Text(string name, GameObject parent, Vector3 localPos, string text)
	{
		GameObject go = Obj(name, parent, localPos, V(0.1f, 0.1f, 0.1f));
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	static GameObject GuiText(string name, GameObject parent, string text)
	{
		GameObject go = Obj(name, parent, Zero, One);
		GUIText gui = go.AddComponent<GUIText>();
		gui.text = text;
		gui.fontSize = 20;
		return go;
	}

	static GameObject Camera(GameObject parent, Vector3 localPos)
	{
		// Tagged "MainCamera" so Camera.main finds it; the host's tap and look commands and
		// CarController's fallback container lookup all go through Camera.main.
		GameObject go = Obj("Main Camera", parent, localPos, One, "MainCamera");
		go.AddComponent<Camera>();
		return go;
	}

	// A short clip (the AudioSource default, 0.5 s).
	static GameObject Sound(string name, bool loop = false)
	{
		GameObject go = Obj(name, null, Zero, One);
		go.AddComponent<AudioSource>().loop = loop;
		return go;
	}

	static GameObject Tutorial(string name, bool arrow)
	{
		GameObject go = Sprite(name, null, Zero, One);
		Tutorial t = go.AddComponent<Tutorial>();
		// HealthInfo is the only tutorial given its own pos, (1.5, 1, -1); the others share (0, 0,
		// 4).
		t.pos = name == "HealthInfo" ? V(1.5f, 1f, -1f) : V(0, 0, 4);
		t.thisScale = One;
		// The arrow's initPos repeats the local position it is created at.
		if (arrow) Sprite("sageata", go, V(0, -0.7f, 0), V(0.3f, 0.3f, 0.01f)).AddComponent<PanelArrow>().initPos = V(0, -0.7f, 0);
		return go;
	}

	static GameObject Car(string name, float maxSpeed, bool bot)
	{
		// Starts at x -1, the x of Lane2 (lanes sit at 2i - 5: -3, -1, 1, 3), and at yPos 0.5, so
		// the car begins settled in lane 2.
		GameObject car = Obj(name, null, V(-1, 0.5f, 0), One);
		car.AddComponent<Renderer>();
		car.AddComponent<Rigidbody>();
		CarController cc = car.AddComponent<CarController>();
		cc.maxSpeed = maxSpeed;
		cc.maxHealth = 100;
		cc.health = 100;
		cc.currentLane = 2;
		// newLane equal to currentLane means no lane change is under way at the start.
		cc.newLane = 2;
		cc.yPos = 0.5f;
		cc.carIsBot = bot;
		cc.canChangeColor = bot;
		cc.materialElement = 0;
		// Only bots get a CarBody with four wheels; CarController animates body and wheels only
		// when it finds CarBody.
		if (bot)
		{
			GameObject body = Obj("CarBody", car, Zero, One);
			foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelBL", "WheelBR" })
				Obj(wheel, body, Zero, V(0.2f, 0.4f, 0.4f));
		}
		// Front and rear halves; Container tags a target's rear one "targetCar", and a pickup heals the player's one "car".
		GameObject colliders = Obj("Colliders", car, Zero, One);
		Obj("Collider1", colliders, V(0, 0, 0.5f), One, bot ? null : "car").AddComponent<BoxCollider>();
		Obj("Collider2", colliders, V(0, 0, -0.5f), One).AddComponent<BoxCollider>();
		return car;
	}

	static GameObject Loading(string name)
	{
		GameObject go = Sprite(name, null, Zero, One);
		go.AddComponent<LoadingAnimation>().pos = V(0, 0, 3);
		go.AddComponent<LoadingDots>();
		for (int i = 1; i <= 3; i++)
			Sprite("Dot" + i, go, V(-0.6f + 0.3f * i, -0.8f, 0), V(0.15f, 0.15f, 0.01f));
		return go;
	}

	public static void Register()
	{
		Engine.AddScene("Loader", Loader);
		Engine.AddScene("TitleScreen", TitleScreen);
		Engine.AddScene("LevelSelect", LevelSelect);
		Engine.AddScene("CarSelect", CarSelect);
		for (int n = 1; n <= 21; n++)
		{
			// Copied on each pass: a for loop's variable is shared by every lambda made in it, so
			// without the copy every level would be built with 22.
			int levelNr = n;
			Engine.AddScene("Level" + n, () => Level(levelNr));
		}
		Prefabs();
		Engine.AddResource("Hand", new Texture2D(25, 25) { name = "Hand" });
	}

	static void Loader()
	{
		Camera(null, Zero);
		GameObject general = Obj("General", null, Zero, One);
		general.AddComponent<CustomTween>();
		general.AddComponent<HUDFPS>();
		GameObject ads = Obj("AdvertisementManager", null, Zero, One);
		ads.AddComponent<AddAd>();
		Sprite("CloseAdButton", ads, V(0, 0, 5), V(0.4f, 0.4f, 0.01f)).AddComponent<CloseAd>().initPos = V(0, 0, 5);
		Obj("Loader", null, Zero, One).AddComponent<LoaderScreen>();
	}

	static void TitleScreen()
	{
		GameObject cam = Camera(null, Zero);
		cam.AddComponent<TitleScreen>();
		Button("Play", cam, V(0, 0, 5), "playButtonTitleScreen").AddComponent<ButtonAnimationScript>();
		Button("Options", cam, V(0, 0, 5), "optionsTitleScreen").AddComponent<ButtonAnimationScript>();
		Button("MoreGames", cam, V(0, 0, 5), "moreTitleScreen").AddComponent<ButtonAnimationScript>();
		Button("GooglePlay", cam, V(0, 0, 5), "googleTitleScreen").AddComponent<ButtonAnimationScript>();
	}

	static void LevelSelect()
	{
		GameObject cam = Camera(null, Zero);
		Button("PlayButton", cam, V(0, 0, 5), "playButtonLevelSelect");
		Button("MoreGames", cam, V(0, 0, 5), "moreButtonLevelSelect");
		GuiText("LevelInfo", cam, "");
		GuiText("HighScore", cam, "");
		GameObject select = Obj("LevelSelect", null, Zero, One);
		LevelSelect ls = select.AddComponent<LevelSelect>();
		ls.scalingSpeed = 2;
		ls.movingSpeed = 2;
		ls.infos = new string[21];
		for (int n = 1; n <= 21; n++)
			ls.infos[n - 1] = "Level " + n + ": " + (1 + (n - 1) / 7) + " target(s)";
		// The rotating circle sits at depth 6, behind the level spheres at depth 5.
		GameObject circle = Obj("Circle", select, V(0, 0.3f, 6), One);
		LevelSelectCircle cerc = Sprite("Cerc", circle, Zero, V(2.5f, 2.5f, 0.01f)).AddComponent<LevelSelectCircle>();
		cerc.rotatingAxe = "z";
		cerc.speed = 30;
		// Level spheres 1.5 units wide at depth 5; the current one centred, its neighbours at x ±1.5.
		GameObject numbers = Obj("LevelNumbers", null, V(0, 0.3f, 5), V(1.5f, 1.5f, 1.5f));
		for (int n = 1; n <= 21; n++)
		{
			// Each level is a tagged parent with a box collider, holding a Sphere that carries its
			// level number and a lock sprite 0.1 in front of it.
			GameObject level = Obj("Level" + n, numbers, Zero, One, "levelSelectSphere");
			level.AddComponent<BoxCollider>();
			GameObject sphere = Obj("Sphere", level, Zero, One);
			sphere.AddComponent<Renderer>();
			sphere.AddComponent<LevelSelectCircle>().levelNr = n;
			Sprite("LevelLock", level, V(0, 0, -0.1f), V(0.5f, 0.5f, 0.01f));
		}
	}

	static void CarSelect()
	{
		GameObject cam = Camera(null, Zero);
		Button("PlayButton", cam, V(0, 0, 5), "playButtonCarSelect").AddComponent<ButtonPress>();
		Button("MoreGames", cam, V(0, 0, 5), "moreButtonCarSelect").AddComponent<ButtonPress>();
		// The arrow buttons sit at x ±3.5, about 290 px either side of centre, and are 0.8 units
		// square, about 66 px.
		Button("LeftButton", cam, V(-3.5f, 0, 5), "leftCarSelect", V(0.8f, 0.8f, 0.01f)).AddComponent<ButtonPress>();
		Button("RightButton", cam, V(3.5f, 0, 5), "rightCarSelect", V(0.8f, 0.8f, 0.01f)).AddComponent<ButtonPress>();
		Obj("CarSelect", null, Zero, One).AddComponent<CarSelect>().carsPos = new[] { V(0, 1, 0), V(0, 1, 0), V(0, 1, 0) };
		Obj("Platform", null, V(0, -1, 8), V(3, 0.5f, 3)).AddComponent<Renderer>();
		GameObject info = Obj("carsInfo", cam, V(0, 1.8f, 5), One);
		for (int i = 1; i <= 3; i++)
			Sprite("infoCar" + i, info, Zero, V(3, 0.8f, 0.01f));
		// The lock sits at depth 4.5, in front of the buttons; its two texts share one spot and
		// name levels 7 and 14, the last one-target and two-target levels.
		GameObject carLock = Sprite("CarLock", cam, V(0, -0.5f, 4.5f), V(0.8f, 0.8f, 0.01f));
		Text("UnlockText2", carLock, V(0, -0.8f, 0), "Finish level 7 to unlock").AddComponent<Renderer>();
		Text("UnlockText3", carLock, V(0, -0.8f, 0), "Finish level 14 to unlock").AddComponent<Renderer>();
	}

	static void Level(int n)
	{
		// Everything in the level hangs under this root, named Container to match containerName; a
		// CarController with an empty containerName falls back to the main camera's parent, which
		// is this root.
		GameObject root = Obj("Container", null, Zero, One);
		Container c = root.AddComponent<Container>();
		c.containerName = "Container";
		c.levelNr = n;
		// One target for levels 1-7, two for 8-14, three for 15-21, with every distances entry set
		// to 300.
		c.nrOfTargets = 1 + (n - 1) / 7;
		c.distances = new float[c.nrOfTargets];
		for (int i = 0; i < c.distances.Length; i++) c.distances[i] = 300;
		c.nrOfBots = 3;
		c.nrOfPossibleBots = 2;
		c.colors = new[] { new Color(1, 0, 0, 1), new Color(0, 0.6f, 1, 1), new Color(1, 1, 0, 1), new Color(1, 1, 1, 1) };

		// The camera behind and above the car; its z follows the car.
		GameObject cam = Camera(root, V(0, 3, -6));
		cam.AddComponent<CameraController>();
		GameObject slow = Sprite("SlowDown", cam, V(0, 1, 5), V(2, 0.5f, 0.01f));
		slow.AddComponent<MessageScript>();
		// The slow-down message starts with its renderer switched off.
		slow.renderer.enabled = false;
		for (int i = 1; i <= 3; i++)
		{
			// One looping idle source for each index 1-3, each with an EngineSounds script.
			GameObject engine = Obj("engineIdleC" + i, cam, Zero, One);
			AudioSource idle = engine.AddComponent<AudioSource>();
			idle.loop = true;
			idle.Play();   // plays on awake, from the race's start
			engine.AddComponent<EngineSounds>();
		}
		GameObject top = Obj("PanelTop", cam, V(0, 0, 5), One);
		top.AddComponent<BoxCollider>();   // for the hand cursor; clear of PauseButton on screen
		// pauseScreenPos uses depth 4, the dialog depth.
		top.AddComponent<HudPanelTopScript>().pauseScreenPos = V(0, 0, 4);
		Sprite("Back", top, Zero, V(1, 0.5f, 0.01f));
		// PauseButton is 0.4 units square, about 33 px, at x 0.9 in the top panel.
		Button("PauseButton", top, V(0.9f, 0, 0), "pauseButton", V(0.4f, 0.4f, 0.01f));
		Text("Targets", top, V(1.6f, 0.15f, 0), "Targets:");
		Text("TargetsLeft", top, V(2.4f, 0.15f, 0), "");
		Text("DistanceToTarget", top, V(1.6f, -0.15f, 0), "Next Target In:");
		Text("Distance", top, V(2.4f, -0.15f, 0), "");
		Text("Score", top, V(3.2f, 0.15f, 0), "Score:");
		// On each unpaused fixed step CarController rewrites ScoreNr with totalScore, and HealthNr
		// below with health, both with no decimals, so these texts are only starting values.
		Text("ScoreNr", top, V(3.8f, 0.15f, 0), "0");
		GameObject right = Obj("PanelRight", cam, V(0, 0, 5), One);
		right.AddComponent<HudPanelRightScript>();
		Sprite("Back", right, Zero, V(1, 0.5f, 0.01f));
		Sprite("HealthIcon", right, V(-0.3f, 0, 0), V(0.3f, 0.3f, 0.01f)).AddComponent<HealthOnHud>();
		// CarController finds HealthNr as a child of PanelRight, so both the name and the parent
		// must stay.
		Text("HealthNr", right, V(0.2f, 0, 0), "100");
		Sprite("TargetIndicator", cam, V(0, -1.5f, 5), V(0.5f, 0.5f, 0.01f)).AddComponent<TargetIndicatorScript>();
		Button("MoreGames", cam, V(4, -2.5f, 5), "moreButtonLevel");

		// Player car i gets maxSpeeds[i - 1]: 100, 120 or 140, all above the bots' 80.
		float[] maxSpeeds = { 100, 120, 140 };
		for (int i = 1; i <= 3; i++)
			Car("PlayerCar" + i, maxSpeeds[i - 1], false).transform.parent = root.transform;
		for (int i = 1; i <= 4; i++)
			Obj("Lane" + i, root, V(2 * i - 5, 0, 0), One);
		// A root object named FB holding InteractiveConsole, outside the Container.
		Obj("FB", null, Zero, One).AddComponent<InteractiveConsole>();
	}

	static void Prefabs()
	{
		// Both loading prefabs are built the same way and differ only in name.
		Engine.AddPrefab("PreloadingScreen", () => Loading("PreloadingScreen"));
		Engine.AddPrefab("LoadingScreen", () => Loading("LoadingScreen"));
		foreach (string s in new[] { "soundDown", "soundUp" })
			Engine.AddPrefab("Audio/" + s, () => { GameObject go = Sound(s); go.AddComponent<ButtonsSoundScript>(); return go; });
		foreach (string s in new[] { "superbSound", "lostSound", "warningSound" })
			Engine.AddPrefab("Audio/" + s, () => { GameObject go = Sound(s); go.AddComponent<InGameSounds>().newScreen = s == "lostSound"; return go; });
		Engine.AddPrefab("mainTrack", () => { GameObject go = Sound("mainTrack", true); go.AddComponent<MusicScript>(); return go; });

		// Title's dialogs keep their world place when parented to the title camera (at the origin): depth 4.
		Engine.AddPrefab("Interfete/OptionsScreen", () =>
		{
			// Scaled 0.4, so child places and sizes shrink: CloseButton's local (4.5, 3.5) lands
			// at (1.8, 1.4), and its 1.2 size becomes 0.48 units, about 50 px at depth 4.
			GameObject go = Obj("OptionsScreen", null, V(0, 0, 4), V(0.4f, 0.4f, 0.4f));
			Button("CloseButton", go, V(4.5f, 3.5f, 0), "closeButton", V(1.2f, 1.2f, 0.025f));
			Button("MusicButton", go, V(0, 1.5f, 0), "musicButton", V(4, 1.2f, 0.025f));
			Button("SoundButton", go, V(0, -1.5f, 0), "soundFxButton", V(4, 1.2f, 0.025f));
			// The check marks sit left of their buttons at local x -3, which is -1.2 in the world.
			Sprite("CheckedMusic", go, V(-3, 1.5f, 0), V(0.8f, 0.8f, 0.025f));
			Sprite("CheckedSound", go, V(-3, -1.5f, 0), V(0.8f, 0.8f, 0.025f));
			return go;
		});
		Engine.AddPrefab("Interfete/ExitScreen", () =>
		{
			GameObject go = Obj("ExitScreen", null, V(0, 0, 4), One);
			// Default-size buttons, about 125 by 52 px at depth 4, centred 2 units apart so a gap
			// of 0.8 separates them.
			Button("YesButton", go, V(-1, 0, 0), "yesButton");
			Button("NoButton", go, V(1, 0, 0), "noButton");
			return go;
		});
		for (int i = 1; i <= 3; i++)
		{
			// Declared inside the body, so each lambda keeps its own name rather than the shared
			// loop variable.
			string name = "PlayerCarSelect" + i;
			Engine.AddPrefab("Interfete/" + name, () => { GameObject go = Obj(name, null, Zero, V(1, 0.6f, 2)); go.AddComponent<Renderer>(); return go; });
		}
		// Bots top out at 80, below every player car; CarController counts a hit only when the
		// player is faster than the car it meets.
		Engine.AddPrefab("Bot1", () => Car("Bot1", 80, true));
		Engine.AddPrefab("Bot2", () => Car("Bot2", 80, true));
		Engine.AddPrefab("Health", () =>
		{
			// Placed at y 0.5, the height the cars drive at.
			GameObject go = Obj("Health", null, V(0, 0.5f, 0), V(0.8f, 0.8f, 0.8f));
			go.AddComponent<Renderer>();
			go.AddComponent<BoxCollider>();
			go.AddComponent<HealthScript>();
			return go;
		});
		Engine.AddPrefab("InGame/AwesomeMessage", () =>
		{
			GameObject go = Sprite("AwesomeMessage", null, Zero, One);
			AwesomeMessage m = go.AddComponent<AwesomeMessage>();
			m.pos = V(0, 1, 4);
			m.finishScale = 1;
			m.startScale = 0.2f;
			return go;
		});
		Engine.AddPrefab("InGame/NewTargetMessage", () =>
		{
			GameObject go = Sprite("NewTargetMessage", null, Zero, One);
			go.AddComponent<NewTargetMessage>().pos = V(0, 1.2f, 4);
			return go;
		});
		Engine.AddPrefab("InGame/HealthScore", () =>
		{
			GameObject go = Text("HealthScore", null, Zero, "");
			HealthScore h = go.AddComponent<HealthScore>();
			h.pos = V(0, 0.4f, 0);
			h.scaleX = 0.1f;
			return go;
		});
		Engine.AddPrefab("Effects/ScoreForHit", () =>
		{
			GameObject go = GuiText("ScoreForHit", null, "");
			// GUIText positions are in viewport units, so (0.5, 0.5) is the middle of the screen.
			go.transform.localPosition = V(0.5f, 0.5f, 0);
			go.AddComponent<ScoreForHit>();
			return go;
		});
		Engine.AddPrefab("Effects/Sparks", () =>
		{
			GameObject go = Obj("Sparks", null, Zero, One);
			go.AddComponent<ParticleEmitter>();
			// CarController parents these sparks under the player and turns emit off when the
			// contact ends.
			go.AddComponent<SparksScript>();
			return go;
		});
		Engine.AddPrefab("Interfete/PauseScreen", () =>
		{
			GameObject go = Obj("PauseScreen", null, Zero, One);
			// The pause menu buttons stack at y 0.8, 0 and -0.8; each is 0.5 high, leaving 0.3
			// between them.
			Button("CloseButton", go, V(2, 1.6f, 0), "closeButton", V(0.5f, 0.5f, 0.01f));
			Button("RestartButton", go, V(0, 0.8f, 0), "restartButton", V(1.6f, 0.5f, 0.01f));
			Button("OptionsButton", go, Zero, "optionsButton", V(1.6f, 0.5f, 0.01f));
			Button("MainMenuButton", go, V(0, -0.8f, 0), "mainMenuButton", V(1.6f, 0.5f, 0.01f));
			return go;
		});
		Engine.AddPrefab("Interfete/Counter", () =>
		{
			GameObject go = Obj("Counter", null, Zero, One);
			CounterScript counter = go.AddComponent<CounterScript>();
			counter.pos = V(0, 0, 4);
			counter.newColor = new Color(1, 1, 1, 1);
			// Children named "1", "2" and "3", each with a renderer.
			for (int i = 1; i <= 3; i++)
				Obj(i.ToString(), go, Zero, One).AddComponent<Renderer>();
			return go;
		});
		Engine.AddPrefab("Interfete/LostScreen", () =>
		{
			GameObject go = Obj("LostScreen", null, Zero, One);
			go.AddComponent<LostScreenScript>().pos = V(0, 0, 4);
			// Buttons 1.6 wide at x -1 and 1 leave a 0.4 gap between them.
			Button("MainMenuButton", go, V(-1, -0.8f, 0), "mainMenuButton", V(1.6f, 0.5f, 0.01f));
			Button("RestartButton", go, V(1, -0.8f, 0), "restartButton", V(1.6f, 0.5f, 0.01f));
			return go;
		});
		Engine.AddPrefab("Interfete/WinScreen", () =>
		{
			GameObject go = Obj("WinScreen", null, Zero, One);
			go.AddComponent<WinScreenScript>().pos = V(0, 0, 4);
			// At x ±1.2 the two buttons, each 1.6 wide, leave a 0.8 gap.
			Button("MainMenuButton", go, V(-1.2f, -1, 0), "mainMenuButton", V(1.6f, 0.5f, 0.01f));
			Button("RestartButton", go, V(1.2f, -1, 0), "restartButton", V(1.6f, 0.5f, 0.01f));
			Text("TotalScore", go, V(0, 0.5f, 0), "");
			Sprite("Vengeance", go, V(0, 1.2f, 0), V(1, 1, 0.01f)).AddComponent<Vengeance>();
			// FbButton places itself from its local z (1): it lands a little left of and below the centre.
			Button("FbButton", go, V(0, 0, 1), "fbButton", V(0.8f, 0.4f, 0.01f)).AddComponent<FbButton>();
			return go;
		});
		Engine.AddPrefab("Interfete/Tutorial/TapAccel", () => Tutorial("TapAccel", false));
		Engine.AddPrefab("Interfete/Tutorial/TapBrake", () => Tutorial("TapBrake", false));
		Engine.AddPrefab("Interfete/Tutorial/TiltDevice", () => Tutorial("TiltDevice", false));
		// These five each get an arrow below; HitTarget also gets one above with
		// ArrowTargetScript.
		foreach (string name in new[] { "HealthInfo", "NewHealthInfo", "TargetsInfo", "HitTarget", "DistanceInfo" })
			Engine.AddPrefab("Interfete/Tutorial/" + name, () =>
			{
				GameObject go = Tutorial(name, true);
				if (name == "HitTarget") Sprite("arrow", go, V(0, 0.7f, 0), V(0.3f, 0.3f, 0.01f)).AddComponent<ArrowTargetScript>();
				return go;
			});
	}
}
