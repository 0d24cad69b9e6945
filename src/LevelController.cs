using UnityEngine;

public class LevelController : MonoBehaviour {
	//a boolean flag to check if fuel for this level is done or not
	public bool isFuelComplete;	
	//a boolean flag to chceck if repair for this level is done or not
	public bool isRepairDone;
	//a boolean flag to check if sleep for this level is done or not
	public bool isSleepDone;
	//a boolean flag to know if this level has been started or not
	public bool isStartDone;
	//a boolean flag to know if this level has beem complete or not
	public bool isEndDone;
	//a reference for level texts array
	private string[] texts = new string[0];
	private int textArrayLength;
	//a boolean flag to check if this level has been complete or not 
	public bool isComplete;
	//the length of the waypoints in the current level
	private int waypointsLength;
	public int waypointIndex;
	private GameObject[] wayPoints;
	public bool[] loadingLevels;
	//locations of trucks in end of each level
	public Transform[] truckLocations;
	//The levels array
	public GameObject[] levels;
	//level details
	public GameObject[][] levelDetails;
	//the texts for every level
	public string[][] levelTexts;
	//The trucks array
	public GameObject[] trucks;
	public GameObject hudCamera;
	private HudCameraScript hudCameraScript;
	public int currentLevel;
	private Transform endStop;
	
	private bool  firstTimeSet;
	//the current index of the texts being shown so far
	private int currentTextIndex = -1;
	
	public LevelController()
	{
		
	}
	void Awake ()
	{
		// PlayerPrefs "Level" is 1-based: the play button stores 1, and Start reads
		// levels[currentLevel - 1].
		currentLevel = PlayerPrefs.GetInt("Level");
	}
	
	void Start () 
	{
		// Every child of this object is one level. All of them are switched off first, so after
		// initLevels only the current level's section of the map is active.
		levels = new GameObject[transform.childCount];
		for(int i = 0;i < transform.childCount;i++)
		{
			levels[i] = transform.GetChild(i).gameObject;
			levels[i].SetActive(false);
		}
		firstTimeSet = false;
		currentLevel = PlayerPrefs.GetInt("Level");
		hudCameraScript =(HudCameraScript) hudCamera.transform.gameObject.GetComponent("HudCameraScript");
		initLevels();
		initTexts();
		hudCameraScript.objectiveText.GetComponent<TextMesh>().text = getNextText();
		// Each level needs a child named "StartPosition". The truck is moved to it only after
		// initLevels has switched that level on.
		Transform child_transform = levels[currentLevel - 1].transform.FindChild("StartPosition");
		hudCameraScript.Truck.transform.position = child_transform.transform.position;
		hudCameraScript.Truck.transform.rotation = child_transform.transform.rotation;
        Debug.Log("" + loadingLevels[currentLevel - 1]);
        Debug.Log("" + hudCameraScript.Truck.name);
	}
	
 	void Update () 
	{
		activateEndStop();
		// isComplete is only ever set here, never cleared.
		if(waypointIndex >= waypointsLength)
		{
			isComplete = true;
		}
		
	}
	
	
	public void initLevels()
	{
		levels[currentLevel - 1].SetActive(true);
		// The array is sized for every child but one, which leaves out the single StartPosition.
		// Children inactive in the hierarchy are skipped, so not every slot is filled. Example: 5
		// children, one of them inactive, gives room for 4 and a waypointsLength of 3.
		wayPoints = new GameObject[levels[currentLevel - 1].transform.childCount - 1];
		//determining the number of waypoints in the hierarchy and initializing its length
		for(int i = 0;i < levels[currentLevel - 1].transform.childCount;i++)
		{
			if(levels[currentLevel - 1].transform.GetChild(i).name != "StartPosition" && levels[currentLevel - 1].transform.GetChild(i).gameObject.activeSelf)
			{
				wayPoints[waypointsLength] = levels[currentLevel - 1].transform.GetChild(i).gameObject;
				// Each collected waypoint is hidden, so checkpoints appear only one at a time.
				wayPoints[waypointsLength++].SetActive(false);
			}
		}
		Debug.Log("Way Point Length = " + waypointsLength);
		waypointIndex = 0;
		// The level needs at least one active child besides StartPosition, or this index is out of
		// range.
		wayPoints[waypointIndex].SetActive(true);
	}
			
	public void activateEndStop()	
	{
	}
	public void activateNextLevel()
	{
		
		
		
	}
	public void enableNextObjective()	
	{
		 Debug.Log(" Way Point Index  " + waypointIndex);
		 // Earlier waypoints stay as they are. Past the last waypoint the index reaches
		 // waypointsLength, which completes the level.
		 if(++waypointIndex < waypointsLength)
		 {
		 	wayPoints[waypointIndex].SetActive(true);	
		 }
		 Debug.Log(" Way Point Index AfterWards  " + waypointIndex);
	}
	public GameObject getCurrentWaypoint()	
	{
		// Returns null once the index reaches the waypoint count.
		if(waypointIndex < waypointsLength)
		{
			return wayPoints[waypointIndex];
		}
		return null;
	}
	public string getCurrentText()
	{
		if(currentTextIndex == texts.Length)
		{
			return "";
		}
		return texts[currentTextIndex];
		
	}
	public string getNextText()	
	{
		// currentTextIndex starts at -1, so the first call returns texts[0]. After the last text
		// it returns "" and the index no longer moves.
		if(currentTextIndex < texts.Length - 1)
		{
			return texts[++currentTextIndex];
		}
		return "";
	}
	public void initTexts()
	{
		// The cases are 0-based, as the levels array is. Any level outside 1 to 15 leaves texts
		// unchanged.
		switch(currentLevel - 1)
		{
		case 0:	
			texts = new string[1];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			break;
		case 1:	
			texts = new string[1];
			texts[0]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 2:	
			texts = new string[2];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Get Some Sleep";
			break;
		case 3:	
			texts = new string[2];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 4:	
			texts = new string[2];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 5:	
			texts = new string[2];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Drive to Fuel Depot to Get Fuel";
			break;
		case 6:	
			texts = new string[2];
			texts[0]="Get Some Sleep";
			texts[1]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 7:	
			texts = new string[2];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 8:	
			texts = new string[3];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Drive to Fuel Depot to Get Fuel";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 9:	
			texts = new string[3];
			texts[0]="Drive to Fuel Depot to Get Fuel";
			texts[1]="Get Some Sleep";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 10:	
			texts = new string[3];
				texts[0]="Drive to Fuel Depot to Get Fuel";
				texts[1]="Get Some Sleep";
				texts[2]="Drive to Fuel Station to Deliver Fuel";
				break;
		case 11:	
			texts = new string[3];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Drive to Fuel Depot to Get Fuel";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 12:	
			texts = new string[3];
			texts[0]="Get Some Sleep";
			texts[1]="Drive to Fuel Depot to Get Fuel";
			texts[2]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 13:	
			texts = new string[4];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Get Some Sleep";
			texts[2]="Drive to Fuel Depot to Get Fuel";
			texts[3]="Drive to Fuel Station to Deliver Fuel";
			break;
		case 14:	
			texts = new string[4];
			texts[0]="Repair Your Truck From Repair Shop";
			texts[1]="Get Some Sleep";
			texts[2]="Drive to Fuel Depot to Get Fuel";
			texts[3]="Drive to Fuel Station to Deliver Fuel";
			break;
		}
	}
}
