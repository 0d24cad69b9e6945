/*
 * Drives the gameplay levels end to end and checks what each scripted step leaves behind. Each
 * test opens a level with Play, then gives Do a list of steps that run in the order given: touches
 * that begin or end, clicks, messages sent to an object, and waits in seconds. Results are read
 * back through Find, Get and SpriteOf, from saved PlayerPrefs values, and from the lines collected
 * in Engine.printed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// Jobs 5–8 and 11–19, 21 of PLAN.md: the gameplay scene.
public class DrivingTests
{
	[Fact] // job 5
	public void Job5_DriveControlsSetTheTruckAndTheirSprites()
	{
		Play("Level_1", 1);
		var vehicle = Get<VehicleControl>("Truck");
		// One second of forward throttle must carry the truck past z = 3, so the test checks that
		// it really moved and not only that its speed was set.
		Do("touch Race began", "wait 1");
		Assert.Equal(1f, vehicle.hudSpeed);
		Assert.Equal("Race1", SpriteOf("Race"));
		Assert.True(Find("Truck").transform.position.z > 3);
		Do("touch Nitro began", "touch Brake began");
		Assert.True(vehicle.hudNitro && vehicle.hudBrake);
		Assert.Equal("nos2", SpriteOf("Nitro"));
		Assert.Equal("Break1", SpriteOf("Brake"));

		Do("touch Race ended");
		Assert.False(vehicle.hudNitro || vehicle.hudBrake);
		Assert.Equal(0f, vehicle.hudSpeed);
		Assert.Equal(new[] { "Race", "Break", "nos1" }, new[] { SpriteOf("Race"), SpriteOf("Brake"), SpriteOf("Nitro") });
		// Ending a touch on the gear button switches to reverse, so the next throttle gives a
		// speed of -1 and moves the truck back to a smaller z. A second tap sets the Gear1 sprite
		// again.
		Do("touch Gear Button ended", "wait 2");
		Assert.Equal("Gear3", SpriteOf("Gear Button"));
		float z = Find("Truck").transform.position.z;
		Do("touch Race began", "wait 1");
		Assert.Equal(-1f, vehicle.hudSpeed);
		Assert.True(Find("Truck").transform.position.z < z);
		Do("touch Gear Button ended");
		Assert.Equal("Gear1", SpriteOf("Gear Button"));
	}

	[Fact] // job 6
	public void Job6_ClockShrinksTheWallCostsALifeAndTheEndsAreTimeUpAndCrash()
	{
		Play("Level_1", 1);
		var hud = Get<HudCameraScript>("Hud Camera");
		// After thirty seconds the time bar is at 2/3 width, compared to two decimal places. This
		// fits a 90-second clock if the bar shrinks evenly.
		Do("wait 30");
		Assert.Equal(2f / 3, Find("Time Bar").transform.localScale.x, 2);
		// Reversing into the wall for two seconds takes the lives from 5 to 4, and the Lifes text
		// shows the count after a leading " x ".
		Do("touch Gear Button ended", "touch Race began", "wait 2");
		Assert.Equal(4, hud.lifes);
		Assert.Equal(" x 4", Get<TextMesh>("Lifes").text);
		// The waits of 30, 2 and 60 seconds add up to 92, past the 90 that the bar implies, so the
		// run ends as TimeUp.
		Do("wait 60");
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));

		Play("Level_1", 13);
		Do("touch Gear Button ended", "touch Race began", "wait 2", "touch Race ended", "wait 2");
		Do("touch Gear Button ended", "touch Race began", "wait 3");
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
	}

	[Fact] // job 7
	public void Job7_PauseLightsCameraSwitchAndSounds()
	{
		Play("Level_1", 1);
		var hud = Get<HudCameraScript>("Hud Camera");
		// The bar's width is read right after the pause. The later check then shows that a second
		// of waiting with a time scale of 0 leaves the clock frozen.
		Do("click Pause");
		float bar = hud.timeBar.transform.localScale.x;
		Do("wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(bar, hud.timeBar.transform.localScale.x);
		Assert.NotNull(Find("Pause Menu"));
		Assert.Null(Find("HUD"));
		Do("send Hud Camera resumeFunction");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("HUD"));
		Assert.Null(Find("Pause Menu"));

		Do("click Light");
		Assert.Equal("HeadlightOff", SpriteOf("Light"));
		Assert.Null(Find("Lights"));
		Do("click Light");
		Assert.NotNull(Find("Lights"));

		Do("send Hud Camera switchCameraFunction");
		Assert.NotNull(Find("Inside Camera"));
		Assert.Null(Find("Main Camera"));
		Do("send Hud Camera switchCameraFunction");
		Assert.NotNull(Find("Main Camera"));

		Do("send Hud Camera playHorn", "send Hud Camera playBusStart");
		Assert.Contains("sound: horn", Engine.printed);
		Assert.Contains("sound: engine (loop)", Engine.printed);
	}

	[Fact] // job 8
	public void Job8_EachWaypointInTurnThenTheLevelCompletes()
	{
		Play("Level_1", 3);
		// Positions are compared through ToString, which keeps one decimal place per axis, so tiny
		// float differences don't fail the check.
		Assert.Equal(Find("StartPosition").transform.position.ToString(), Find("Truck").transform.position.ToString());
		Assert.Equal("Drive to Fuel Depot to Get Fuel", Get<TextMesh>("Objective Text").text);
		Assert.Null(Find("Waypoint 2"));
		Do("touch Race began", "wait 1.5", "touch Race ended", "wait 7");
		Assert.Null(Find("Waypoint 1"));
		Assert.NotNull(Find("Waypoint 2"));
		Assert.Equal("Get Some Sleep", Get<TextMesh>("Objective Text").text);

		Do("touch Race began", "wait 2", "touch Race ended", "wait 7");
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(200, PlayerPrefs.GetInt("Earning"));
		// The waits add up to 17.5 seconds, and the saved Time is checked against a range ten wide
		// rather than an exact value.
		Assert.InRange(PlayerPrefs.GetInt("Time"), 157, 167);
	}

	[Fact] // job 11
	public void Job11_FuelBarShrinksThenGameOver()
	{
		Play("Level_0", 1);
		Do("wait 75");
		// Half the fuel bar is used up in 75 seconds. The next 76 seconds bring the total to 151,
		// past the 150 that an even drain from full would last.
		Assert.Equal(0.5f, Find("Fuel Bar").transform.localScale.x, 2);
		Do("wait 76");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal("Gameover", PlayerPrefs.GetString("GameOver"));
	}

	[Fact] // job 12
	public void Job12_CountdownShowsWholeSecondsThenGameOver()
	{
		Play("GamePlay", 1);
		Do("wait 30");
		// The label reads 29, not 30, after a 30-second wait. The next 31 seconds take the total
		// to 61 and end the game.
		Assert.Equal(" 29 s", Get<Text>("Time Left").text);
		Do("wait 31");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal("Gameover", PlayerPrefs.GetString("GameOver"));
	}

	[Fact] // job 13
	public void Job13_GearTogglesAndThePedalDrivesEitherWay()
	{
		Play("Level_1", 1);
		var vehicle = Get<VehicleControl>("Truck");
		Do("send Pedal clickStart");
		Assert.Equal(1f, vehicle.hudSpeed);
		Do("click Gear", "send Pedal clickStart");
		Assert.Equal("Gear R", SpriteOf("Gear"));
		Assert.Equal(-1f, vehicle.hudSpeed);
		Do("send Pedal clickEnd", "click Gear");
		Assert.Equal(0f, vehicle.hudSpeed);
		Assert.Equal("Gear", SpriteOf("Gear"));
	}

	[Fact] // job 14
	public void Job14_WheelsSpinWithRpmAndFrontWheelsSteer()
	{
		Play("Level_1", 1);
		Do("touch Race began", "wait 1");
		Assert.True(Get<VehicleControl>("Truck").rpm > 0);
		Assert.NotEqual(0f, Find("Back_Wheel_Left").transform.eulerAngles.x);
		// localRotation.y is the quaternion's y component, not an angle, so the front wheel's y
		// angle is checked as 150 times that component, to two decimals.
		Assert.Equal(Find("Steering").transform.localRotation.y * 150, Find("Front_Wheel_Right").transform.eulerAngles.y, 2);
	}

	[Fact] // job 15
	public void Job15_TruckAgainstTheGrassBankIsRecovered()
	{
		Play("Level_1", 1);
		Do("touch Gear Button ended", "touch Race began", "wait 2.5", "touch Race ended", "wait 2");
		// After the reverse run the truck rests at y = 1. Two and a half seconds later recovery
		// has it at y = 11, ten units higher.
		Assert.Equal(1f, Find("Truck").transform.position.y);
		Do("wait 2.5");
		Assert.Equal(11f, Find("Truck").transform.position.y, 3);
	}

	[Fact] // jobs 16 and 17
	public void Job16And17_RampCollisionIsLoggedAndSoundedAndTheHeightTriggerFires()
	{
		Play("Level_1", 1);
		Do("touch Race began", "wait 1.5");
		Assert.Contains("Collision Occur", Engine.printed);
		Assert.Contains("Ramp", Engine.printed);
		Assert.Contains("sound: car crash", Engine.printed);
		Assert.Equal(5, Get<HudCameraScript>("Hud Camera").lifes);
		Assert.True(Get<HightCollider>("Height Trigger").isHightReached);
	}

	[Fact] // job 18
	public void Job18_GarbageTruckLowersLifterThenShutterThenBody()
	{
		Play("Level_1", 1);
		Do("wait 1");
		// eulerAngles run from 0 to 360, so the body's 355 is a tilt of -5 degrees and the
		// lifter's final 270 is -90. After one second the lifter is partway down, near 290, and
		// the shutter has not moved.
		Assert.InRange(Find("Lifter").transform.eulerAngles.x, 288f, 291f);
		Assert.Equal(0f, Find("Shutter").transform.eulerAngles.x);
		Assert.Equal(355f, Find("Body").transform.eulerAngles.x, 2);
		Do("wait 8");
		Assert.Equal(270f, Find("Lifter").transform.eulerAngles.x);
		Assert.InRange(Find("Shutter").transform.eulerAngles.x, 100f, 331f);
		Assert.InRange(Find("Body").transform.eulerAngles.x, 295f, 300f);
	}

	[Fact] // job 19
	public void Job19_ScreenshotButtonWritesAPngOfFourTimesTheScreen()
	{
		Play("Level_1", 1);
		// The screenshot is written to the current directory, so the test makes a fresh one and
		// expects exactly one matching file there.
		string folder = Directory.CreateTempSubdirectory().FullName;
		Directory.SetCurrentDirectory(folder);
		Do("click Take screenshot");
		string file = Directory.GetFiles(folder, "screen_3200x1920_*.png").Single();
		byte[] png = File.ReadAllBytes(file);
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
		// Bytes 16 to 23 of a PNG hold the header's width and height, big-endian: 12*256+128 =
		// 3200 and 7*256+128 = 1920, matching the file name.
		Assert.Equal(new byte[] { 0, 0, 12, 128, 0, 0, 7, 128 }, png.Skip(16).Take(8));
		Assert.Contains("OpenURL: " + file, Engine.printed);
	}

	[Fact] // job 21
	public void Job21_ObjectiveRingAndTextOfTheLevel()
	{
		Play("Level_1", 2);
		Do("wait 1");
		Assert.Equal("Steal the Vehicle.", Get<TextMesh>("Objectives Text Line").text);
		Assert.NotNull(Find("RingObjective2"));
		// No line printed during the second of play may mention an exception.
		Assert.DoesNotContain(Engine.printed, l => l.Contains("Exception"));
	}
}
