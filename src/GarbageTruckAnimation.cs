/*
 * Tilts three truck parts one after another, a little each frame. The lifter turns first, then the
 * shutter, then the body. Each stage sets flags that let Update's else-if chain move on to the
 * next. Start arms every stage, so the sequence begins at once.
 */
using UnityEngine;

public class GarbageTruckAnimation : MonoBehaviour 
{
	public GameObject lifter;
	public GameObject shutter;
	public GameObject body;

	public float lifterAngle;
	public float shutterAngle;
	public float truckBodyAngle;

	bool lowerLifterStand;
	bool lifterStandLowered;

	bool lowerShutter;
	bool shutterLowered;

	bool lowerTruckBody;
	bool truckBodyLowered;

	// Use this for initialization
	void Start () 
	{
		lowerLifterStand = true;
		lowerShutter = true;
		lowerTruckBody = true;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(lowerLifterStand)
		{
			// The angle is negative, so the lifter turns backward about x at lifterAngle degrees
			// per second; 90 at 60 fps gives -1.5 per frame.
			float lifterAngleDegree = -(Time.deltaTime*lifterAngle);

			// Euler x reads from 0 to 360, so the lifter keeps turning until it reaches 270 or
			// below.
			if(lifter.transform.rotation.eulerAngles.x > 270)
			{
				lifter.transform.Rotate(Vector3.right,lifterAngleDegree);
			}
			else
			{
				lowerLifterStand = false;
				lifterStandLowered = true;
			}
		}
		else if((lifterStandLowered)&&(lowerShutter))
		{
			float shutterAngleDegree = Time.deltaTime*shutterAngle;
			Debug.Log("Shutter Angle : " + shutter.transform.eulerAngles.x);
			// The shutter turns while x is below 100 or above 331, and stops once x falls between
			// 100 and 331.
			if((shutter.transform.rotation.eulerAngles.x < 100) || (shutter.transform.rotation.eulerAngles.x > 331))
			{
				shutter.transform.Rotate(Vector3.right,shutterAngleDegree);

			}
			else
			{
				lowerShutter = false;
				shutterLowered = true;
			}
		}
		else if((lowerTruckBody)||(shutterLowered))
		{
			float truckBodyAngleDegree = -(Time.deltaTime*truckBodyAngle);
			Debug.Log("TruckBody Angle : " + body.transform.eulerAngles.x);
			// The body stops turning once its x angle reaches 300 or below.
			if(body.transform.rotation.eulerAngles.x>300)
			{
				body.transform.Rotate(Vector3.right,truckBodyAngleDegree);
			}
			else
			{
				truckBodyLowered = true;
			}
		}
	}

	public void lowerTrashCanStand()
	{
		lowerLifterStand = true;
	}

	public void openShutter()
	{
		lowerShutter = true;
	}

	public void lowerTrucksBody()
	{
		lowerTruckBody = true;
	}


}
