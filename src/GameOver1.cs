/*
 * Results screen. The PlayerPrefs "GameOver" string chooses the game-over panel or the
 * level-complete panel with its next button, and the buttons load scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))] 
public class GameOver1 : MonoBehaviour {

	public  AudioClip ButtonSound;
	public GameObject LoadingScreen;
	private AudioSource audiosource;
    public GameObject levelcomplete;
    public GameObject gameover;
    public GameObject next;
	void Awake () {
		AdNetwork.loadAdNetwork();
	}
	
	  void Start () {
		
        // If the key holds neither value, all three panels keep their scene state.
        if (PlayerPrefs.GetString("GameOver") == "Gameover")
        {
            next.SetActive(false);
            gameover.SetActive(true);
            levelcomplete.SetActive(false);
        }
        else if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
        {
            next.SetActive(true);
            levelcomplete.SetActive(true);
            gameover.SetActive(false);
        }
        LoadingScreen.SetActive (false);
		// RequireComponent guarantees an AudioSource, so this caches it.
		if(GetComponent<AudioSource>())
		{
			audiosource = GetComponent<AudioSource>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void MenuButton()
	{
		Application.LoadLevel("Main Menu");
		LoadingScreen.SetActive (true);
		Debug.Log ("llll");
	}
	
	public void RestartButton()
	{
		LoadingScreen.SetActive (true);
		// Both this and NextButton build the scene name from "levels". For example, levels = 2
		// restarts "Level3", while NextButton loads "Level4".
		Application.LoadLevel("Level"+(PlayerPrefs.GetInt("levels")+1));
		Debug.Log ("llll");
	}
public void NextButton()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("Level"+(PlayerPrefs.GetInt("levels")+2));
	}
}
