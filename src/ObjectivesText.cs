using UnityEngine;

public class ObjectivesText : MonoBehaviour 
{
	public TargetObjectives tObjectives;


	void Start () {
		SetObjectivesText ();
	}
	
	void SetObjectivesText()
	{
		Debug.Log(PlayerPrefs.GetInt("level")+PlayerPrefs.GetInt("Level"));
		// Keys on "Level", which the menu and the level grid write; values other than 1 and 2 leave
		// the text unchanged.
		switch (PlayerPrefs.GetInt("Level"))
		{
		case 1: transform.GetChild(0).gameObject.GetComponent<TextMesh>().text ="Steal the Vehicle, Escape the Police and Drive Car to Destination.";
			break;
		case 2: Debug.Log("Level2");
			
			transform.GetChild(0).gameObject.GetComponent<TextMesh>().text ="Steal the Vehicle.";
			break;
			
		
			}		
 
	}
}
