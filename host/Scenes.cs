// The start's scenes, built in code as the engine's editor would hold them: the game's own
// classes, with just the objects that their scripts look up or are given, and inspector values
// chosen so that each of the game's jobs can be reached.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders for every scene the game loads. Register maps each scene name to one of these methods,
/// and Engine.Load runs the chosen one with its loading flag set. Components added here therefore
/// get no Awake until the build has finished, and then only objects active at that point are
/// awoken.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Rebuilds the build order on each start, so Application.loadedLevel is the index here: Main
	/// Menu 0, Levelselection 1, Level1 to Level10 2 to 11, Mode Selection 12, GamePlay 13, Level_0
	/// 14, Level_1 15, Game Over 16, GameOver 17 and Truck Selection 18. Application.LoadLevel(int)
	/// picks scenes by these same indexes.
	/// </summary>
	public static void Register()
	{
		Engine.buildOrder.Clear();
		Engine.buildOrder.AddRange(new[] { "Main Menu", "Levelselection" });
		for (int i = 1; i <= 10; i++) Engine.buildOrder.Add("Level" + i);
		Engine.buildOrder.AddRange(new[] { "Mode Selection", "GamePlay", "Level_0", "Level_1", "Game Over", "GameOver", "Truck Selection" });
		// && binds tighter than ||, so this reads (starts with Level and is not Levelselection) or
		// is GamePlay. That gives thirteen scenes, Level1 to Level10, Level_0, Level_1 and
		// GamePlay, which share the Gameplay builder and differ only by the saved level and the
		// scene name it reads.
		foreach (string name in Engine.buildOrder) if (name.StartsWith("Level") && name != "Levelselection" || name == "GamePlay") Engine.scenes[name] = Gameplay;
		Engine.scenes["Main Menu"] = MainMenu;
		Engine.scenes["Levelselection"] = LevelList;
		Engine.scenes["Mode Selection"] = LevelGrid;
		Engine.scenes["Game Over"] = Results;
		Engine.scenes["GameOver"] = ResultsPanel;
		Engine.scenes["Truck Selection"] = TruckSelection;
	}

	/// <summary>
	/// The parent is set first, so x, y and z are local to it. Under an unrotated, unscaled parent
	/// they are a plain offset: Yes, placed at (-1, -1) under the exit dialog at (0, -5, -1), ends
	/// at (-1, -6, -1) in the world.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Switched off right after it is made, so GameObject.Find skips it and its children, and no
	/// script on them gets Awake or Start from the engine while it stays off.
	/// </summary>
	static GameObject Hidden(string name, Transform parent = null)
	{
		var o = Make(name, parent);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// The collider is centred on the object and sized whole, so a size of 10 along x reaches 5 to
	/// either side. The tag stays Untagged unless one is given.
	/// </summary>
	static GameObject Box(string name, Transform parent, Vector3 at, Vector3 size, string tag = "Untagged", bool trigger = false)
	{
		var o = Make(name, parent, at.x, at.y, at.z);
		o.tag = tag;
		var box = o.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// Resources.Load gives null unless a matching image file exists. The ?? then falls back on an
	/// empty sprite that carries only the name, which Look still prints.
	/// </summary>
	static Sprite Art(string name)
	{
		return (Sprite)Resources.Load(name, typeof(Sprite)) ?? new Sprite { name = name };
	}

	// A sprite that the mouse or a touch can hit.
	static GameObject Button2D(string name, Transform parent, float x, float y, string art = null)
	{
		// The 1.5 by 1 by 0.2 collider is what lets the host's ScreenPoint hit this with a camera
		// ray, so Click presses it through the mouse. The art defaults to the object's own name.
		var o = Box(name, parent, new Vector3(x, y, 0), new Vector3(1.5f, 1, 0.2f));
		o.AddComponent<SpriteRenderer>().sprite = Art(art ?? name);
		return o;
	}

	static GameObject Label(string name, Transform parent, float x, float y)
	{
		// Starts with empty text, so Look shows text "" until something sets it.
		var o = Make(name, parent, x, y);
		o.AddComponent<TextMesh>().text = "";
		return o;
	}

	static GameObject UiButton(string name, Action onClick, Transform parent = null)
	{
		// Has no collider, so the host's ScreenPoint finds no camera hit and Click calls onClick
		// directly. A disabled Button is skipped, and a null handler makes clicks do nothing until
		// one is set.
		var o = Make(name, parent);
		o.AddComponent<Image>().sprite = Art(name);
		o.AddComponent<Button>().onClick = onClick;
		return o;
	}

	/// <summary>
	/// The clip carries only its name.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Camera MakeCamera(string name, Transform parent, float x, float y, float z, string tag = "MainCamera")
	{
		// Each camera also gets an AudioSource. It is tagged MainCamera unless a tag is passed, as
		// the HUD cameras do.
		var o = Make(name, parent, x, y, z);
		o.tag = tag;
		o.AddComponent<AudioSource>();
		return o.AddComponent<Camera>();
	}

	static void MainMenu()
	{
		// Two menus share this scene. Sprite buttons are handed to MainMenuScript, each with a
		// DialogButton that raises its event on a mouse release over it. UI buttons call
		// MainMenuController from their onClick. DialogButton's cam is left unset, so its Start
		// takes Camera.main.
		Camera camera = MakeCamera("Main Camera", null, 0, 0, -10);
		AudioClip click = Clip("button click");

		var menu = Make("Main Menu");
		var script = menu.AddComponent<MainMenuScript>();
		script.HudCamera = camera;
		script.audioSource = menu.AddComponent<AudioSource>();
		script.clip = click;
		script.playButton = Button2D("Play", menu.transform, 0, 2);
		script.moreappsButton = Button2D("More", menu.transform, -3, 0);
		script.feedbackButton = Button2D("Feedback", menu.transform, 3, 0);
		script.removeAds = Button2D("Remove Ads", menu.transform, -3, -2);
		script.restore = Button2D("Restore", menu.transform, 3, -2);
		// Below the screen until Escape slides it up.
		script.exitDialog = Make("Exit Dialog", null, 0, -5, -1);
		script.exitDialogYesButton = Button2D("Yes", script.exitDialog.transform, -1, -1);
		script.exitDialogNoButton = Button2D("No", script.exitDialog.transform, 1, -1);
		foreach (var button in new[] { script.playButton, script.moreappsButton, script.feedbackButton, script.removeAds, script.restore, script.exitDialogYesButton, script.exitDialogNoButton })
			button.AddComponent<DialogButton>();

		var controller = Make("Menu Controller").AddComponent<MainMenuController>();
		// Play plays the click through the controller before playbutton runs; the other UI buttons
		// go straight to their handler.
		controller.play = UiButton("Play Now", () => { controller.ButtonSound(click); controller.playbutton(); });
		controller.apps = UiButton("More Apps", controller.moreapps);
		controller.Rateus = UiButton("Rate Us", controller.rateus);
		// Built active so its Yes and No buttons can be parented to it, then switched off at the
		// end, which hides both from Find and so from the host's click.
		controller.exitmenu = Make("Exit Menu");
		UiButton("Exit Yes", controller.yesbutton, controller.exitmenu.transform);
		UiButton("Exit No", controller.nobutton, controller.exitmenu.transform);
		controller.exitmenu.SetActive(false);
	}

	// Where the sprite menu's Play leads: a button to the level grid, which finds its camera itself.
	static void TruckSelection()
	{
		// Tagged OtherHudCam, so this scene has no camera tagged MainCamera at all.
		MakeCamera("Hud Camera", null, 0, 0, -10, "OtherHudCam");
		var mode = Button2D("Mode Selection Button", null, 0, 0).AddComponent<DialogButton1>();
		mode.tex1 = Art("Mode Selection Button");
		mode.tex2 = Art("Mode Selection Button pressed");
	}

	static void LevelList()
	{
		// Nothing here starts hidden: the locked dialog, its OK, Back and all ten level buttons
		// are active from the first frame.
		MakeCamera("Main Camera", null, 0, 0, -10);
		var o = Make("Level Selection");
		o.AddComponent<AudioSource>();
		var script = o.AddComponent<Levelselection>();
		script.ButtonSound = Clip("button click");
		script.LoadingScreen = Make("Loading Screen");
		script.lockedDialouge = Make("Locked Dialog");
		UiButton("OK", script.OkButton, script.lockedDialouge.transform);
		UiButton("Back", script.BackButton);
		// LevelLocks[i - 1] holds the lock under level button i, e.g. Lock 3 under Level 3 at
		// index 2.
		script.LevelLocks = new GameObject[10];
		for (int i = 1; i <= 10; i++)
		{
			// Copied into a variable declared inside the loop body because a for loop's i is one
			// variable shared by every lambda; capturing i would make every button send level11
			// once the loop has ended.
			string method = "level" + i;
			// The click goes through SendMessage, and Engine.Call looks the method up by
			// reflection, so a script with no method of that name just ignores it.
			GameObject button = UiButton("Level " + i, () => script.SendMessage(method));
			script.LevelLocks[i - 1] = Make("Lock " + i, button.transform);
		}
	}

	static void LevelGrid()
	{
		// Fifteen level buttons under Levels, held in three arrays indexed alike: for level n,
		// index n - 1 holds its button, its normal sprite and its pressed sprite.
		MakeCamera("Main Camera", null, 0, 0, -10);
		var o = Make("Level Grid");
		var script = o.AddComponent<LevelSelection1>();
		script.audioSource = o.AddComponent<AudioSource>();
		script.clip = Clip("button click");
		script.lockedPanel = Hidden("Locked Panel");
		UiButton("OK", script.OnOK, script.lockedPanel.transform);
		script.play = UiButton("Play", script.OnPlay);
		script.back = UiButton("Back", script.OnBack);
		script.loadImg = Hidden("Loading");
		var grid = Make("Levels");
		script.levelNumbers = new GameObject[15];
		script.NormalImages = new Sprite[15];
		script.PressedImages = new Sprite[15];
		for (int i = 0; i < 15; i++)
		{
			// Made with no handler because the handler needs the button's own Image, which exists
			// only once the button does; the next lines then set it.
			GameObject button = script.levelNumbers[i] = UiButton("Level " + (i + 1), null, grid.transform);
			Image image = button.GetComponent<Image>();
			button.GetComponent<Button>().onClick = () => script.GetlevelSetImage(image);
			script.NormalImages[i] = image.sprite;
			script.PressedImages[i] = Art("Level " + (i + 1) + " pressed");
			// All fifteen locks share the name Lock, so GameObject.Find("Lock") returns only the
			// first active one, the one under Level 1.
			Make("Lock", button.transform);
		}
	}

	static void Results()
	{
		// Crash, Time Up and Loading start hidden. The three result buttons share the Buttons
		// parent, so switching it off hides all of them at once.
		MakeCamera("Main Camera", null, 0, 0, -10);
		var o = Make("Results");
		var script = o.AddComponent<GameOverScript>();
		script.effectAudioSource = o.AddComponent<AudioSource>();
		script.click = Clip("button click");
		script.levelCompleteClip = Clip("level complete");
		script.gameOverClip = Clip("game over");
		Make("Forground", null, 0, 3.5f).AddComponent<SpriteRenderer>();
		script.crash = Hidden("Crash");
		script.timeUp = Hidden("Time Up");
		// Looked up by name as well, so active at the start.
		script.levelComplete = Make("LevelComplete");
		script.buttons = Make("Buttons");
		script.restartButton = Button2D("Restart", script.buttons.transform, -3, -3);
		script.mainMenuButton = Button2D("Menu", script.buttons.transform, 0, -3);
		script.nextButton = Button2D("Next", script.buttons.transform, 3, -3);
		script.loading = Hidden("Loading");
		script.levelTxt = Label("Level", null, 0, 2);
		script.timeTxt = Label("Time", null, 0, 1);
		script.earningTxt = Label("Earning", null, 0, 0);
		script.totalEarningTxt = Label("Total Earning", null, 0, -1);
		// Below the screen until a level complete slides it up.
		script.dialog = Make("Rate Us Dialog", null, 0, -5, -1);
		// The Rate Us buttons sit under the dialog, so they move with it.
		script.dialogYesButton = Button2D("Rate Yes", script.dialog.transform, -1, -1);
		script.dialogNoButton = Button2D("Rate No", script.dialog.transform, 1, -1);
	}

	static void ResultsPanel()
	{
		// Only Next is kept by the script; Menu and Restart are reached solely through their
		// handlers.
		MakeCamera("Main Camera", null, 0, 0, -10);
		var o = Make("Results Panel");
		o.AddComponent<AudioSource>();
		var script = o.AddComponent<GameOver1>();
		script.ButtonSound = Clip("button click");
		script.LoadingScreen = Make("Loading");
		script.levelcomplete = Make("Level Complete");
		script.gameover = Make("Game Over");
		script.next = UiButton("Next", script.NextButton);
		UiButton("Menu", script.MenuButton);
		UiButton("Restart", script.RestartButton);
	}

	// The waypoints of each level, by its objective texts: F the fuel depot, S sleep, R the repair
	// shop, E the fuel station where the fuel is delivered.
	static readonly string[] waypoints = { "F", "E", "FS", "RE", "FE", "RF", "SE", "FE", "RFE", "FSE", "FSE", "RFE", "SFE", "RSFE", "RSFE" };

	static string WaypointTag(char kind)
	{
		// Maps one letter of a waypoints string to a tag. Any letter other than F, S or R, E
		// included, gives endPosition1, so level 9's RFE gives repairShop, startPosition and
		// endPosition1.
		switch (kind)
		{
			case 'F': return "startPosition";
			case 'S': return "sleepingPosition";
			case 'R': return "repairShop";
			default: return "endPosition1";
		}
	}

	static LevelController Levels(GameObject hudCamera)
	{
		// Each of the fifteen levels gets a child named Level n, a StartPosition at (0, 1, 0), and
		// one trigger per letter at z = 20 + 30k. For example, level 14, RSFE, gets triggers at z
		// 20, 50, 80 and 110, tagged repairShop, sleepingPosition, startPosition and endPosition1.
		// loadingLevels gets one flag per level, all false.
		var controller = Make("Level Controller").AddComponent<LevelController>();
		controller.hudCamera = hudCamera;
		controller.loadingLevels = new bool[waypoints.Length];
		for (int n = 0; n < waypoints.Length; n++)
		{
			GameObject level = Make("Level " + (n + 1), controller.transform);
			Make("StartPosition", level.transform, 0, 1, 0);
			for (int k = 0; k < waypoints[n].Length; k++)
				Box("Waypoint " + (k + 1), level.transform, new Vector3(0, 2, 20 + 30 * k), new Vector3(8, 4, 2), WaypointTag(waypoints[n][k]), true);
		}
		return controller;
	}

	/// <summary>
	/// Every level scene and GamePlay share this build; what differs is read from PlayerPrefs Level
	/// and from the scene name.
	/// </summary>
	static void Gameplay()
	{
		// The world: a street along z with grass beside it, a ramp with a height trigger before the
		// first waypoint, a wall behind the start, and a grass bank at the street's edge behind it.
		Box("Street", null, new Vector3(0, -0.5f, 150), new Vector3(10, 1, 500), "Street");
		// The grass spans x -25 to -5, beside the street's x -5 to 5. Both have their top at y 0
		// and reach from z -100 to 400.
		Box("Grass", null, new Vector3(-15, -0.5f, 150), new Vector3(20, 1, 500), "Grass");
		// The ramp covers z 8 to 12 and rises to y 0.5, between the truck's start at z 0 and the
		// first waypoint at z 20.
		Box("Ramp", null, new Vector3(0, 0.25f, 10), new Vector3(10, 0.5f, 4), "Ramp");
		// The trigger spans y 0.5 to 4 over z 9 to 11, so the truck's box, y 0 to 2, passes
		// through it on the ramp.
		Box("Height Trigger", null, new Vector3(0, 2.25f, 10), new Vector3(10, 3.5f, 2), "Untagged", true).AddComponent<HightCollider>();
		// The wall spans z -15.5 to -14.5 across the street's width, behind the truck's back end
		// at z -2.
		Box("Wall", null, new Vector3(0, 1.5f, -15), new Vector3(10, 3, 1));
		// The bank spans x 3.5 to 7.5 and z -50 to -30, overlapping the street's right edge beyond
		// the wall.
		Box("Grass Bank", null, new Vector3(5.5f, 1.5f, -40), new Vector3(4, 3, 20), "Grass");

		// The truck's box spans y 0 to 2, so it rests on the street's top; its parent Trucks stays
		// at the origin.
		GameObject truck = Box("Truck", Make("Trucks").transform, new Vector3(0, 1, 0), new Vector3(2, 2, 4));
		truck.AddComponent<AudioSource>().clip = Clip("car crash");
		var vehicle = truck.AddComponent<VehicleControl>();
		var targets = truck.AddComponent<TargetObjectives>();
		truck.AddComponent<JeepLife>();
		var wheels = truck.AddComponent<WheelRotation>();
		truck.AddComponent<TruckFlipDetection>();
		truck.AddComponent<playCarCrashSound>();
		truck.AddComponent<getmyname>();
		Make("Lights", truck.transform, 0, 0.5f, 2);
		wheels.wheel = new GameObject[4];
		// Wheel i is on the right when i is even and at the front when i is below 2. Wheel 0 is
		// Front_Wheel_Right at (1.25, -0.5, 1.5) and wheel 3 is Back_Wheel_Left at (-1.25, -0.5,
		// -1.5). Every wheel's bottom is level with the truck's at y 0.
		for (int i = 0; i < 4; i++)
			wheels.wheel[i] = Box((i < 2 ? "Front" : "Back") + "_Wheel_" + (i % 2 == 0 ? "Right" : "Left"), truck.transform,
				new Vector3(i % 2 == 0 ? 1.25f : -1.25f, -0.5f, i < 2 ? 1.5f : -1.5f), new Vector3(0.5f, 1, 1), "wheel");
		wheels.steer1 = Make("Steering", truck.transform, -0.5f, 0.5f, 1);
		// The steering starts turned 10 degrees about y.
		wheels.steer1.transform.localRotation = Quaternion.Euler(0, 10, 0);
		var dump = truck.AddComponent<GarbageTruckAnimation>();
		dump.lifter = Make("Lifter", truck.transform, 0, 0, -2.5f);
		// 350 about x tilts the lifter by -10 degrees, as 355 does the body by -5 at the lines
		// below.
		dump.lifter.transform.localRotation = Quaternion.Euler(350, 0, 0);
		dump.shutter = Make("Shutter", truck.transform, 0, 1, -2);
		dump.body = Make("Body", truck.transform, 0, 1, 0);
		dump.body.transform.localRotation = Quaternion.Euler(355, 0, 0);
		dump.lifterAngle = dump.shutterAngle = dump.truckBodyAngle = 60;
		// The inside camera also carries the MainCamera tag but starts off, matching insideCamera
		// false below.
		GameObject inside = MakeCamera("Inside Camera", truck.transform, 0, 1, 1).gameObject;
		inside.SetActive(false);

		// The follow camera is the only active MainCamera at the start, 5 up and 10 behind the
		// truck's start.
		Camera follow = MakeCamera("Main Camera", null, 0, 5, -10);
		follow.gameObject.AddComponent<SmoothFollowCSharp>().target = truck.transform;
		follow.gameObject.AddComponent<Hires>();

		// The HUD, seen by its own camera far above the world.
		Camera hudCamera = MakeCamera("Hud Camera", null, 0, 1000, -10, "Untagged");
		// The HUD root shares the camera's height of 1000. Its buttons sit at x of ±5 or ±7 and y
		// of 4 or -3.5 about it, and the lifes label's tenth scale shrinks its text.
		var hud = hudCamera.gameObject.AddComponent<HudCameraScript>();
		hud.HudCamera = hudCamera;
		GameObject hudObj = hud.hudObj = Make("HUD", null, 0, 1000);
		hud.pauseButton = Button2D("Pause", hudObj.transform, 7, 4);
		hud.lightButton = Button2D("Light", hudObj.transform, 5, 4, "2D/GamePlay/HeadlightOn");
		hud.raceButton = Button2D("Race", hudObj.transform, 7, -3.5f, "2D/GamePlay/Race");
		hud.nitroButton = Button2D("Nitro", hudObj.transform, 5, -3.5f, "2D/GamePlay/nos1");
		hud.gearButton = Button2D("Gear Button", hudObj.transform, -5, -3.5f, "2D/GamePlay/Gear1");
		hud.breakButton = Button2D("Brake", hudObj.transform, -7, -3.5f, "2D/GamePlay/Break");
		GameObject lifeAndTime = Make("life and time", hudObj.transform, -5, 4);
		hud.timeBar = Make("Time Bar", lifeAndTime.transform);
		hud.timeBar.AddComponent<SpriteRenderer>().sprite = Art("Time Bar");
		hud.lifesNumber = Label("Lifes", lifeAndTime.transform, 2, 0);
		hud.lifesNumber.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		hud.objectiveText = Label("Objective Text", hudObj.transform, 0, 3);
		var progress = hud.progressBar = Make("Progress Bar", hudObj.transform, 0, -2);
		progress.AddComponent<SpriteRenderer>().sprite = Art("Progress Bar");
		// The clip's one event is at its end, at 2 seconds, and names progressBarFinished, the
		// method of AnimationEventsScript on the same object, which raises
		// progressBarFinished_Event.
		var showProgress = new AnimationClip { name = "ShowProgress", length = 2 };
		showProgress.AddEvent(new AnimationEvent { time = 2, functionName = "progressBarFinished" });
		progress.AddComponent<Animation>().AddClip(showProgress, "ShowProgress");
		progress.AddComponent<AnimationEventsScript>();
		// The bar starts hidden, so Find and the frame loop skip it until it is switched on.
		progress.SetActive(false);
		// Dialogs wait below the HUD's view and slide up into it.
		hud.objectiveDialog = Make("Objective Dialog", null, 0, 995);
		hud.objectiveDialog.AddComponent<SpriteRenderer>().sprite = Art("2D/Dialogs/objective");
		Label("Objective Dialog Text", hud.objectiveDialog.transform, 0, 0);
		hud.objectiveCheck = Hidden("Objective Check", hud.objectiveDialog.transform);
		hud.checkListDialog = Make("Check List", null, 0, 995);
		hud.levelStrip = Make("Level Strip", null, 8, 1002);
		hud.levelStrip.AddComponent<SpriteRenderer>();
		hud.pauseMenu = Hidden("Pause Menu");
		hud.Truck = truck;
		hud.tObjectives = targets;
		hud.OutSideCamera = hud.outsideView = follow.gameObject;
		hud.insideView = inside;
		hud.insideCamera = false;
		hud.hornClip = Clip("horn");
		hud.breakClip = Clip("brake");
		hud.busStartClip = Clip("engine start");
		hud.busSoundClip = Clip("engine");
		hud.crashSoundClip = Clip("crash");
		hud.lightSoundClip = Clip("light switch");
		hud.ringCollectionClip = Clip("ring");

		// TargetObjectives needs the HUD to show the progress bar; its level controller stays null
		// for a free drive.
		targets.hud = hud;
		// A level controller only for a level that it holds; at level 0 the scene is a free drive.
		int current = PlayerPrefs.GetInt("Level");
		// PlayerPrefs.GetInt gives 0 for a key never set, so a fresh run is a free drive. Level 15
		// is the last with a controller, so a saved 16 also gives none.
		if (current >= 1 && current <= waypoints.Length) targets.levelController = Levels(hudCamera.gameObject);

		// The handler is set only after GearChange is added, since it is that component's method.
		// GearD keeps the button's own sprite and GearR gets the Gear R art.
		GameObject gear = UiButton("Gear", null);
		var change = gear.AddComponent<GearChange>();
		change.GearD = gear.GetComponent<Image>().sprite;
		change.GearR = Art("Gear R");
		gear.GetComponent<Button>().onClick = change.OnMouseDownEvent;
		GameObject pedal = Make("Pedal");
		pedal.AddComponent<Image>().sprite = Art("Pedal");
		// The pedal is handed the same VehicleControl that sits on the truck.
		pedal.AddComponent<race>().driveScript = vehicle;

		// Placed at y 1003, inside the HUD's height band near y 1000.
		Make("Fuel Bar", null, -5, 1003).AddComponent<Fuelbar>();
		GameObject timeLeft = Make("Time Left");
		// MyTime gets a Text for its display. Its runtime is 200 in Level_0 and Level_1, the only
		// scene names starting with Level_, and 60 elsewhere, e.g. in Level3 or GamePlay.
		var countdown = timeLeft.AddComponent<MyTime>();
		countdown.gametime = timeLeft.AddComponent<Text>();
		// The level list's scenes end on the countdown; the results screen's run on the HUD's clock.
		countdown.runtime = Application.loadedLevelName.StartsWith("Level_") ? 200 : 60;

		GameObject objectives = Make("Objectives");
		objectives.AddComponent<LoadObjective>();
		// The ring objective is named by the level number, e.g. RingObjective3 at level 3 or
		// RingObjective0 on a free drive, and starts hidden at z 20 under Objectives.
		Make("RingObjective" + PlayerPrefs.GetInt("Level"), objectives.transform, 0, 2, 20).SetActive(false);
		GameObject objectivesText = Make("Objectives Text", hudObj.transform, 0, 2);
		// The HUD's objectives text is given the same TargetObjectives as the truck's.
		objectivesText.AddComponent<ObjectivesText>().tObjectives = targets;
		Label("Objectives Text Line", objectivesText.transform, 0, 0);
	}
}
