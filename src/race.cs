using UnityEngine;

public class race : MonoBehaviour {

	//object for the vehicle control script
	public VehicleControl driveScript;

	public void clickStart(){

		// The gear's forward flag picks the sign: 1 drives forward, -1 backward.
		if(GameObject.Find("Gear").GetComponent<GearChange>().forward){
            driveScript.hudSpeed = 1f;
            Debug.Log("startttt"+ driveScript.GetComponent<VehicleControl>().hudSpeed);
		}
        	else if(!GameObject.Find("Gear").GetComponent<GearChange>().forward){//backword
        		driveScript.hudSpeed = -1f;
            Debug.Log("Enddddd >>>>>>>>>>>>>>>>>>>>>>>>>>>>");
        	}
	}

	//set back to zero on click End
	public void clickEnd(){
        // Zero speed stops driving in either gear.
        driveScript.hudSpeed = 0f;
	}
}
