/*
 * Drives the menu and results scenes through Host.Start and typed commands, then checks the lines
 * in Engine.printed, the PlayerPrefs left behind, the loaded scene name, and the sprites and
 * positions of named objects. Results-screen tests start another scene, set the preferences and
 * only then load the screen, so the screen finds them when it loads. Paired waits such as 1.9 then
 * 0.2 seconds bracket a delayed scene change: still on the old scene just before two seconds, on
 * the new one just after.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// Jobs 1–4, 9, 10 and 20 of PLAN.md: the menus and the results screens.
public class MenuTests
{
	/// <summary>
	/// The exact log line expected when the store page opens; More, More Apps, Rate Us and Rate Yes
	/// all print it.
	/// </summary>
	const string developerPage = "OpenURL: https://play.google.com/store/apps/developer?id=Callatro&hl=en";

	[Fact] // job 1
	public void Job1_SpriteMainMenuOpensPagesAsksTheStoreSlidesTheExitDialogAndPlays()
	{
		Host.Start("Main Menu");
		// Escape is pressed twice, yet the Single check below requires just one interstitial.
		Do("click More", "click Feedback", "click Remove Ads", "key escape", "key escape", "wait 1");
		Assert.Contains(developerPage, Engine.printed);
		Assert.Contains("OpenURL: mailto:?subject=Feedback", Engine.printed);
		// With nothing bought, Remove Ads only asks the store, and the button stays.
		Assert.Contains("store: " + GameConstants.string_Tag_For_InApp_Remove_Ads_Preference + " not paid", Engine.printed);
		Assert.NotNull(Find("Remove Ads"));
		Assert.Equal(0.5f, Find("Exit Dialog").transform.position.y, 3);
		Assert.Single(Engine.printed, l => l == "ad: show an AdMob interstitial");

		Do("click No", "wait 1.1");
		Assert.Equal(-5f, Find("Exit Dialog").transform.position.y, 3);
		Assert.Equal(0.2f, Time.timeScale);
		Do("click Play");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Truck Selection", Application.loadedLevelName);

		Host.Start("Main Menu");
		// On a fresh start one escape opens the dialog, and Yes both quits and ends the analytics
		// session.
		Do("key escape", "wait 1", "click Yes");
		Assert.True(Engine.quit);
		Assert.Contains("analytics: session ended", Engine.printed);
	}

	[Fact] // job 2
	public void Job2_UiMainMenuOpensPagesAndShowsTheExitMenu()
	{
		Host.Start("Main Menu");
		Do("click More Apps", "click Rate Us");
		Assert.Equal(2, Engine.printed.Count(l => l == developerPage));
		Do("key escape");
		Assert.NotNull(Find("Exit Menu"));
		Assert.Null(Find("Play Now"));
		Assert.Null(Find("Rate Us"));
		// The exit menu hides the main buttons until Exit No brings them back.
		Do("click Exit No");
		Assert.Null(Find("Exit Menu"));
		Assert.NotNull(Find("More Apps"));
		Do("key escape", "click Exit Yes");
		Assert.True(Engine.quit);

		Host.Start("Main Menu");
		// Play Now opens the level list; Level 1 then loads after a delay between 1.9 and 2.1
		// seconds.
		Do("click Play Now", "click Level 1", "wait 1.9");
		Assert.Equal("Levelselection", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact] // job 3
	public void Job3_LevelListLoadsLevelOneAndShowsTheLockedDialog()
	{
		Host.Start("Levelselection");
		// With default preferences only level 1 is open, so level 2 raises the dialog.
		Do("click Level 2");
		Assert.NotNull(Find("Locked Dialog"));
		Do("click OK", "click Level 1", "wait 1.9");
		Assert.Null(Find("Locked Dialog"));
		Assert.NotNull(Find("Loading Screen"));
		Do("wait 0.2");
		Assert.Equal("Level1", Application.loadedLevelName);
		// The level ends about 60 seconds after it loads: still running at 59.9, but by 60.1 the
		// Game Over object exists, with no exception logged.
		Do("wait 59.9");
		Assert.Equal("Level1", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.NotNull(Find("Game Over"));
		Assert.DoesNotContain(Engine.printed, l => l.Contains("Exception"));

		Host.Start("Levelselection");
		Do("click Back");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact] // job 4
	public void Job4_LevelGridPicksLevelOneLocksTheRestAndPlays()
	{
		Host.Start("Mode Selection");
		Assert.False(Find("Level 1").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Find("Level 2").transform.GetChild(0).gameObject.activeSelf);
		Do("click Level 1");
		Assert.Equal("Level 1 pressed", SpriteOf("Level 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));

		// Back does nothing while the locked panel is up, so the scene stays.
		Do("click Level 2", "click Back");
		Assert.NotNull(Find("Locked Panel"));
		Assert.Equal("Mode Selection", Application.loadedLevelName);
		Do("click OK", "click Play", "wait 1.9");
		Assert.Equal("Mode Selection", Application.loadedLevelName);
		Assert.NotNull(Find("Loading"));
		Do("wait 0.2");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal("Drive to Fuel Depot to Get Fuel", Get<TextMesh>("Objective Text").text);

		Host.Start("Mode Selection");
		Do("click Back");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact] // job 9
	public void Job9_ResultsShowEachStatusAndTheirButtonsWork()
	{
		Host.Start("Truck Selection");
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetString("GameOver", "LevelComplete");
		// Earning 150 plus TotalEarning 100 gives the shown total of 250.
		PlayerPrefs.SetInt("Earning", 150);
		PlayerPrefs.SetInt("TotalEarning", 100);
		Do("load Game Over", "wait 1");
		Assert.Equal("congratulation_text", SpriteOf("Forground"));
		// Completing level 1 sets UnlockedLevel to that level.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(" 250 $", Get<TextMesh>("Total Earning").text);
		// With RateUs unset, the rate dialog slides up to y 0 within a second.
		Assert.Equal(0f, Find("Rate Us Dialog").transform.position.y, 3);
		Do("click Rate Yes");
		Assert.Null(Find("Rate Us Dialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		Assert.Contains(developerPage, Engine.printed);
		// Next raises Level by one but loads the same Level_1 scene.
		Do("click Next");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Level_1", Application.loadedLevelName);

		PlayerPrefs.SetString("GameOver", "TimeUp");
		Do("load Game Over");
		Assert.Equal("try_again_text", SpriteOf("Forground"));
		Assert.NotNull(Find("Time Up"));
		Assert.Null(Find("Next"));
		Assert.Equal(3f, Find("Restart").transform.position.x);
		Do("click Restart");
		Assert.Equal("Level_1", Application.loadedLevelName);

		PlayerPrefs.SetString("GameOver", "LevelComplete");
		PlayerPrefs.SetInt("Level", 15);
		PlayerPrefs.SetInt("RateUs", 0);
		// At level 15 no Next appears even on completion; RateUs is cleared first so the rate
		// dialog shows again.
		Do("load Game Over", "wait 1");
		Assert.Null(Find("Next"));
		Do("click Rate No", "wait 1");
		Assert.Equal(-5f, Find("Rate Us Dialog").transform.position.y, 3);
		Do("click Menu");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact] // job 10
	public void Job10_ResultsPanelShowsGameOverOrLevelCompleteAndLoadsScenes()
	{
		Host.Start("Truck Selection");
		PlayerPrefs.SetString("GameOver", "Gameover");
		// The GameOver scene, unlike Game Over, picks its panel from the same status string.
		Do("load GameOver");
		Assert.NotNull(Find("Game Over"));
		Assert.Null(Find("Level Complete"));
		Assert.Null(Find("Next"));
		Do("click Restart");
		Assert.Equal("Level1", Application.loadedLevelName);

		PlayerPrefs.SetString("GameOver", "LevelComplete");
		// With levels at 2, Next loads Level4.
		PlayerPrefs.SetInt("levels", 2);
		Do("load GameOver");
		Assert.NotNull(Find("Level Complete"));
		Assert.Null(Find("Game Over"));
		Do("click Next");
		Assert.Equal("Level4", Application.loadedLevelName);
		Do("load GameOver", "click Menu");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact] // job 20
	public void Job20_DialogButtonShowsThePressedSpriteThenLoadsModeSelection()
	{
		Host.Start("Truck Selection");
		// The button's world position is turned into screen coordinates through the camera tagged
		// OtherHudCam, so a raw press lands on it.
		Input.mousePosition = GameObject.FindGameObjectWithTag("OtherHudCam").camera.WorldToScreenPoint(Find("Mode Selection Button").transform.position);
		Input.mouseDown = Input.mouseHeld = true;
		// One step with the mouse held shows the pressed sprite before any release loads a scene.
		Engine.Step();
		Input.mouseDown = Input.mouseHeld = false;
		Assert.Equal("Mode Selection Button pressed", SpriteOf("Mode Selection Button"));
		Do("click Mode Selection Button");
		Assert.Equal("Mode Selection", Application.loadedLevelName);
	}
}
