/*
 * Runs the in-level HUD for a truck driving game. Each frame, Update counts down the level clock,
 * derives the time bar and earnings, and checks for time-up, running out of lives and objective
 * completion. It then casts touch and mouse rays from HudCamera to the race, brake, nitro, gear,
 * pause and light buttons, which drive VehicleControl through its hud fields. Objective points
 * come in through showProgressBar; when the progress bar's finished event fires,
 * progressbarFinished acts on the remembered hitObject by its tag and starts iTween dialog chains
 * whose oncomplete callbacks call further methods here by name. Results reach the Game Over scene
 * through the PlayerPrefs keys Earning, Time and GameOver.
 */
using UnityEngine;

public class HudCameraScript : MonoBehaviour
{
	
	public Camera HudCamera;
	
	private int selectedTruck;
	
	public GameObject pauseButton;
	public GameObject lightButton;
	public GameObject raceButton;
	public GameObject breakButton;
	public GameObject gearButton;
	public GameObject nitroButton;
	public GameObject timeBar;
	public GameObject progressBar;
	public GameObject lifesNumber;
	public GameObject objectiveDialog;
	public GameObject objectiveText;
	public GameObject levelStrip;
	public GameObject insideView;
	public GameObject outsideView;
	public GameObject pauseMenu;
	public GameObject pauseMainMenuButton;
	public GameObject pauseRestartButton;
	public GameObject pauseResumeButton;
	public GameObject hudObj;
	public GameObject checkListDialog;
	/// <summary>
	/// The checklist tweens aim at this field's y plus or minus 5, so the checklist moves to fixed
	/// heights rather than relative to its current position.
	/// </summary>
	private Vector3 checkListDialogOldPosition;
	public GameObject objectiveCheck;
	
	public GameObject Truck;
	public GameObject SelectedTruckLights;
	public GameObject OutSideCamera;
	public GameObject mapCamera;
	
	public bool isPause = false;
	public bool gameOver = false;
	public bool startPosition = false;
	public bool endPosition = false;
	public bool gasStation = false;
	public bool repairShop = false;
	public bool sleepStation = false;
	
	/// <summary>
	/// Sign copied into vControl.hudSpeed by the race and nitro buttons; releasing the gear button
	/// flips it between 1 and -1, and turns 0 into 1.
	/// </summary>
	public float direction = 1f;
	private int isLightOff = 0;
	
	/// <summary>
	/// Seconds left in the level, reduced every unpaused frame; totalTime keeps the starting value
	/// so the time bar can be drawn as a remaining fraction.
	/// </summary>
	public float mytime;
	/// <summary>
	/// Drives timeBar's x scale; it starts from the bar's scene scale and later becomes remaining
	/// over total time; at or below zero the level ends as TimeUp.
	/// </summary>
	public float timeBarValue;
	public float totalTime;
	public int lifes;
	public int earning;
	
	public AudioClip hornClip;
	public AudioClip breakClip;
	public AudioClip busStartClip;
	public AudioClip busSoundClip;
	public AudioClip crashSoundClip;
	public AudioClip lightSoundClip;
	public AudioClip ringCollectionClip;
	
	private AudioSource mAudioSource;
	private AudioSource mAudioSource1;
	private AudioSource mAudioSource2;
	
	/// <summary>
	/// Lets pauseFunction know whether the checklist is up and must be pulled back down.
	/// </summary>
	private bool checkListDialogeShown = false;
	public bool insideCamera = true;
	
	public VehicleControl vControl;
	public Timer startTimer;
	public Timer endTimer;
	public Timer hornTimer;
	private bool isBrakeApplied = false;
	/// <summary>
	/// Static, so any code can change it; Update pushes it into the follow camera's height every
	/// frame.
	/// </summary>
	public static float outsideCamHeight = 2f;
	
	public TargetObjectives tObjectives;
	
	private bool raceIsOn = false;
	private RaycastHit hit;
	private Ray myRay;
	private Ray ray;
	private Touch touch;
	GameObject lifeAndTimeBar;

	
	/// <summary>
	/// Cleared by consumeLife and set again by setConsumeLifeFlag, so a crash costs at most one
	/// life until the counter pulse ends or the game resumes.
	/// </summary>
	public bool consumeLifeFlag = true;
	private float timebarOffsetx;
	/// <summary>
	/// Recomputed every frame from the objectives; while true, delayTimer grows and the Game Over
	/// scene loads once it reaches 10.
	/// </summary>
	private bool loadNextLevelAfterDelay = false;
	private double delayTimer = 0;
	/// <summary>
	/// Records whether the outside camera was active when the start sequence hid it, so
	/// enableStartObjects restores only that state.
	/// </summary>
	private bool outSideCamera;
	
