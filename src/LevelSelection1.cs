/*
 * Level grid menu. It unlocks level 1 on the first visit and hides the lock icons up to
 * "UnlockedLevel". A click either highlights an unlocked level and stores it under "Level", or
 * shows the locked panel with play and back disabled until OnOK.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection1 : MonoBehaviour 
{
	public GameObject lockedPanel;


	public Sprite[] NormalImages;
	public Sprite[] PressedImages;
	public Sprite[] LevelImages;
	public GameObject[] levelNumbers;
	public AudioClip clip;
	public AudioSource audioSource;
	public Image img;
	public GameObject play;
	public GameObject back;
	public GameObject loadImg;
	void Awake () {
		AdNetwork.loadAdNetwork();
	}
	void Start()
	{
		AdNetwork.showChartboost ();
		setDefaultLevel();
		// "Level" returns to 1 on every visit, so an earlier pick is discarded until a button is
		// clicked.
		PlayerPrefs.SetInt("Level",1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Level 1 is unlocked on the first visit; the lock child of each unlocked level's button is
	/// hidden.
	/// </summary>
	void setDefaultLevel()
	{
		PlayerPrefs.SetInt("Level",1);
		PlayerPrefs.Save();
		if(PlayerPrefs.GetInt("UnlockedLevel") == 0)
		{
			PlayerPrefs.SetInt("UnlockedLevel",1);
		}
		
		PlayerPrefs.Save();
		
		
		// Level is 1 here and UnlockedLevel is at least 1, so this branch runs.
		if(PlayerPrefs.GetInt ("Level") <= PlayerPrefs.GetInt("UnlockedLevel"))
		{
			
			// levelNumbers needs at least UnlockedLevel entries. Child 0 of each entry is its lock
			// icon.
			for(int i = 0 ;i<PlayerPrefs.GetInt("UnlockedLevel");i++)
			{
				levelNumbers[i].transform.GetChild(0).gameObject.SetActive(false); 
			}
			
		}
	}
	public void GetlevelSetImage (Image ClickedImage) 
	{
		// Every button is reset to its normal sprite, so only the clicked one shows pressed.
		// NormalImages must be as long as levelNumbers.
		for(int i = 0; i<levelNumbers.Length ; i++)
		{
			levelNumbers[i].GetComponent<Image>().sprite = NormalImages[i];
		}
		// Sibling index is zero-based. For example, the third button has index 2, so it is level 3
		// and opens only when UnlockedLevel is at least 3.
		if(ClickedImage.transform.GetSiblingIndex () + 1<=PlayerPrefs.GetInt ("UnlockedLevel"))
		{
			ClickedImage.sprite = PressedImages[ClickedImage.transform.GetSiblingIndex ()];
			PlayerPrefs.SetInt("Level",ClickedImage.transform.GetSiblingIndex () + 1);
			Debug.Log("level"+PlayerPrefs.GetInt("Level"));
			PlayerPrefs.Save();
			
		}
		else
		{
			play.GetComponent<Button>().enabled = false;
			back.GetComponent<Button>().enabled = false;
			lockedPanel.SetActive(true);
			
		}

	}
	public void OnOK()
	{
		play.GetComponent<Button>().enabled = true;
		back.GetComponent<Button>().enabled = true;
		lockedPanel.SetActive(false);
	}
	public void OnBack()
	{
		audioSource.PlayOneShot(clip);
		Application.LoadLevel("Main Menu");
	}

	/// <summary>
	/// Shows the loading image; "loadGamePlay" stops the banner and loads "GamePlay" two seconds later.
	/// </summary>
	public void OnPlay()
	{
		loadImg.SetActive (true);
		
        audioSource.PlayOneShot(clip);
        // Invoke finds the method by name, so renaming loadGamePlay breaks this call.
        Invoke("loadGamePlay", 2);
        }

    public void loadGamePlay()
    {
		AdNetwork.stopAdMob ();
		Application.LoadLevel("GamePlay");
		loadImg.SetActive (false);
	}
}
