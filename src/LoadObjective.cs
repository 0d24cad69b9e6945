using UnityEngine;

public class LoadObjective : MonoBehaviour 
{
	int level;
	GameObject objective;
	void Start () 
	{

	}
	
	 /// <summary>
	 /// Reads the capitalised "Level" key. Find skips inactive objects, so the ring must already be
	 /// active.
	 /// </summary>
	 void Update () 
	{
		level= PlayerPrefs.GetInt("Level");
		objective = GameObject.Find("RingObjective" + level);
		objective.SetActive(true);
    }
}