	/// <summary>
	/// Objective trigger whose progress bar is running; while it is non-null, showProgressBar
	/// ignores new triggers, and hideProgressBar clears it.
	/// </summary>
	private GameObject hitObject = null;
	void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	void Awake()
	{
		// Durations are 4 for the start and end sequences and 2 for the brake-sound lockout that
		// hornTimer ends.
		startTimer = new Timer();
		startTimer.SetTimeDuration(4f);
		
		endTimer = new Timer();
		endTimer.SetTimeDuration(4f);
		hornTimer = new Timer();
		hornTimer.SetTimeDuration(2f);
		
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			AdNetwork.stopAdMob();
		}
	}

	void Start()
	{
		
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
		}
		// setLevelValues must run before totalTime is copied so the bar measures against the full
		// level time; for example, level 3 gives mytime = totalTime = 180.
		setLevelValues();
		totalTime = mytime;
		timeBarValue = timeBar.transform.localScale.x;
		consumeLifeFlag = true;
		gameOver = false;
		// lightFunction toggles this "Lights" child to switch the headlights.
		SelectedTruckLights = Truck.transform.FindChild("Lights").gameObject;
		// mAudioSource2 plays all one-shot effects, so stopHorn silences every effect playing on
		// it, not only the horn.
		mAudioSource2= Truck.AddComponent<AudioSource>();
		mAudioSource = Truck.AddComponent<AudioSource>();
		vControl = Truck.transform.GetComponent<VehicleControl>();
		
		// The sprite path is picked by the saved Level number; for example, level 7 loads the
		// sprite ending in l7.
		levelStrip.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/LevelSelection/Levels Text/l"+PlayerPrefs.GetInt("Level"), typeof(Sprite));
		// The entry tween to x = 0 starts after 1 s and runs 1 s; the exit tween to x = -8 is set
		// to start at 2 s, as the entry tween ends.
		iTween.MoveTo(levelStrip, iTween.Hash("x",0f,"easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f,"delay",1f));
		iTween.MoveTo(levelStrip, iTween.Hash("x",-8f,"easeType", iTween.EaseType.easeInBack, "loopType",iTween.LoopType.none,"time",1f,"delay",2f));
		
		// Progress bar completion comes back through this event; progressbarFinished relies on
		// hitObject having been set by showProgressBar.
		progressBar.GetComponent<AnimationEventsScript>().progressBarFinished_Event += progressbarFinished;
		
		lifeAndTimeBar= GameObject.Find("life and time");
		// Hiding the life and time bar on Level_0 also freezes the countdown, because
		// gameCalculation only subtracts time while that object is active.
		if(Application.loadedLevelName == "Level_0")
			lifeAndTimeBar.SetActive(false);
			
	}

	void Update()
	{
		// Reset before gameCalculation so the flag reflects only this frame's objective state.
		loadNextLevelAfterDelay = false;
		gameCalculation();
		if(loadNextLevelAfterDelay)
		{
			// Each frame adds 0.1 plus the frame time; at 60 fps that is about 0.117 a frame, so
			// the 10 threshold is reached after about 86 frames.
			delayTimer += 0.1+Time.deltaTime;
		}
		if (delayTimer >= 10)
		{
			Debug.Log("Load Game Over");
			Application.LoadLevel("Game Over");
		}
		
		// When the lockout ends, isBrakeApplied is cleared so playBreakSound can play the brake
		// clip again.
		if(hornTimer!=null && hornTimer.Toggle())
		{
			hornTimer.Stop();
			isBrakeApplied = false;
		}


		// When the start sequence ends, the truck, HUD and any previously active outside camera
		// come back.
		if(startTimer != null && startTimer.Toggle())
		{
			startTimer.Stop();
			enableStartObjects(true);
		}
		
		if(endTimer != null && endTimer.Toggle())
		{
			endTimer.Stop();
			animateTruckForEnd();
		}
		else if(!endTimer.isStarted)
		{
			animateTruckForEnd();
		}
		
		if(OutSideCamera != null)
		{
			OutSideCamera.GetComponent<SmoothFollowCSharp>().height = outsideCamHeight;
		}
		{
			// A touch is handled only if its ray from HudCamera hits a collider; Began presses a
			// control and Ended releases.
			for(int i=0; i < Input.touchCount; i++)
			{
				
				touch = Input.GetTouch(i);
				ray = HudCamera.ScreenPointToRay (touch.position); 
				
				if (Physics.Raycast (ray, out hit)) 
				{
					if (touch.phase == TouchPhase.Began) 
					{
						touchBegainFunctions(hit);
					
					}
				
					if (touch.phase == TouchPhase.Ended) 
					{
						touchEndFunctions(hit);
					}			
				}
			}
		}
		
			// Mouse clicks handle only pause and light, on button release, and are ignored while
			// paused.
			myRay = HudCamera.ScreenPointToRay (Input.mousePosition); 
			if (Physics.Raycast (myRay, out hit)) 
			{ 
				if (Input.GetMouseButtonUp(0) && !isPause) 
				{
					BtnFunctions(hit);
				}
				
				if (Input.GetMouseButtonDown(0) && !isPause) 
				{
					
				}
			}		
		// Applied every frame, so the bar always shows the latest timeBarValue, including the
		// value it had at game over.
		timeBar.transform.localScale = new Vector3(timeBarValue,1f,1f);
		
		// The lives counter text is also refreshed every frame, for example " x 4".
		lifesNumber.transform.GetComponent<TextMesh>().text = " x "+lifes;
			
	}
	
	/// <summary>
	/// Press handlers for the hold buttons: race and nitro send the current gear sign as speed,
	/// nitro also sets hudNitro, and brake sets hudBrake and stops the engine pitch rising.
	/// </summary>
	private void touchBegainFunctions(RaycastHit mhit)
	{
		if(mhit.collider.gameObject == raceButton.gameObject)
		{
			raceButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/Race1", typeof(Sprite));
			raceIsOn = true;
			vControl.hudSpeed = direction;
		}
		if(mhit.collider.gameObject == breakButton.gameObject)
		{
			raceIsOn = false;
			breakButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/Break1", typeof(Sprite));
			vControl.hudBrake = true;
		}
		if(mhit.collider.gameObject == nitroButton.gameObject)
		{
			vControl.hudSpeed = direction;
			vControl.hudNitro = true;
			nitroButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/nos2", typeof(Sprite));

		}	
	}
	
	/// <summary>
	/// Any ended touch that hits a collider releases race, brake and nitro together; the gear check
	/// reads the shared hit field, which holds the same raycast result Update just passed in.
	/// </summary>
	private void touchEndFunctions(RaycastHit mhit)
	{
		if(hit.collider.gameObject == gearButton.gameObject)
		{
			
			// Gear cycle: starting at 1, one release gives -1 with the Gear3 sprite, and the next
			// gives 1 again with Gear1.
			if(direction == 0)
			{
				gearButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/Gear1", typeof(Sprite));
				direction = 1;
				
			}
			else if(direction == 1)
			{
				gearButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/Gear3", typeof(Sprite));
				direction = -1;
			}
			else if(direction == -1)
			{
				gearButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/Gear1", typeof(Sprite));
				direction = 1;
			}
		}		
		
		//touch not began
		raceIsOn = false;
		raceButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/Race", typeof(Sprite));
		breakButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/Break", typeof(Sprite));
		nitroButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/nos1", typeof(Sprite));
		vControl.hudSpeed = 0;
		vControl.hudNitro = false;
		vControl.hudBrake = false;
	}
	
	private void BtnFunctions(RaycastHit mhit)
	{
		if(mhit.collider.gameObject == pauseButton.gameObject)
		{
			// The brake is set before pausing; resumeFunction releases it.
			vControl.hudBrake = true;
			pauseFunction();
		}	
		
		if(mhit.collider.gameObject == lightButton.gameObject)
		{
			lightFunction();
		}
	}
	
	/// <summary>
	/// Runs first in Update; it also refreshes loadNextLevelAfterDelay through
	/// checkLevelCompleteFlags.
	/// </summary>
	public void gameCalculation ()
	{
		checkLevelCompleteFlags();
		if(!isPause && lifeAndTimeBar && lifeAndTimeBar.activeSelf)
		{
			
			// Time.deltaTime is 0 while Time.timeScale is 0, so the clock also stands still when
			// paused.
			mytime = mytime - Time.deltaTime;
			
			if(!gameOver)
				timeBarValue = (mytime - Time.deltaTime)/totalTime;
		}
		
		
		// Both end checks can fire in the same frame; each writes zero earnings and time and a
		// reason, then loads Game Over.
		if(timeBarValue <= 0.0f)
		{
			gameOver = true;
			PlayerPrefs.SetInt("Earning" , 0);
			PlayerPrefs.SetInt("Time" , 0);
			PlayerPrefs.SetString("GameOver" , "TimeUp");
			Application.LoadLevel("Game Over");
		}
		
		if(lifes <= 0)
		{
			gameOver = true;
			PlayerPrefs.SetInt("Earning" , 0);
			PlayerPrefs.SetInt("Time" , 0);
			PlayerPrefs.SetString("GameOver" , "Crash");
			Application.LoadLevel("Game Over");
		}
		
		// Bands overlap at their edges, and later checks win: 0.8 gives 150, 0.5 gives 120, 0.3
		// gives 90, and anything above 0.8 gives 200.
		if(timeBarValue <= 0.80f && timeBarValue >= 0.50f)
		{
			earning = 150;
		}
		if(timeBarValue <= 0.50f && timeBarValue >= 0.30f)
		{
			earning = 120;
		}
		if(timeBarValue <= 0.30f && timeBarValue >= 0.0f)
		{
			earning = 90;
		}
		else if(timeBarValue > 0.80f)
		{
			earning = 200;
		}
				
		// The engine pitch moves 0.01 per frame, up to about 3 while racing and down to about 1
		// otherwise.
		if(raceIsOn)
		{
			if(Truck.audio.pitch <= 3)
			{
				Truck.audio.pitch+=0.01f;
			}
		}
		if(!raceIsOn)
		{	
			if(Truck.audio.pitch > 1)
			{
				Truck.audio.pitch -= 0.01f;
			}
		}
	}
	
	public void setPrefrences()
	{
		PlayerPrefs.SetInt("Earning" , earning);
		// Remaining time is cut to whole seconds; for example, 47.8 is stored as 47.
		PlayerPrefs.SetInt("Time" , (int)mytime);
		PlayerPrefs.SetString("GameOver" , "LevelComplete");
	}
	
	public void loadNextLevel()
	{
		Application.LoadLevel ("Game Over");
	}
	
	/// <summary>
	/// outSideCamera must be captured before enableStartObjects(false) hides the camera, or the
	/// hidden state would be recorded.
	/// </summary>
	public void truckStartAnimation()
	{
		Debug.Log("Start Animation of Truck");
		startTimer.StartTimer();
		outSideCamera = OutSideCamera.activeSelf;
		enableStartObjects(false);
	}
	
	public void enableStartObjects(bool enable)
	{
		Truck.SetActive(enable);
		if(outSideCamera)
			OutSideCamera.SetActive(enable);
		
		hudObj.SetActive(enable);
	}
	
	public void animateTruckForEnd()
	{
	}
	
	/// <summary>
	/// Ends the level view, stores the results and starts the 4-unit endTimer; animate2Truck does
	/// the same and also hides the HUD.
	/// </summary>
	public void animateTruck()
	{
		OutSideCamera.SetActive(false);
		insideView.SetActive(false);
		outsideView.SetActive(false);
		insideCamera = false;
		HudCamera.enabled = false;
		setPrefrences();
		endTimer.StartTimer();
	}
	
	public void animate2Truck()
	{
		OutSideCamera.SetActive(false);
		insideView.SetActive(false);
		outsideView.SetActive(false);
		insideCamera = false;
		HudCamera.enabled = false;
		hudObj.SetActive(false);
		setPrefrences();
		endTimer.StartTimer();
	}
	
	public void checkLevelCompleteFlags()
	{
		// Results are rewritten every frame while the target stays achieved, so Earning keeps
		// tracking the current time band until the scene changes.
		loadNextLevelAfterDelay = tObjectives.isTargetAchieved;
		if(loadNextLevelAfterDelay)
			setPrefrences();
	}
	//OnButton PressEvents for Android/ios
	
	public void playHorn()
	{
		mAudioSource2.PlayOneShot(hornClip);
	}
	
	
	public void playCrashSound()
	{
		mAudioSource2.PlayOneShot(crashSoundClip);
	}
	
	public void playLightSound()
	{
		mAudioSource2.PlayOneShot(lightSoundClip);
	}
	
	public void playRingCollectionSound()
	{
		mAudioSource2.PlayOneShot(ringCollectionClip);
	}
	
	/// <summary>
	/// Stops everything playing on the shared one-shot source.
	/// </summary>
	public void stopHorn()
	{
		{
			mAudioSource2.Stop();
		}
	}
	
	public void playBusStart()
	{
		Truck.audio.clip = busSoundClip;
		Truck.audio.loop = true;
		Truck.audio.Play();
		
	}
	
	/// <summary>
	/// Plays the brake clip once, then ignores further calls until hornTimer runs out and Update
	/// clears isBrakeApplied.
	/// </summary>
	public void playBreakSound()
	{
		if(isBrakeApplied)
			return;
		isBrakeApplied = true;
		mAudioSource2.PlayOneShot(breakClip);
		hornTimer.StartTimer();
		// play sound on event break.
	}
	
	//sounds from ingame options
	public void playBusSound()
	{
		Truck.audio.Play();
	}
	
	//sounds from ingame options
	public void stopBusSound()
	{
		Truck.audio.Stop();
	}
	
	public void consumeLife()
	{
		if(consumeLifeFlag)
		{
			playCrashSound();
			lifes --;
			consumeLifeFlag = false;
			// Four chained 0.3 s scale tweens, starting at 0, 0.3, 0.6 and 0.9 s, pulse the
			// counter between 0.2 and 0.1 twice; the last one re-arms the flag after about 1.2 s.
			iTween.ScaleTo(lifesNumber, iTween.Hash("x",0.2f,"y",0.2f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f));
			iTween.ScaleTo(lifesNumber, iTween.Hash("x",0.1f,"y",0.1f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f, "delay",0.3f));
			iTween.ScaleTo(lifesNumber, iTween.Hash("x",0.2f,"y",0.2f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f, "delay",0.6f));
			iTween.ScaleTo(lifesNumber, iTween.Hash("x",0.1f,"y",0.1f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f, "delay",0.9f,"oncomplete", "setConsumeLifeFlag", "oncompletetarget", gameObject));
			// On Level_0 the flag is re-armed at once, so every crash there costs a life.
			if(Application.loadedLevelName == "Level_0")
				setConsumeLifeFlag();
		}
	}
	
	public void setConsumeLifeFlag()
	{
		consumeLifeFlag = true;
	}
	
	private void startFunction()
	{
		playBusStart();
		playBusSound();
	}	
	
	public void pauseFunction()
	{
		isPause = true;
		// A time scale of zero also stops physics and deltaTime-based movement until
		// resumeFunction sets it back to 1.
		Time.timeScale = 0f;
		hudObj.SetActive(false);
		pauseMenu.SetActive(true);
		if(checkListDialogeShown)
			hideCheckListDialog();
	}
	
	public void resumeFunction()
	{
		isPause = false;
		Time.timeScale = 1;
		hudObj.SetActive(true);
		pauseMenu.SetActive(false);
		// Re-arms life loss too, in case a pause interrupted the counter pulse before its last
		// tween completed.
		setConsumeLifeFlag();
		vControl.hudBrake = false;
	}
	
	public void switchCameraFunction()
	{
		// Toggles between the outside follow camera with its outsideView marker and the inside
		// view with insideView.
		if(insideCamera){
			OutSideCamera.SetActive(true);
			insideView.SetActive(false);
			outsideView.SetActive(true);
			insideCamera = false;
		}
		else{
			OutSideCamera.SetActive(false);
			if(PlayerPrefs.GetInt("Truck") == 1)
			{
			}	
			else if(PlayerPrefs.GetInt("Truck") == 2)
			{
			}	
			else if(PlayerPrefs.GetInt("Truck") == 3)
			{
			}	
			else if(PlayerPrefs.GetInt("Truck") == 4)
			{
			}	
			outsideView.SetActive(false);
			insideView.SetActive(true);
			insideCamera = true;
		}
	}
	
	public void lightFunction()
	{
		// isLightOff 0 means the lights are currently on, so this branch turns them off.
		if(isLightOff == 0){
			lightButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/HeadlightOff", typeof(Sprite));  	
			SelectedTruckLights.SetActive(false);
			isLightOff = 1;
		}
		else{
			lightButton.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/GamePlay/HeadlightOn", typeof(Sprite));  	
			SelectedTruckLights.SetActive(true);
			isLightOff = 0;
		}		
	}
	// objective dialog
	public void showLoadingDialog()
	{
		// Each show dialog swaps the sprite, then raises the dialog 5 units from where it is now;
		// on completion hideObjectiveBar lowers it and showNextObjective advances the objective.
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/Loading", typeof(Sprite));

		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
	}

	public void showStartDialog1()
	{
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/Loading", typeof(Sprite));
		
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
	}

	public void showUnloadingDialog()
	{
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/Unloading", typeof(Sprite));
		
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
		// The checklist appears after its 3.5 s delay, over the objective dialog's own rise and
		// fall.
		showCheckListDialog();
		Debug.Log("animating truck and then loading next scene in 15 seconds");
		animateTruckForEnd();
	}
	public void show1UnloadingDialog()
	{
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/Unloading", typeof(Sprite));
		
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
		Debug.Log("animating truck and then loading next scene in 15 seconds");
		// Unlike showUnloadingDialog, this variant ends the level view through animateTruck.
		animateTruck();
	}

	public void show2UnloadingDialog()
	{
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/Unloading", typeof(Sprite));
		
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
		Debug.Log("animating truck and then loading next scene in 15 seconds");
		animate2Truck();
	}

	public void showGasStationDialog()
	{
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/GasStation", typeof(Sprite));
				
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
		showCheckListDialog();
	}
	
	public void showSleepingDialog()
	{
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/SleepingPoint", typeof(Sprite));
				
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
		showCheckListDialog();
	}
	
	public void showRepairDialog()
	{
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/RepairShop", typeof(Sprite));

		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
		showCheckListDialog();
	}

	public void hideObjectiveBar()
	{
		objectiveCheck.SetActive(false);
		// Waits 1 s before lowering the dialog 5 units, then calls showNextObjective by name
		// through iTween.
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y-5, "easeType", iTween.EaseType.easeInBack, "loopType",iTween.LoopType.none,"time",1f,"delay", 1f, "oncomplete","showNextObjective", "oncompletetarget", gameObject));
	}

	//Check list dialog
	public void showCheckListDialog()
	{

		// Rises to the stored height plus 5 after a 3.5 s delay, then on completion calls
		// hideCheckListDialog, which lowers it and finally runs hideDetectedObject.
		iTween.MoveTo(checkListDialog, iTween.Hash("y", checkListDialogOldPosition.y + 5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none, "delay", 3.5f, "time",1f, "oncomplete","hideCheckListDialog", "oncompletetarget", gameObject));
		checkListDialogeShown = true;
	}
	
	public void hideCheckListDialog()
	{
		checkListDialogeShown = false;
		iTween.MoveTo(checkListDialog, iTween.Hash("y", checkListDialogOldPosition.y - 5, "easeType", iTween.EaseType.easeInBack, "loopType",iTween.LoopType.none, "time",1f,"delay", 1f, "oncomplete", "hideDetectedObject", "oncompletetarget", gameObject));
	}
	
	public void hideDetectedObject()
	{
		// Does nothing if hideProgressBar has already cleared hitObject.
		if(hitObject != null)
			hitObject.SetActive(false);
	} 

	public void showProgressBar(GameObject hit)
	{
		Debug.Log("showProgressBar");
		// Only one objective is timed at a time, so a second trigger during a running bar is
		// dropped.
		if(hitObject == null)
		{
			progressBar.SetActive(true);
			progressBar.animation.Play("ShowProgress");
			hitObject = hit;
			Debug.Log ("fab.... ");
		}
	}

	public void showObjectiveComplete()
	{
		objectiveCheck.SetActive(true);
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y+5, "easeType", iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","hideObjectiveBar", "oncompletetarget", gameObject));
	}
	
	public void showNextObjective()
	{
		// Advances the level controller first, so getNextText returns the new objective's text.
		tObjectives.levelController.enableNextObjective();
		objectiveText.GetComponent<TextMesh>().text = tObjectives.levelController.getNextText();
	}
	
	public void hideNextObjective()
	{
		// Chain used to reset the dialog: it lowers it, then resetObjective restores the default
		// sprite and message.
		iTween.MoveTo(objectiveDialog, iTween.Hash("y", objectiveDialog.transform.position.y-5, "easeType", iTween.EaseType.easeInBack, "loopType",iTween.LoopType.none,"time",1f, "oncomplete","resetObjective", "oncompletetarget", gameObject));
	}
	
	public void resetObjective()
	{
		objectiveDialog.GetComponent<SpriteRenderer>().sprite = (Sprite) Resources.Load("2D/Dialogs/objective", typeof(Sprite));
		objectiveDialog.transform.GetChild(0).GetComponent<TextMesh>().text = "Current Objective Achieved";
	}
	
	public void progressbarFinished(GameObject sender)
	{
		
		// The tags are checked one after another; the matching branch deactivates the trigger,
		// sets its flag and starts its follow-up, and an unmatched tag only hides the bar.
		if(hitObject.tag == "startPosition")
		{
			startPosition = true;
			hitObject.SetActive(false);
			showObjectiveComplete();
			
		}
		if(hitObject.tag == "startPosition1")
		{
			Debug.Log("Start Position 1 hit");
			startPosition = true;
			hitObject.SetActive(false);
			// The start-point variant plays the start sequence instead of the objective-complete
			// dialog.
			truckStartAnimation();
			
		}
		if(hitObject.tag == "endPosition")
		{
			Debug.Log("Ending tag hit");
			endPosition = true;
			hitObject.SetActive(false);
			setPrefrences();
			animateTruckForEnd();
		}
		if(hitObject.tag == "endPosition1")
		{
			Debug.Log("Ending tag 1 hit");
			endPosition = true;
			hitObject.SetActive(false);
			show1UnloadingDialog();
		}
		if(hitObject.tag == "endPosition2")
		{
			Debug.Log("Ending tag 2 hit");
			endPosition = true;
			hitObject.SetActive(false);
			show2UnloadingDialog();
		}
		if(hitObject.tag == "gasStation")
		{
			gasStation = true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}
		if(hitObject.tag == "repairShop")
		{
			repairShop = true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}
		if(hitObject.tag == "sleepingPosition")
		{
			sleepStation = true;
			hitObject.SetActive(false);
			showObjectiveComplete();
		}
		
		// Always clears hitObject, which lets the next trigger start a progress bar.
		hideProgressBar();
	}
	
	public void hideProgressBar()
	{
		progressBar.SetActive(false);
		progressBar.animation.Stop();
		hitObject = null;
	}
	
	private void setLevelValues()
	{
		// Levels without a case keep the inspector values of mytime and lifes; Level 0 gets 400 s
		// and 1000 lives.
		switch (PlayerPrefs.GetInt("Level"))
	    {
	        case 0:
				mytime = 400;
				lifes = 1000;
	            break;
	        case 1:
				mytime = 90;
				lifes = 5;
	            break;
	        case 2:
				mytime = 120;
				lifes = 5;
	            break;
	        case 3:
				mytime = 180;
				lifes = 5;
	            break;
	        case 4:
				mytime = 180;
				lifes = 5;
	            break;
	        case 5:
				mytime = 150;
				lifes = 4;
	            break;
	        case 6:
				mytime = 240;
				lifes = 4;
	            break;
	        case 7:
				mytime = 150;
				lifes = 4;
	            break;
	        case 8:
				mytime = 270;
				lifes = 4;
	            break;
	        case 9:
				mytime = 240;
				lifes = 3;
	            break;
	        case 10:
				mytime = 270;
				lifes = 3;
	            break;
	        case 11:
				mytime = 210;
				lifes = 3;
	            break;
	        case 12:
				mytime = 360;
				lifes = 3;
				break;
	        case 13:
				mytime = 270;
				lifes = 2;
	            break;
	        case 14:
				mytime = 330;
				lifes = 2;
	            break;
	        case 15:
				mytime = 420;
				lifes = 3;
				break;
	    }
	}
}
