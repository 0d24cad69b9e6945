/*
 * Shrinks this object's x scale from 1 toward 0 over 150 seconds. When it drops below zero, it
 * records a game over and loads GameOver.
 */
using UnityEngine;

public class Fuelbar : MonoBehaviour {
	
	public static float mytime = 150;
	public float timeBarValue;
	public float totalTime;
	GameObject lifeAndTimeBar;
	bool consumeLifeFlag;
	float timebarOffsetx;
	public int i;
	// Use this for initialization
	void Start () 
	{
		// mytime is static, so it is reset here for a reloaded scene to start full.
		mytime = 150;
		totalTime = mytime;
		
		timeBarValue = gameObject.transform.localScale.x;
		i=0;
	}
	// Update is called once per frame
	void Update () 
	{
		gameCalculation();
	}
	public void gameCalculation()
	{
		if(gameObject.transform.localScale.x>=0)
		{
			mytime -= Time.deltaTime;
			// For example, after 75 s, 75 / 150 gives a scale of 0.5.
			timeBarValue = mytime / totalTime;
			gameObject.transform.localScale = new Vector3(timeBarValue, 1, 1);
		}
		else
		{
			PlayerPrefs.SetString("GameOver","Gameover");
			PlayerPrefs.Save();
			
			Application.LoadLevel ("GameOver");
			
		}
	}
}
