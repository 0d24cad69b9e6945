/*
 * Runs the main menu by wiring each button's touch event to a handler, showing interstitial ads
 * while the remove-ads preference is unset, and sliding an exit dialog in on Escape. The menu runs
 * at a fifth of normal speed; Play, Escape and the exit Yes button restore full speed, and closing
 * the dialog slows it again. A successful purchase or restore from the added StoreScript saves the
 * remove-ads flag, which Awake, Start, Update and the remove-ads handler all read.
 */
using UnityEngine;
public class MainMenuScript : MonoBehaviour {

    public Camera HudCamera;
    public GameObject playButton;
    public GameObject moreappsButton;
    public GameObject feedbackButton;
    public GameObject removeAds;
    public GameObject restore;
    public GameObject exitDialog;
    public GameObject exitDialogYesButton;
    public GameObject exitDialogNoButton;
    private RaycastHit hit;
    private Ray myRay;
    
    public AudioClip clip;
    public AudioSource audioSource;
    public StoreScript storeScriptObject; 
	void OnApplicationQuit()
	{
		Debug.Log( "   *****   Unity3D :     OnApplicationQuit()    called"  );
		FlurryAgent.Instance.onEndSession();
	}

    void Awake()
    {
        // A stored 0, which includes a key never set, means ads are still on; only then is the ad
        // network loaded and an interstitial shown.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            AdNetwork.loadAdNetwork();
            AdNetwork.showLeadBoltInterstitial();
        }
        Time.timeScale = 0.2f;
        
    }
    void Start()
    {
		
        Debug.Log("assigning in start ..");
        playButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(PlayButton_OnClickListener);
        feedbackButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(FeedbackButton_OnClickListener);
        moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(MoreButton_OnClickListener);
        removeAds.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(removeAds_OnClickListener);
        restore.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(restore_OnClickListener);
        // The store component is created here rather than assigned, so its events can only be
        // subscribed after this line; purchase and restore share one handler.
        storeScriptObject = gameObject.AddComponent<StoreScript>();
        storeScriptObject.OnSuccessfullPurchase_Event += new System.Action<string>(StoreSuccessfullEventListener);
        storeScriptObject.OnSuccessfullRestore_Event += new System.Action<string>(StoreSuccessfullEventListener);
        exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(Exit_YesButton_OnClickListener);
        exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(Exit_NoButton_OnClickListener);

        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 1)
        {
            removeAds.SetActive(false);
        }
        // The restore button is hidden whatever the preference holds.
        restore.SetActive(false);
       
    }
    public bool isAdShownOnEscape;
    void Update()
    {
        // GetKey is true on every frame the key is held, so the tween restarts each frame;
        // isAdShownOnEscape keeps the interstitial to one per opening of the dialog.
        if (Input.GetKey(KeyCode.Escape))
        {
            Time.timeScale = 1;
            iTween.MoveTo(exitDialog, iTween.Hash("y", 0.5f, "easeType", iTween.EaseType.linear,
        "loopType", iTween.LoopType.none, "time", 1.0f));
            if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
            {
                if( isAdShownOnEscape == false )
                {
                    isAdShownOnEscape = true;
                    AdNetwork.showAdMobInterstitial();
                }
            }
        }
    }

    public void PlayButton_OnClickListener(GameObject sender)
    {
        Debug.Log("inside listener");
        Time.timeScale = 1;
        audioSource.PlayOneShot(clip);
        // LevelController reads this key to choose which level to build.
        PlayerPrefs.SetInt("Level", 1);
        Application.LoadLevel("Truck Selection");
    }
    public void MoreButton_OnClickListener(GameObject sender)
    {
        audioSource.PlayOneShot(clip);
        Application.OpenURL(AdNetwork.moreAppsLink());
    }
    public void FeedbackButton_OnClickListener(GameObject sender)
    {
        audioSource.PlayOneShot(clip);
        SendFeedbackMail();
    }
    public void removeAds_OnClickListener(GameObject sender)
    {
        audioSource.PlayOneShot(clip);
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            Debug.Log("Remove Ads called");
            storeScriptObject.PurchaseProduct(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference);
        }
    }
    public void restore_OnClickListener(GameObject sender)
    {
        audioSource.PlayOneShot(clip);
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            Debug.Log("restore called");
        }
    }

    /// <summary>
    /// The flag is saved at once so it outlasts a restart; the sku_Id passed in is not read, so any
    /// successful purchase or restore removes ads.
    /// </summary>
    public void StoreSuccessfullEventListener(string sku_Id)
    {
        Debug.Log("StoreSuccessfullEventListener" + PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
        PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);
        PlayerPrefs.Save();
        removeAds.SetActive(false);
        AdNetwork.stopAdMob();
    }
    
    public void SendFeedbackMail()
    {
        audioSource.PlayOneShot(clip);

        AdNetwork.SendFeedbackMail();
    }
    public void Exit_YesButton_OnClickListener(GameObject sender)
    {
        Time.timeScale = 1;
        Debug.Log("h");
        Application.Quit();  
    }
    public void Exit_NoButton_OnClickListener(GameObject sender)
    {
        // dialogDown runs only when this one-second tween ends, so slow time and the ad flag
        // return after the dialog has left.
        iTween.MoveTo(exitDialog, iTween.Hash("y", -5.0f, "easeType", iTween.EaseType.easeOutQuad,
        "loopType", iTween.LoopType.none, "time", 1.0f, "oncomplete", "dialogDown",
        "oncompletetarget", gameObject));
    }

    public void dialogDown()
    {
        Time.timeScale = 0.2f;
        isAdShownOnEscape = false;
    }
}
