using UnityEngine;


public class MainMenuController : MonoBehaviour {

	public GameObject Rateus;
	public GameObject exitmenu;
	public GameObject play;
	public GameObject apps;
	void Awake () {
		AdNetwork.loadAdNetwork();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// GetKeyDown is true only in the frame Escape goes down, so the ads are asked for once.
		// nobutton restores the hidden buttons.
		if(Input.GetKeyDown(KeyCode.Escape)){
			AdNetwork.showLeadBoltInterstitial ();
			AdNetwork.showLeadBoltAlert ();
			exitmenu.SetActive(true);
			Rateus.SetActive(false);
			play.SetActive(false);
			apps.SetActive(false);
		}
	}

	public void playbutton()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Levelselection");
	}
	public void moreapps()
	{
		// moreapps and rateus open the same store page.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Callatro&hl=en");
	}
	public void rateus()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Callatro&hl=en");
	}
	public void yesbutton()
{
		Application.Quit ();

	}
	public void nobutton()
	{
		exitmenu.SetActive(false);
		Rateus.SetActive(true);
		play.SetActive(true);
		apps.SetActive(true);
	}
	public void ButtonSound(AudioClip audio)
	{
		Camera.main.audio.PlayOneShot(audio);
	}
}
