/*
 * Plays whole races through the GameTest helpers. Each test opens a level with Race, scripts input
 * with Cmd, Hold and Until, and steps frames with Engine.Frame. It then checks the player car's
 * fields, HUD TextMesh texts, Time.timeScale, the Box flags and PlayerPrefs. Within a test the
 * order of steps matters, because later checks compare against values captured earlier, such as a
 * z position or the score just before a payout. Paused bundles the three pause checks that the
 * pause and options tests share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The race: driving, bots, targets, hints, pause, the end screens and sound.
public class RaceTests : GameTest
{
	// Job 8: driving, lanes, bots.
	[Fact]
	public void Race_CarDrivesAndChangesLane_BotsComeAndGo()
	{
		Race();
		CarController car = Car;
		var first = Cars();
		// The race starts with three bots. After the long drive below, this first batch must hold
		// a destroyed one while the count is three again, so bots are replaced rather than only
		// removed.
		Assert.Equal(3, first.Count);
		Cmd("hold right 2");
		Assert.True(car.speed > 90 && car.transform.position.z > 100);
		// distanceRun equals z to three decimals, so the run is counted from z 0.
		Assert.Equal(car.transform.position.z, car.distanceRun, 3);
		Cmd("tilt 0.5", "wait 0.2", "tilt 0", "wait 0.5");
		// The rule tests put lane 1 at x -3 and lane 4 at x 3, so lanes are 2 apart and lane 3
		// sits at x 1. A short tilt therefore moves exactly one lane.
		Assert.Equal((3, 1f), (car.currentLane, car.transform.position.x));
		Cmd("hold right 6");
		// Destroyed Unity objects compare equal to null, which is how a removed bot shows here.
		Assert.Contains(first, b => b == null);
		Assert.Equal(3, Cars().Count);
		Assert.True(car.totalScore > 0);
		// The HUD prints whole numbers, so the expected text is formatted with F0.
		Assert.Equal(car.totalScore.ToString("F0"), Get<TextMesh>("ScoreNr").text);
		Assert.Equal(car.health.ToString("F0"), Get<TextMesh>("HealthNr").text);
		NoExceptions();
	}

	// Job 8: a target after its distance, rammed to health 0, passed and paid.
	[Fact]
	public void Race_TargetAppearsAfterDistance_RammedAndPassed_PaysScore()
	{
		Race(8);
		CarController car = Car;
		// Level 8 starts with two targets.
		Assert.Equal("2", Get<TextMesh>("TargetsLeft").text);
		Hold(true, true);
		Until(() => car.distanceRun > 250);
		Assert.Null(Target);
		Until(() => Target != null, 2);
		// No target exists at distance 250, but one appears within 2 s once distance reaches 300.
		Assert.True(car.distanceRun >= 300);
		Assert.Equal("Distance:", Get<TextMesh>("DistanceToTarget").text);
		Assert.NotNull(Find("NewTargetMessage(Clone)"));

		// The bots go to lane 4, 150 ahead, so only the target is in the player's way.
		foreach (CarController bot in Cars()) Place(bot, 4, car.transform.position.z + 150);
		CarController target = Target;
		// With health cut to 20 and the target 3 ahead in the player's lane, one or two hits end
		// it within the 1 s limit.
		target.health = 20;
		Place(target, car.currentLane, car.transform.position.z + 3);
		Until(() => target.health == 0, 1);
		float score = car.totalScore;
		Until(() => Target == null, 5);
		Hold(true, false);
		Engine.Frame();
		// Wrecking and passing the target pays exactly 1000 on top of the score read before it
		// left.
		Assert.Equal(score + 1000, car.totalScore);
		Assert.Equal("1", Get<TextMesh>("TargetsLeft").text);
		// One target remains, so the label switches from "Distance:" to the countdown to the next
		// target and the game is not done.
		Assert.Equal("Next Target In:", Get<TextMesh>("DistanceToTarget").text);
		Assert.NotNull(Find("AwesomeMessage(Clone)"));
		Assert.False(Box.gameDone);
		NoExceptions();
	}

	// Job 8 (a pickup heals, once when both halves of the car enter it together) and HealthScript's clamp at maxHealth.
	[Fact]
	public void Race_HealthPickupHeals_ClampsAtMax()
	{
		Race();
		CarController car = Car;
		// Each pickup adds 30. 50 becomes 80, while 90 would become 120 and is clamped to 100.
		foreach ((float before, float after) in new[] { (50f, 80f), (90f, 100f) })
		{
			car.health = before;
			// Jumping the distance by 400 makes a health pickup appear.
			car.distanceRun += 400;
			Until(() => car.healthObj != null, 1);
			// Moving the pickup onto the car makes both halves enter it at once. The extra frame
			// and the exact value check that it healed only once.
			car.healthObj.transform.position = car.transform.position;
			Until(() => car.health > before, 1);
			Engine.Frame();
			Assert.Equal(after, car.health);
			Assert.Null(Find("Health(Clone)"));
			Assert.Equal("+30", Get<TextMesh>("HealthScore(Clone)").text);
		}
		NoExceptions();
	}

	// Job 9.
	[Fact]
	public void Hints_ComeInOrder_EachPausesRaceUntilTap()
	{
		Race(hints: true);
		CarController car = Car;
		var seen = new System.Collections.Generic.List<string>();
		// The loop runs at most 2400 frames, or 40 s at 60 frames a second, and stops early once
		// eight hints are seen.
		for (int i = 0; i < 40 * 60 && seen.Count < 8; i++)
		{
			GameObject hint = Engine.Objects.FirstOrDefault(g => g.GetComponent<Tutorial>() != null);
			if (hint == null)
			{
				Hold(true, true);
				Engine.Frame();
				continue;
			}
			// "(Clone)" is stripped so the names match the expected list.
			seen.Add(hint.name.Replace("(Clone)", ""));
			float z = car.transform.position.z;
			Cmd("wait 0.5");
			Assert.True(Time.timeScale < 0.001f);
			// During a hint, time is frozen and the car has not moved.
			Assert.Equal(z, car.transform.position.z, 2);
			Assert.True(hint != null);
			Cmd("tap");
			Assert.True(hint == null);
			Assert.Equal(1f, Time.timeScale);
			if (hint.name == "TiltDevice(Clone)") car.health = 90;
		}
		// All eight hints, in this order.
		Assert.Equal(new[] { "TapAccel", "TapBrake", "TiltDevice", "HealthInfo", "NewHealthInfo", "TargetsInfo", "HitTarget", "DistanceInfo" }, seen);
		NoExceptions();
	}

	// Mend c.
	[Fact]
	public void Hints_FirstRunStoresNewTargetHitNotShown()
	{
		Race(hints: true);
		Assert.True(PlayerPrefs.HasKey("NewTargetHitShown"));
		// After one run with hints, the key exists and holds 0.
		Assert.Equal(0, PlayerPrefs.GetInt("NewTargetHitShown"));
	}

	/// <summary>
	/// While paused, every one of these HUD objects must be gone.
	/// </summary>
	static readonly string[] HudLabels = { "Score", "ScoreNr", "Targets", "TargetsLeft", "DistanceToTarget", "Distance" };

	static void Paused(bool paused)
	{
		Assert.Equal(paused, Box.gamePaused);
		Assert.Equal(paused, Find("PauseScreen(Clone)") != null);
		foreach (string label in HudLabels) Assert.Equal(!paused, Find(label) != null);
	}

	// Job 10: pause by button and Escape, resume through the countdown.
	[Fact]
	public void Pause_ButtonAndEscapePauseAndHideHud_CloseCountsDownAndResumes()
	{
		Race();
		CarController car = Car;
		Cmd("tap PanelTop");
		Assert.False(Screen.showCursor);   // the hand cursor over the HUD
		Cmd("hold right 1", "tap PauseButton");
		Paused(true);
		Assert.True(Screen.showCursor);
		float z = car.transform.position.z;
		Cmd("wait 1");
		Assert.Equal(z, car.transform.position.z);
		Assert.True(Time.timeScale < 0.001f);

		Cmd("tap CloseButton");
		// After 1.5 s the countdown is still running with time frozen. By 3.5 s it is gone and
		// timeScale is back to 1.
		Assert.NotNull(Find("Counter(Clone)"));
		Cmd("wait 1.5");
		Assert.NotNull(Find("Counter(Clone)"));
		Assert.True(Time.timeScale < 0.001f);
		Cmd("wait 2");
		Assert.Null(Find("Counter(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Paused(false);
		Cmd("hold right 0.5");
		Assert.True(car.transform.position.z > z + 10);

		// Escape pauses, and a second Escape starts the same countdown, which 4 s covers.
		Cmd("key Escape");
		Paused(true);
		Cmd("key Escape");
		Assert.NotNull(Find("Counter(Clone)"));
		Cmd("wait 4");
		Paused(false);
		Assert.Equal(1f, Time.timeScale);
		NoExceptions();
	}

	// Job 10: restart and main menu from the pause.
	[Fact]
	public void Pause_RestartReloadsLevel_MainMenuLoadsLevelSelect()
	{
		Race(4);
		Cmd("hold right 1", "tap PauseButton", "tap RestartButton", "wait 1");
		Assert.Equal("Level4", Scene);
		// The reload puts the car back at z 0 and resets timeScale, which the pause had set near
		// 0.
		Assert.Equal(0f, Car.transform.position.z, 1);
		Assert.Equal(1f, Time.timeScale);
		Cmd("tap PauseButton", "tap MainMenuButton", "wait 1");
		Assert.Equal("LevelSelect", Scene);
		NoExceptions();
	}

	// Job 10: options in the pause.
	[Fact]
	public void Pause_OptionsToggleSettingsAndCloseBackToPause()
	{
		Race();
		AudioSource track = Get<AudioSource>("MainTrack");
		Cmd("tap PauseButton", "tap OptionsButton");
		Assert.NotNull(Find("OptionsScreen(Clone)"));
		Assert.Null(Find("PauseScreen(Clone)"));
		Cmd("tap MusicButton", "tap SoundButton", "wait 0.1");
		// Each tap turns its setting off: the pref becomes 0, the music stops and the checkmark
		// hides.
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("MusicOn"), PlayerPrefs.GetInt("SoundFxOn")));
		Assert.False(track.isPlaying);
		Assert.False(Shown("CheckedMusic") || Shown("CheckedSound"));
		Cmd("tap CloseButton");
		Assert.Null(Find("OptionsScreen(Clone)"));
		// Closing the options returns to the pause screen, not to the race.
		Paused(true);
		NoExceptions();
	}

	// Job 11: a target that gets away; restart.
	[Fact]
	public void Lose_TargetGetsAway_ShowsLostScreen_RestartReloads()
	{
		Race();
		Hold(true, true);
		Until(() => Target != null);
		Hold(false, true);
		// The target is allowed up to 15 s to get away.
		Until(() => Box.gameOver, 15);
		Hold(false, false);
		Engine.Frame();
		Assert.Null(Target);
		Assert.NotNull(Find("LostScreen(Clone)"));
		Cmd("tap RestartButton", "wait 1");
		Assert.Equal("Level1", Scene);
		// The reload clears gameOver.
		Assert.False(Box.gameOver);
		NoExceptions();
	}

	// Job 11: health at 0; main menu.
	[Fact]
	public void Lose_HealthZero_ShowsLostScreen_MainMenuLoadsLevelSelect()
	{
		Race();
		Car.health = 0;
		Cmd("wait 0.1");
		Assert.True(Box.gameOver);
		Assert.NotNull(Find("LostScreen(Clone)"));
		Cmd("tap MainMenuButton", "wait 1");
		Assert.Equal("LevelSelect", Scene);
		NoExceptions();
	}

	// Job 12.
	[Fact]
	public void Win_SavesNextLevelHighScoreAndCars_ShowsScore()
	{
		Race(7);
		// The array has 21 entries: indices 0 to 12 are 0 and 13 to 20 are 999999. Level 7's slot
		// 6 can therefore take the new score, while level 14's slot 13 keeps its higher 999999.
		PlayerPrefsX.SetIntArray("HighScores", new int[13].Concat(Enumerable.Repeat(999999, 8)).ToArray());
		BeatTarget();
		int score = (int)Car.totalScore;
		Engine.Frame();
		Assert.True(Box.gameDone);
		Assert.NotNull(Find("WinScreen(Clone)"));
		Assert.Equal(score.ToString(), Get<TextMesh>("TotalScore").text);
		// LevelsDone is indexed by the level number, HighScores by the level number minus one.
		// Winning level 7 adds a second car.
		Assert.Equal(1, Ints("LevelsDone")[7]);
		Assert.Equal(score, Ints("HighScores")[6]);
		Assert.Equal(new[] { 1, 1, 0 }, Ints("Cars"));

		Goto("Level14");
		// Level 14 has two targets, and winning it adds the third car.
		BeatTarget();
		BeatTarget();
		Engine.Frame();
		Assert.NotNull(Find("WinScreen(Clone)"));
		Assert.Equal(1, Ints("LevelsDone")[14]);
		Assert.Equal(999999, Ints("HighScores")[13]);
		Assert.Equal(new[] { 1, 1, 1 }, Ints("Cars"));
		NoExceptions();
	}

	// Job 13.
	[Fact]
	public void Facebook_TouchOnWinScreenButtonPostsOneStory()
	{
		Race();
		BeatTarget();
		Engine.Frame();
		Cmd("touch FbButton", "wait 0.5");
		Assert.NotNull(Find("FacebookComponents").GetComponent<Facebook.IOSFacebookLoader>());
		// Exactly one post is made, carrying the level and the whole-number score.
		Assert.Equal(new[] { "Level 1 - High score: " + (int)Car.totalScore }, FB.IOSFacebook.Posted);
		NoExceptions();
	}

	// Job 14.
	[Fact]
	public void Sound_MutedWhilePausedOrOver_BackgroundPausesRaceAndMutesMusic()
	{
		Race();
		CarController car = Car;
		AudioSource engine = Get<AudioSource>("engineIdleC1"), track = Get<AudioSource>("MainTrack");
		Cmd("hold right 1");
		// While driving, the engine plays at volume 1 and the music at 0.2.
		Assert.Equal((true, 1f, 0.2f), (engine.isPlaying, engine.volume, track.volume));

		Cmd("background on", "wait 0.5");
		Assert.True(Box.gamePaused);
		float z = car.transform.position.z;
		Cmd("wait 0.5");
		Assert.Equal(z, car.transform.position.z);
		// Going to the background pauses the race and mutes both sources. Coming back restores the
		// volumes and unpauses within 0.1 s.
		Assert.Equal((0f, 0f), (engine.volume, track.volume));
		Cmd("background off", "wait 0.1");
		Assert.False(Box.gamePaused);
		Assert.Equal((1f, 0.2f), (engine.volume, track.volume));

		// Distance 300 brings the target and its warning sound.
		car.distanceRun = 300;
		Until(() => Find("warningSound(Clone)") != null, 3);
		AudioSource warning = Get<AudioSource>("warningSound(Clone)");
		Engine.Frame();
		Assert.True(warning.isPlaying && warning.volume == 1f);
		Cmd("key Escape");
		// Pausing with Escape mutes the warning and the engine. Resuming and waiting out the
		// countdown restores the engine.
		Assert.Equal((0f, 0f), (warning.volume, engine.volume));
		Cmd("key Escape", "wait 4");
		Assert.Equal(1f, engine.volume);

		car.health = 0;
		Cmd("wait 0.1");
		Assert.True(Box.gameOver);
		// At health 0 the race ends, the engine is muted and the lost sound plays at full volume.
		Assert.Equal(0f, engine.volume);
		AudioSource lost = Get<AudioSource>("lostSound(Clone)");
		Assert.True(lost.isPlaying && lost.volume == 1f);
		NoExceptions();
	}
}
