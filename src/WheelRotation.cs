/*
 * Turns the front wheel models to follow the steering object and spins all four wheels by the rpm
 * read from VehicleControl on the same object.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour
{
	public GameObject[] wheel;
	public GameObject steer1;
	
	private float rpm;
	private float[] steerRotation;
	private float steer;
	private Vector3 my;

	void Start()
	{
		steerRotation = new float[3];
		steerRotation[0] = 150f;
		steerRotation[1] = 200f;
		steerRotation[2] = 300f;
	}
	
	void Update()
	{
		rpm = this.GetComponent<VehicleControl>().rpm;
		// If |rpm| is below 500 the factor is 150, if it is between 500 and 1000 the factor is
		// 200, and otherwise it is 300. Exactly ±500 or ±1000 falls to 300, and rpm 750 gives 200.
		if(rpm > -500f && rpm < 500f)
		{
			steer = steerRotation[0];
		}
		else if((rpm < -500f && rpm>-1000f) || (rpm > 500f && rpm < 1000f))
		{
			steer = steerRotation[1];
		}
		else
		{
			steer = steerRotation[2];
		}
		// localRotation.y is the quaternion's y component, not an angle, so y 0.1 with factor 150
		// gives 15 degrees.
		GameObject.Find("Front_Wheel_Right").transform.localRotation = Quaternion.Euler(new Vector3(0f, steer1.transform.localRotation.y*steer, 0f));
		GameObject.Find("Front_Wheel_Left").transform.localRotation = Quaternion.Euler(new Vector3(0f, steer1.transform.localRotation.y*steer, 0f));
		// The wheels turn rpm times deltaTime degrees each frame, about local x. This needs at
		// least four entries in wheel.
		wheel[0].transform.Rotate(new Vector3(rpm*Time.deltaTime,0f,0f));
		wheel[1].transform.Rotate(new Vector3(rpm*Time.deltaTime,0f,0f));
		wheel[2].transform.Rotate(new Vector3(rpm*Time.deltaTime,0f,0f));
		wheel[3].transform.Rotate(new Vector3(rpm*Time.deltaTime,0f,0f));
	}
}
