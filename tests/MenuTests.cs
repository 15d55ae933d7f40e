/*
 * Drives the menu scenes through Program commands ("wait", "tap", "key") and direct Engine frames,
 * then checks scene names, PlayerPrefs values, transforms and which renderers are enabled. Each
 * test starts from GameTest's fresh engine. Most call Boot, which leaves the title screen loaded,
 * and then tap through the menus or jump ahead with Goto. Stored progress is read back through
 * PlayerPrefsX arrays of 21 levels and 3 cars. Many tests end with NoExceptions, which scans
 * Engine.Log.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The screens before the race: loader, title, level select, car select.
public class MenuTests : GameTest
{
	// Job 1.
	[Fact]
	public void Boot_PreloaderLeadsToTitle_FirstRunStoresProgress()
	{
		Engine.Load("Loader");
		// Seven seconds in, the preloader is still up, and three more seconds reach the title, so
		// the switch must fall between 7 and 10 seconds.
		Cmd("wait 7");
		Assert.Equal("Loader", Scene);
		Assert.NotNull(Find("PreloadingScreen(Clone)"));
		Cmd("wait 3");
		Assert.Equal("TitleScreen", Scene);
		// On a first run only level 1 is open: one 1 followed by 20 zeros makes the 21 entries.
		Assert.Equal(new[] { 1 }.Concat(new int[20]), Ints("LevelsDone"));
		Assert.Equal(new[] { 1, 0, 0 }, Ints("Cars"));
		Assert.Equal(new int[21], Ints("HighScores"));
		Assert.Equal(21, PlayerPrefs.GetInt("NrOfLevels"));
		NoExceptions();
	}

	// Mend b: with no MusicOn key the track plays from the start.
	[Fact]
	public void Music_PlaysOnFirstLaunch()
	{
		Boot();
		// The key is absent here, so the track can only be playing by the default, not by a stored
		// value.
		Assert.False(PlayerPrefs.HasKey("MusicOn"));
		Assert.True(Get<AudioSource>("MainTrack").isPlaying);
	}

	// Job 2.
	[Fact]
	public void Title_PlayLeadsToLevelSelectThroughLoadingScreen()
	{
		Boot();
		Cmd("tap Play");
		// The loading screen shows at once while the title scene is still loaded; the level select
		// arrives within one second.
		Assert.NotNull(Find("LoadingScreen(Clone)"));
		Assert.Equal("TitleScreen", Scene);
		Cmd("wait 1");
		Assert.Equal("LevelSelect", Scene);
		NoExceptions();
	}

	// Job 3.
	[Fact]
	public void Title_OptionsToggleMusicAndSoundThenClose()
	{
		Boot();
		AudioSource track = Get<AudioSource>("MainTrack"), click = Get<AudioSource>("SoundDown");
		Cmd("tap Options");
		Assert.NotNull(Find("OptionsScreen(Clone)"));
		Assert.False(Shown("Play"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundFxOn"));

		Cmd("tap MusicButton", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
		Assert.False(Shown("CheckedMusic"));
		Assert.False(track.isPlaying);
		Cmd("tap MusicButton", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
		Assert.True(track.isPlaying);
		Assert.True(click.isPlaying);

		// With sound off, the click source keeps playing but at volume 0; closing the options then
		// stops it.
		Cmd("tap SoundButton", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundFxOn"));
		Assert.False(Shown("CheckedSound"));
		Assert.Equal(0f, click.volume);
		Cmd("tap CloseButton");
		Assert.False(click.isPlaying);
		Assert.Null(Find("OptionsScreen(Clone)"));
		Assert.True(Shown("Play"));
		NoExceptions();
	}

	// Job 4.
	[Fact]
	public void Title_LinksOpenTheirAddressAndLogEvent()
	{
		Boot();
		Cmd("tap MoreGames", "tap GooglePlay");
		Assert.Equal(new[] { "http://www.racegames.example", "https://play.google.com/store/apps/details?id=com.example.racegame" },
			Application.OpenedURLs);
		Assert.Contains("MoreGames TitleScreen", GA.API.Design.Events);
		Assert.Contains("Google Play", GA.API.Design.Events);
	}

	// Job 5 and mend a (Escape opens the dialog).
	[Fact]
	public void Title_EscapeOpensExitDialog_NoCloses_YesQuits()
	{
		Boot();
		Cmd("key Escape");
		Assert.NotNull(Find("ExitScreen(Clone)"));
		Assert.False(Shown("Play"));
		Cmd("tap NoButton");
		Assert.Null(Find("ExitScreen(Clone)"));
		Assert.True(Shown("Play"));
		// No must leave the quit flag unset; only Yes sets it.
		Assert.False(Application.QuitRequested);
		Cmd("key Escape", "tap YesButton");
		Assert.True(Application.QuitRequested);
		NoExceptions();
	}

	/// <summary>
	/// Pos reads the local x and Size the local x scale of a carousel entry; size 0 means hidden.
	/// </summary>
	static Vector3 Pos(int level) => Find("Level" + level).transform.localPosition;
	static float Size(int level) => Find("Level" + level).transform.localScale.x;

	// Only the current level and its shown neighbour have a size.
	static void OnlyShown(params int[] levels)
	{
		// Shown levels must have a size above 0 and every other level exactly 0, so OnlyShown(1,
		// 2) needs Level3 to Level21 all at 0.
		for (int n = 1; n <= 21; n++)
			Assert.True(levels.Contains(n) == Size(n) > 0, "Level" + n);
	}

	// Job 6 (scroll, locked level, Play) and the level 1 edge.
	[Fact]
	public void LevelSelect_NeighbourScrolls_LockedLevelStays_PlayStartsOpenLevel()
	{
		Boot();
		// Levels 1 and 2 are open; padding with 19 zeros gives 21 entries, and HighScores gives
		// level 2 a score of 1234 the same way.
		PlayerPrefsX.SetIntArray("LevelsDone", new[] { 1, 1 }.Concat(new int[19]).ToArray());
		PlayerPrefsX.SetIntArray("HighScores", new[] { 0, 1234 }.Concat(new int[19]).ToArray());
		Cmd("tap Play", "wait 1");
		OnlyShown(1, 2);
		Assert.Equal(1f, Pos(2).x);
		Assert.False(Get<GUIText>("HighScore").enabled);

		// Tapping the neighbour centres it at x 0, size 1, and shifts the old centre to x -1 at
		// half size while level 3 comes in at x 1.
		Cmd("tap Level2", "wait 1");
		Assert.Equal((0f, 1f), (Pos(2).x, Size(2)));
		Assert.Equal((-1f, 0.5f), (Pos(1).x, Size(1)));
		Assert.Equal((1f, 0.5f), (Pos(3).x, Size(3)));
		Assert.True(Get<GUIText>("HighScore").enabled);
		Assert.Equal("HighScore: 1234", Get<GUIText>("HighScore").text);

		Cmd("tap Level3", "wait 1");
		// Level 3 has a 0 in LevelsDone, so it shows its lock, and Play on it neither loads nor
		// leaves the scene.
		Assert.True(Find("Level3").transform.Find("LevelLock").gameObject.activeSelf);
		Cmd("tap Level3", "tap PlayButton", "wait 1");
		Assert.Null(Find("LoadingScreen(Clone)"));
		Assert.Equal("LevelSelect", Scene);

		// The chosen level is stored as LevelNr before the one-second load into car select.
		Cmd("tap Level2", "wait 1", "tap PlayButton");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNr"));
		Cmd("wait 1");
		Assert.Equal("CarSelect", Scene);
		NoExceptions();
	}

	// Job 6 (tap on the open level) and job 7 (Escape back).
	[Fact]
	public void LevelSelect_TapOnOpenLevelLeadsToCarSelect_EscapeComesBack()
	{
		Boot();
		Cmd("tap Play", "wait 1", "tap Level1");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNr"));
		Cmd("wait 1");
		Assert.Equal("CarSelect", Scene);
		Cmd("key Escape", "wait 1");
		Assert.Equal("LevelSelect", Scene);
		NoExceptions();
	}

	// Job 6 (Escape) and the level 21 edge.
	[Fact]
	public void LevelSelect_Level21ShowsOnlyLeftNeighbour_EscapeLeadsToTitle()
	{
		Boot();
		// Storing 21 first opens the carousel on the last level, which has no right neighbour.
		PlayerPrefs.SetInt("LevelNr", 21);
		Cmd("tap Play", "wait 1");
		OnlyShown(20, 21);
		Assert.Equal(-1f, Pos(20).x);
		Assert.Equal(1f, Size(21));
		Cmd("key Escape", "wait 1");
		Assert.Equal("TitleScreen", Scene);
		NoExceptions();
	}

	[Fact]
	public void LevelSelect_NeighbourTapShowsItsInfo()
	{
		Boot();
		Cmd("tap Play", "wait 1", "tap Level2", "wait 1");
		Assert.Equal("Level 2: 1 target(s)", Get<GUIText>("LevelInfo").text);
	}

	// Mend d: no step of the carousel goes past its target.
	[Fact]
	public void LevelSelect_MovesAndShrinksNeverOvershoot()
	{
		Boot();
		// Starting at level 2 and tapping level 3 moves every entry one step left: Level2 goes
		// from 0 to -1, Level3 from 1 to 0, and Level1 shrinks from 0.5 to 0.
		PlayerPrefs.SetInt("LevelNr", 2);
		Goto("LevelSelect");
		Cmd("tap Level3");
		// Each of 90 frames (1.5 s at 60 frames a second) is checked against the target, with a
		// 1e-4 tolerance for rounding.
		for (int i = 0; i < 90; i++)
		{
			Engine.Frame();
			Assert.True(Pos(2).x >= -1f - 1e-4f, "Level2 x " + Pos(2).x);
			Assert.True(Pos(3).x >= -1e-4f, "Level3 x " + Pos(3).x);
			Assert.True(Size(1) >= 0f, "Level1 scale " + Size(1));
		}
		Assert.Equal((-1f, 0f, 0f), (Pos(2).x, Pos(3).x, Size(1)));
	}

	// Mend e: the loading dots never scale below zero.
	[Fact]
	public void LoadingDots_NeverScaleBelowZero()
	{
		Engine.Load("Loader");
		float most = 0;
		for (int i = 0; i < 4 * 60; i++)
		{
			Engine.Frame();
			foreach (string dot in new[] { "Dot1", "Dot2", "Dot3" })
			{
				float x = Find(dot).transform.localScale.x;
				Assert.True(x >= 0f, dot + " scale " + x);
				most = System.Math.Max(most, x);
			}
		}
		// Requiring a peak above 0.1 keeps the test from passing with dots that never grow.
		Assert.True(most > 0.1f);
	}

	/// <summary>
	/// The numbers, from 1 to 3, of the infoCar panels whose renderer is enabled.
	/// </summary>
	static int[] InfoShown() => Enumerable.Range(1, 3).Where(i => Shown("infoCar" + i)).ToArray();

	// Job 7.
	[Fact]
	public void CarSelect_CyclesCarsWithWrap_LockedCarCannotPlay_OpenCarLoadsSavedLevel()
	{
		Boot();
		// LevelNr 3 is what Play on this screen must load at the end.
		PlayerPrefs.SetInt("LevelNr", 3);
		Goto("CarSelect");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentCar"));
		Assert.Equal(new[] { 1 }, InfoShown());
		Assert.False(Shown("CarLock"));

		// Car 2 is locked by the stored Cars array 1, 0, 0, so its lock and unlock hint show and
		// Play starts no loading.
		Cmd("tap RightButton");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentCar"));
		Assert.Equal(new[] { 2 }, InfoShown());
		Assert.NotNull(Find("PlayerCarSelect2(Clone)"));
		Assert.True(Shown("CarLock"));
		Assert.True(Shown("UnlockText2"));
		Assert.False(Shown("UnlockText3"));
		Cmd("tap PlayButton", "wait 1");
		Assert.Null(Find("LoadingScreen(Clone)"));

		Cmd("tap RightButton");
		Assert.Equal((3, true, false), (PlayerPrefs.GetInt("CurrentCar"), Shown("UnlockText3"), Shown("UnlockText2")));
		// Right from car 3 wraps to car 1; Left from car 1 wraps to car 3, and two more Lefts come
		// back to 1.
		Cmd("tap RightButton");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentCar"));
		Assert.False(Shown("CarLock"));
		Cmd("tap LeftButton");
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentCar"));
		Assert.Equal(new[] { 3 }, InfoShown());
		// Switching cars removes the previous car's preview clone.
		Assert.Null(Find("PlayerCarSelect1(Clone)"));
		Cmd("tap LeftButton", "tap LeftButton");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentCar"));

		Cmd("tap PlayButton", "wait 1");
		Assert.Equal("Level3", Scene);
		NoExceptions();
	}

	// Mend f: the info panel shown is the saved car's.
	[Fact]
	public void CarSelect_ShowsSavedCarsInfo()
	{
		Boot();
		PlayerPrefs.SetInt("CurrentCar", 2);
		Goto("CarSelect");
		Assert.Equal(new[] { 2 }, InfoShown());
	}

	// Job 15.
	[Fact]
	public void HudFps_ReportsFrameRate()
	{
		// Both are static, so they are cleared before the loader starts measuring.
		HUDFPS.fps = 0;
		HUDFPS.displayFPS = null;
		Engine.Load("Loader");
		Cmd("wait 1");
		// The frame rate must match 60 to two decimal places.
		Assert.Equal(60f, HUDFPS.fps, 2);
		Assert.Equal("60.00 FPS", HUDFPS.displayFPS);

		// A pause (timeScale 0) leaves the average a number.
		Time.timeScale = 0;
		Cmd("wait 1");
		Time.timeScale = 1;
		Cmd("wait 1");
		Assert.InRange(HUDFPS.averageFPS, 30f, 60f);
	}

	// Job 16.
	[Fact]
	public void Buttons_HandCursorOverButton_TitleButtonsRock()
	{
		Boot();
		GameObject play = Find("Play");
		// Projecting the button's position puts the mouse over it, which must hide the system
		// cursor and use the hand image.
		Input.mousePosition = Camera.main.WorldToScreenPoint(play.transform.position);
		Engine.Frame();
		Assert.False(Screen.showCursor);
		Assert.Equal("Hand", play.GetComponent<ButtonAnimationScript>().cursorImage.name);
		// The centre of the 800×480 screen.
		Input.mousePosition = new Vector3(400, 240, 0);
		Engine.Frame();
		Assert.True(Screen.showCursor);

		float low = 0, high = 0;
		// Over ten seconds the rocking angle must peak between 5.8 and 5.9 degrees in each
		// direction.
		for (int i = 0; i < 10 * 60; i++)
		{
			Engine.Frame();
			float y = play.transform.localEulerAngles.y;
			low = System.Math.Min(low, y);
			high = System.Math.Max(high, y);
		}
		Assert.InRange(high, 5.8f, 5.9f);
		Assert.InRange(low, -5.9f, -5.8f);

		// A button clicked, whose scene then goes, leaves the system cursor shown.
		Cmd("tap Play", "wait 3");
		Assert.Equal("LevelSelect", Scene);
		Assert.True(Screen.showCursor);
		PlayerPrefs.SetInt("LevelNr", 1);
		Goto("CarSelect");
		Cmd("tap PlayButton", "wait 3");
		Assert.Equal("Level1", Scene);
		Assert.True(Screen.showCursor);
	}

	// Job 17: each helper moves its value from start to end over its time, then calls back on General.
	[Fact]
	public void CustomTween_ScaleRotateFadeColourAndPathAnimateAndCallBack()
	{
		Boot();
		CustomTween tween = Get<CustomTween>("General");
		GameObject box = new GameObject("Box");
		SpriteRenderer sprite = box.AddComponent<SpriteRenderer>();
		Object.DontDestroyOnLoad(box);
		const string back = "LoadingAnimationComplete";   // the callback that loads sceneToLoad

		// Calls a private helper of CustomTween by reflection. At 0.3 s of its 0.5 s the value
		// must lie between start and end with 0.1 to spare, and by 0.8 s it must equal end to
		// three places. The camera captured beforehand is destroyed only when the callback
		// reloaded the scene.
		void Check(string helper, object[] args, System.Func<float> value, float end, bool reloads = true)
		{
			// Set on every call, since each completed callback loads this scene.
			tween.sceneToLoad = "TitleScreen";
			GameObject scene = Camera.main.gameObject;
			float start = value();
			typeof(CustomTween).GetMethod(helper, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tween, args);
			Cmd("wait 0.3");
			Assert.InRange(value(), System.Math.Min(start, end) + 0.1f, System.Math.Max(start, end) - 0.1f);
			Cmd("wait 0.5");
			Assert.Equal(end, value(), 3);
			Assert.Equal(reloads, scene == null);
		}
		object none = System.Type.Missing;
		Check("CustomTweenType", new object[] { "ScaleTo", box, 2f, 3f, 4f, 0.5f, "linear", false, back, 0f, "" }, () => box.transform.localScale.y, 3);
		// RotateBy counts turns, so 0.25 becomes 0.25 × 360 = 90 degrees.
		Check("CustomTweenType", new object[] { "RotateBy", box, 0f, 0f, 0.25f, 0.5f, "linear", false, back, 0f, "" }, () => box.transform.localEulerAngles.z, 90);
		Check("CustomFadeType", new object[] { "FadeTo", box, 0f, 0.5f, "linear", back, 0f, "" }, () => sprite.color.a, 0);
		// The helper's end is the path's last point, whose z is 2.
		Check("CustomMoveTo", new object[] { new[] { new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(2, 2, 2) }, box, 0.5f, "linear", back },
			() => box.transform.position.z, 2);
		// Colour with its default callback, which General must have.
		Check("CustomColorTween", new object[] { new Color(1, 0, 0, 1), "ColorTo", box, 0.5f, none, none, none }, () => sprite.color.g, 0, false);
		Assert.Equal(new Color(1, 0, 0, 1), sprite.color);
		Assert.DoesNotContain(Engine.Log, l => l.Contains("has no receiver"));
		NoExceptions();
	}

	// Job 18.
	[Fact]
	public void CloseAd_PositionThisPutsButtonTopRight()
	{
		Engine.Load("Loader");
		// One frame lets the scene's scripts start before the button is read.
		Engine.Frame();
		CloseAd ad = Get<CloseAd>("CloseAdButton");
		// Running positionThis twice checks that a second call puts the button in the same place.
		for (int i = 0; i < 2; i++)
		{
			ad.positionThis();
			Vector3 p = Camera.main.WorldToScreenPoint(ad.transform.position);
			Assert.Equal(ad.panel2DPos.x, p.x, 2);
			Assert.Equal(ad.panel2DPos.y, p.y, 2);
			// 40 px in from the right and top, by the button's own size on screen.
			Bounds box = ad.renderer.bounds;
			Vector3 corner = Camera.main.WorldToScreenPoint(box.center + new Vector3(box.extents.x, box.extents.y, -box.extents.z));
			// The centre plus twice the centre-to-corner distance gives the button's right or top
			// edge, which must sit 40 ± 1 px inside the 800 by 480 screen.
			Assert.InRange(p.x + 2 * (corner.x - p.x), Screen.width - 41, Screen.width - 39);
			Assert.InRange(p.y + 2 * (corner.y - p.y), Screen.height - 41, Screen.height - 39);
			Assert.InRange(p.x, 700f, 760f);
			Assert.InRange(p.y, 380f, 440f);
		}
	}
}
