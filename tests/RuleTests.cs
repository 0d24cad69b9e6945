/*
 * Pins down single rules: each test plays or loads one scene, sets a field or preference directly,
 * lets the engine run, and reads back the result. Play sets Level before loading, so one Level_1
 * scene serves every level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// The rules that the jobs rest on.
public class RuleTests
{
	[Theory] // HudCameraScript's earning bands, by the fraction of time left
	[InlineData(0.9f, 200)]
	[InlineData(0.6f, 150)]
	[InlineData(0.4f, 120)]
	[InlineData(0.2f, 90)]
	public void EarningFollowsTheTimeLeft(float left, int earning)
	{
		Play("Level_1", 1);
		var hud = Get<HudCameraScript>("Hud Camera");
		// Setting mytime to a share of totalTime and stepping once lets the HUD recompute earning;
		// at level 1, 0.6 of 90 leaves 54 seconds and gives 150.
		hud.mytime = left * hud.totalTime;
		Engine.Step();
		Assert.Equal(earning, hud.earning);
	}

	[Theory] // HudCameraScript's level values
	[InlineData(1, 90, 5)]
	[InlineData(9, 240, 3)]
	[InlineData(15, 420, 3)]
	public void EachLevelSetsItsTimeAndLives(int level, float time, int lives)
	{
		// Time and lives come only from the Level preference, since the scene is the same.
		Play("Level_1", level);
		var hud = Get<HudCameraScript>("Hud Camera");
		Assert.Equal(time, hud.totalTime);
		Assert.Equal(lives, hud.lifes);
	}

	[Fact] // GameOverScript
	public void LevelCompleteUnlocksTheNextLevelOnce()
	{
		Host.Start("Truck Selection");
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("UnlockedLevel", 2);
		PlayerPrefs.SetString("GameOver", "LevelComplete");
		// Completing level 3 raises UnlockedLevel from 2 to 3; loading again leaves it there, and
		// a Crash status at level 4 unlocks nothing.
		Do("load Game Over");
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		Do("load Game Over");
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		PlayerPrefs.SetInt("Level", 4);
		PlayerPrefs.SetString("GameOver", "Crash");
		Do("load Game Over");
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	[Fact] // Levelselection
	public void LevelListOpensTheLevelsThatItsPreferenceAllows()
	{
		Host.Start("Truck Selection");
		PlayerPrefs.SetInt("levels", 3);
		// With levels at 3, levels 1 to 3 are open: no Lock 3, but Lock 4 remains.
		Do("load Levelselection");
		Assert.Null(Find("Lock 3"));
		Assert.NotNull(Find("Lock 4"));
		Do("click Level 4");
		Assert.NotNull(Find("Locked Dialog"));
		Do("click OK", "click Level 3", "wait 2.1");
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact] // LevelSelection1
	public void LevelGridKeepsTheUnlockedLevelsAndLocksTheRest()
	{
		Host.Start("Truck Selection");
		PlayerPrefs.SetInt("UnlockedLevel", 5);
		Do("load Mode Selection", "click Level 5");
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Do("click Level 6");
		Assert.NotNull(Find("Locked Panel"));
		// While the locked panel shows, Play and Back are disabled.
		Assert.False(Get<Button>("Play").enabled);
		Assert.False(Get<Button>("Back").enabled);
	}

	[Fact] // TruckFlipDetection
	public void TruckOnItsSideOnTheStreetIsSetUprightAndLiftedAfterTwoSeconds()
	{
		Play("Level_1", 1);
		Transform truck = Find("Truck").transform;
		// On its side, the truck stays as it is for 1.9 seconds and is set upright and lifted to y
		// 11 by 2.1.
		truck.rotation = Quaternion.Euler(0, 0, 90);
		Do("wait 1.9");
		Assert.Equal(90f, truck.eulerAngles.z, 2);
		Do("wait 0.2");
		Assert.Equal(Vector3.zero.ToString(), truck.eulerAngles.ToString());
		Assert.Equal(Vector3.up.ToString(), truck.TransformDirection(Vector3.up).ToString());
		Assert.Equal(11f, truck.position.y, 3);
	}

	[Fact] // TruckFlipDetection
	public void TruckTurnedAgainstTheWallIsLeftAsItIs()
	{
		Play("Level_1", 1);
		Transform truck = Find("Truck").transform;
		truck.position = new Vector3(0, 1, -10);
		// A pitch of -90 reads back as 270, and the truck at z -10 is not touched.
		truck.rotation = Quaternion.Euler(-90, 0, 0);
		Do("wait 2.5");
		Assert.Equal(270f, truck.eulerAngles.x);
		Assert.Equal(1f, truck.position.y);
	}

	[Fact] // Timer
	public void TimerLeavesOutPausedTimeAndTogglesOncePerInterval()
	{
		Host.Start("Truck Selection");
		var timer = new Timer();
		timer.SetTimeDuration(2f);
		timer.StartTimer();
		// The timer counts 1 second before pausing and 0.5 after resuming, so 1.5; the 3-second
		// pause is left out.
		Do("wait 1");
		timer.pause();
		Do("wait 3");
		timer.resume();
		Do("wait 0.5");
		Assert.Equal(1.5f, timer.GetElapsedSeconds(), 2);
		// Toggle is false before the 2-second interval, true once after it, then false again on
		// the next call.
		Assert.False(timer.Toggle());
		Do("wait 0.6");
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		Assert.Equal(1, timer.GetToggleCount());
	}
}
