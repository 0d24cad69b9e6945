using UnityEngine;

public class LoadObjective : MonoBehaviour 
{
	int level;
	GameObject objective;
	void Start () 
	{

	}
	
	 /// <summary>
	 /// Reads the capitalised "Level" key and shows that level's ring, a child of this object that
	 /// may be inactive.
	 /// </summary>
	 void Update () 
	{
		level= PlayerPrefs.GetInt("Level");
		objective = transform.FindChild("RingObjective" + level).gameObject;
		objective.SetActive(true);
    }
}
