using UnityEngine;
using UnityEngine.UI;

public class MyTime : MonoBehaviour
{
    public Text gametime;
    public float runtime;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		// runtime comes from the Inspector. The label shows whole seconds, and at zero a game over
		// is saved and loaded.
		runtime -= Time.deltaTime;

		if (runtime >= 0) {
			gametime.text = " " + (int)(runtime)+ " s";
		}

		if (runtime <= 0) {
			
			PlayerPrefs.SetString ("GameOver","Gameover");
			PlayerPrefs.Save ();
			
			Application.LoadLevel ("GameOver");	
		}
	}
}
