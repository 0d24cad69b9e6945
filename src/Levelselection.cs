/*
 * Ten-level menu keyed on the PlayerPrefs "levels" count. Each level button checks that count and
 * either shows the locked dialogue or shows the loading screen and starts WaitforLoading.
 * WaitforLoading loads a scene by build index after two seconds. Level 1's lock is hidden in
 * Start, and Update hides the rest.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))] 
public class Levelselection : MonoBehaviour {

	public  AudioClip ButtonSound;
	public GameObject LoadingScreen;
	private AudioSource audiosource;
	public GameObject[] LevelLocks;
	public GameObject lockedDialouge;
	/// <summary>
	/// Set to 1–10 by the level buttons and read only by WaitforLoading.
	/// </summary>
	int selectedLevel;
	bool onlyonce = true	;
	// Use this for initialization

	 void Awake () {
		AdNetwork.loadAdNetwork();
	}
	
	 void Start () {
		AdNetwork.showChartboost ();
		// The loading screen and locked dialogue start hidden, and are shown by the buttons.
		LoadingScreen.SetActive (false);
		if(GetComponent<AudioSource>())
		{
			audiosource = GetComponent<AudioSource>();
		}
		lockedDialouge.SetActive (false);
		LevelLocks [0].SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// This runs every frame, so locks vanish as soon as "levels" grows. LevelLocks needs at
		// least that many entries.
		for(int i =0; i<PlayerPrefs.GetInt("levels"); i++)
		{
			LevelLocks[i].SetActive(false);
		}

	}
	public void CheckLevelLock()
	{
	}
	/// <summary>
	/// Level 1 has no check, so it can be started whatever "levels" holds.
	/// </summary>
	public void level1()
	{
		selectedLevel = 1;
		LoadingScreen.SetActive (true);
		StartCoroutine (WaitforLoading (2.0f));
	}
	public void level2()
	{
		// Each following button repeats this test with its own number. For example, with levels =
		// 3, levels 2 and 3 start, while 4 opens the locked dialogue.
		if(PlayerPrefs.GetInt("levels")>=2)
		{
			selectedLevel = 2;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{	Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void level3()
	{
		if(PlayerPrefs.GetInt("levels")>=3)
		{
			selectedLevel = 3;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{
			Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void level4()
	{
		if(PlayerPrefs.GetInt("levels")>=4)
		{
			selectedLevel = 4;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{
			Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void level5()
	{
		if(PlayerPrefs.GetInt("levels")>=5)
		{
			selectedLevel = 5;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{
			Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void level6()
	{
		if(PlayerPrefs.GetInt("levels")>=6)
		{
			selectedLevel = 6;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{
			Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void level7()
	{
		if(PlayerPrefs.GetInt("levels")>=7)
		{
			selectedLevel = 7;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{
			Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void level8()
	{
		if(PlayerPrefs.GetInt("levels")>=8)
		{
			selectedLevel = 8;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{
			Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void level9()
	{
		if(PlayerPrefs.GetInt("levels")>=9)
		{
			selectedLevel = 9;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{
			Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void level10()
	{
		if(PlayerPrefs.GetInt("levels")>=10)
		{
			selectedLevel = 10;
			LoadingScreen.SetActive (true);
			StartCoroutine (WaitforLoading (2.0f));
		}
		else
		{
			Debug.Log ("level is locked");
			lockedDialouge.SetActive (true);
		}
	}
	public void BackButton()
	{
		Debug.Log ("Back to Main Menu");
		// The loading screen is shown before the scene change starts.
		LoadingScreen.SetActive (true);
		Application.LoadLevel("Main Menu");
		
	}
	public void OkButton()
	{
		// This closes the dialogue that a locked level button opened.
		lockedDialouge.SetActive (false);
	}
	 /// <summary>
	 /// selectedLevel is read after the wait, so a later pick within the two seconds wins. Level 3 loads
	 /// build index 4, so the build order must list levels right after index 1.
	 /// </summary>
	 IEnumerator WaitforLoading (float ti)
	{
		yield return new WaitForSeconds(ti);
		Application.LoadLevel (selectedLevel+1);
		AdNetwork.stopAdMob ();
	}
}
