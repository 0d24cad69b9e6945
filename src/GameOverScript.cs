using UnityEngine;


public class GameOverScript : MonoBehaviour
{
		public GameObject crash;
		public GameObject timeUp;
		public GameObject levelComplete;
		public GameObject buttons;
	
		public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject nextButton;
		public GameObject loading;

		public GameObject earningTxt;
		public GameObject totalEarningTxt;
		public GameObject timeTxt;
		public GameObject levelTxt;

        public GameObject dialog;
        public GameObject dialogYesButton;
        public GameObject dialogNoButton;

        public GameObject camera;

		public AudioClip levelCompleteClip;
		public AudioClip gameOverClip;
		public AudioClip click;
		AudioSource mAudioSource1,mAudioSource2;
		public AudioSource effectAudioSource;
    	public int totalEarning;
	
	RaycastHit hit;
	Ray myRay;

    public GameObject LevelCompleteObject;
    
        
	void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");

        FlurryAgent.Instance.onEndSession();
    }

		
		void  Start ()
		{
			GameConstants.gamePlayCount++;

			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
				AdNetwork.showAdMob();
                #if !UNITY_EDITOR
				HZInterstitialAd.show();
                #endif
			}

        LevelCompleteObject = GameObject.Find("LevelComplete");
		Debug.Log("Game Over Status " + PlayerPrefs.GetString("GameOver"));
		if(PlayerPrefs.GetString("GameOver") == "TimeUp")
		{
			GameObject.Find("Forground").GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/Game Over/try_again_text",typeof(Sprite)) as Sprite;
				mAudioSource1 = gameObject.AddComponent<AudioSource> ();
				mAudioSource1.clip = gameOverClip;
				mAudioSource1.Play();
				
				timeUp.SetActive(true);

				nextButton.SetActive(false);
				restartButton.transform.position = nextButton.transform.position;
            LevelCompleteObject.SetActive(false);
        }

		if(PlayerPrefs.GetString("GameOver") == "Crash")
		{
			GameObject.Find("Forground").GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/Game Over/try_again_text",typeof(Sprite)) as Sprite;

			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
                Debug.Log("Chartboost Call sent");
			}
				mAudioSource1 = gameObject.AddComponent<AudioSource> ();
				mAudioSource1.clip = gameOverClip;
				mAudioSource1.Play();


				nextButton.SetActive(false);
				restartButton.transform.position = nextButton.transform.position;
            LevelCompleteObject.SetActive(false);
            crash.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("GameOver") == "LevelComplete")
		{
			GameObject.Find("Forground").GetComponent<SpriteRenderer>().sprite = Resources.Load("2D/Game Over/congratulation_text",typeof(Sprite)) as Sprite;

			Debug.Log("unlocked: "+PlayerPrefs.GetInt("UnlockedLevel")+"level: " + (PlayerPrefs.GetInt("Level")-1));
			if(PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level")-1)
			{
				PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+1);
			}
				mAudioSource2 = gameObject.AddComponent<AudioSource> ();
				mAudioSource2.clip = levelCompleteClip;
				mAudioSource2.Play();

            //rate Us
            if(PlayerPrefs.GetInt("RateUs") == 0)
            {
                iTween.MoveTo(dialog, iTween.Hash("y", 0.0f ,"easeType",iTween.EaseType.easeOutBack,"loopType", iTween.LoopType.none ,"time" , 1.0f));
            }
			
			if(PlayerPrefs.GetInt("Level")<15)
			{
                levelComplete.SetActive(true);
            }
			if(PlayerPrefs.GetInt("Level")==15)
			{
                levelComplete.SetActive(true);
                nextButton.SetActive(false);
			}

            LevelCompleteObject.SetActive(true);
        }

        
        ////earning
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);


        levelTxt.transform.GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("Level");
		timeTxt.transform.GetComponent<TextMesh>().text = " " + PlayerPrefs.GetInt("Time") +" Sec";
    
		earningTxt.transform.GetComponent<TextMesh>().text = " "+ PlayerPrefs.GetInt("Earning") +" $";
		totalEarningTxt.transform.GetComponent<TextMesh>().text = " " + PlayerPrefs.GetInt("TotalEarning") +" $";
        PlayerPrefs.Save();
		
	}
	
	
	
		
		void Update ()
		{
		
		
			myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast (myRay, out hit))
			{
				if(Input.GetMouseButtonUp(0))
				{
					buttonFunctions(hit);
				}
				
			}


		}
		
		void buttonFunctions(RaycastHit mhit)
		{
		effectAudioSource.PlayOneShot (click);
			
		if(mhit.collider.gameObject==restartButton.gameObject)
		{
				loading.SetActive(true);
				if(PlayerPrefs.GetInt("Level")==0)
				{
					Application.LoadLevel("Level_0");
				}else
				{
					Application.LoadLevel("Level_1");
				}
		}

        

		if(mhit.collider.gameObject==mainMenuButton.gameObject)
		{
				
                Application.LoadLevel("Main Menu");

		}

		if(mhit.collider.gameObject==nextButton.gameObject)
		{
			if(PlayerPrefs.GetInt("Level") < 15) 
			{
					loading.SetActive(true);
					PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
					Application.LoadLevel("Level_1");
			}
		}

            if (mhit.collider.gameObject == dialogYesButton.gameObject)
            {
                dialog.SetActive(false);
                Application.OpenURL(AdNetwork.rateUsLink());
                PlayerPrefs.SetInt("RateUs", 1);
                PlayerPrefs.Save();
            }

            if (mhit.collider.gameObject == dialogNoButton.gameObject)
            {
                iTween.MoveTo(dialog, iTween.Hash("y", -5.0f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1.0f));
            }
			
		}	
}
