using System.Linq;
using UnityEngine;
using Xunit;

// The rules the race rests on: hits, lanes, bot removal and recycling, target escape.
public class RuleTests : GameTest
{
	// Bots that stay where they are put.
	static void Park(CarController bot, int lane, float z)
	{
		Place(bot, lane, z);
		bot.speed = bot.maxSpeed = bot.lastMaxSpeed = 0;
	}

	// The first bot placed at a lane and z, the two others parked out of the way ahead.
	static CarController LoneBot(int lane, float z)
	{
		var bots = Cars();
		Park(bots[1], 4, 60);
		Park(bots[2], 4, 90);
		Place(bots[0], lane, z);
		return bots[0];
	}

	// Damage = 10 + half the closing speed, in whole points; the player takes half of it and scores it.
	[Fact]
	public void CarController_HitDamagesBoth_ScoreRisesByDamage()
	{
		Race();
		CarController car = Car;
		CarController bot = LoneBot(car.currentLane, 3);
		bot.health = 100;
		bot.speed = bot.maxSpeed = 20.6f;
		car.speed = 100;
		Cmd("hold right 0.2");
		Assert.Equal(50f, bot.health);   // 10 + (100 - 20.6) / 2 = 49.7, rounded
		Assert.Equal("+50", Get<GUIText>("ScoreForHit(Clone)").text);
		Assert.Equal(75f, car.health);
		Assert.Equal(50f, car.totalScore);
		NoExceptions();
	}

	// A faster car that runs into the player from behind passes: no hit for either.
	[Fact]
	public void CarController_RunIntoFromBehindPassesWithNoHit()
	{
		Race();
		CarController car = Car;
		CarController bot = LoneBot(car.currentLane, -3);
		bot.health = 100;
		bot.speed = bot.maxSpeed = 60;
		Cmd("wait 0.3");
		Assert.True(bot.transform.position.z > car.transform.position.z + 2);
		Assert.Equal((100f, 100f, 0f, 0f), (bot.health, car.health, car.totalScore, car.speed));
		Assert.True(Find("ScoreForHit(Clone)") == null && Find("Sparks(Clone)") == null);
		NoExceptions();
	}

	// On the target only its rear collider, tagged targetCar, counts.
	[Fact]
	public void CarController_TargetCountsOnlyFromBehind()
	{
		Race();
		CarController car = Car;
		car.distanceRun = 300;
		Until(() => Target != null, 1);
		foreach (CarController bot in Cars()) Park(bot, 4, 80);
		CarController target = Target;
		Park(target, car.currentLane, -1.5f);   // the player's rear meets the target's front
		car.speed = 20;
		Cmd("wait 0.2");
		Assert.Equal((80f, 0f), (target.health, car.totalScore));
		Park(target, car.currentLane, car.transform.localPosition.z + 1.5f);    // the player's front meets the target's rear
		car.speed = 20;
		Cmd("wait 0.2");
		Assert.Equal((60f, 20f), (target.health, car.totalScore));   // 10 + 19.8 / 2, rounded
		NoExceptions();
	}

	// A tilt toward the edge at lane 1 or 4 leaves the car where it is.
	[Fact]
	public void CarController_TiltStaysWithinLanes1To4()
	{
		Race();
		CarController car = Car;
		Cmd("tilt -0.5", "wait 1");
		Assert.Equal((1, 1, -3f), (car.currentLane, car.newLane, car.transform.position.x));
		Cmd("wait 0.5");
		Assert.Equal((1, 1, -3f), (car.currentLane, car.newLane, car.transform.position.x));
		Cmd("tilt 0.5", "wait 2");
		Assert.Equal((4, 4, 3f), (car.currentLane, car.newLane, car.transform.position.x));
		Cmd("wait 0.5");
		Assert.Equal((4, 4, 3f), (car.currentLane, car.newLane, car.transform.position.x));
	}

	// A bot at health 0 stops, then Container removes it, pays 500 and sends a new one.
	[Fact]
	public void Container_WreckedBotStopsThenIsRemovedAndPays500()
	{
		Race();
		CarController car = Car;
		CarController bot = LoneBot(4, 30);
		bot.speed = 40;
		bot.health = 0;
		Cmd("wait 0.1");
		Assert.True(bot != null && bot.stopBot && bot.speed < 40);
		Assert.False(bot.collider1.GetComponent<BoxCollider>().enabled || bot.collider2.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0f, car.totalScore);
		Until(() => bot == null, 1);
		Engine.Frame();
		Assert.Equal(500f, car.totalScore);
		Assert.Equal(3, Cars().Count);
		Assert.NotNull(Find("AwesomeMessage(Clone)"));
		NoExceptions();
	}

	// Bots over 120 behind or 200 ahead of the player are replaced; others stay.
	[Fact]
	public void Container_ReplacesBotsFarBehindOrFarAhead()
	{
		Race();
		var bots = Cars();
		Park(bots[0], 1, -121);
		Park(bots[1], 2, 201);
		Park(bots[2], 3, 150);
		Cmd("wait 0.1");
		Assert.True(bots[0] == null && bots[1] == null);
		Assert.True(bots[2] != null);
		Assert.Equal(3, Cars().Count);
		NoExceptions();
	}

	// A target left far behind brings the slow-down warning and speeds up; at 400 away it has escaped.
	[Fact]
	public void Container_TargetLeftBehindWarnsThenEscapesAt400()
	{
		Race();
		CarController car = Car;
		Hold(true, true);
		Until(() => Target != null);
		CarController target = Target;
		float z = car.transform.position.z;
		Place(target, 1, z - 250);
		Cmd("wait 0.1");
		Assert.True(Shown("SlowDown") && Shown("TargetIndicator"));
		Assert.Equal(target.lastMaxSpeed + 50, target.maxSpeed);
		Assert.False(Box.gameOver);
		Place(target, 1, car.transform.position.z - 400);
		Cmd("wait 0.1");
		Hold(true, false);
		Assert.True(Box.gameOver);
		Assert.True(target == null);
		Assert.NotNull(Find("LostScreen(Clone)"));
		NoExceptions();
	}
}
