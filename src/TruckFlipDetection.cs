/*
 * Checks each frame whether the truck is lying against the ground and, after a delay, sets it
 * upright. Rays go up, right and left in the truck's own axes, and a hit on anything tagged Street
 * or Grass calls StartTimer on the 2-second timer. Once the timer's Toggle reports true and a ray
 * still finds ground, the timer is stopped, the rotation is reset and the truck is lifted 10
 * units.
 */
using UnityEngine;

public class TruckFlipDetection : MonoBehaviour
{
	private Timer startTimer;
	private Ray flipRay;
	private RaycastHit hit;

	void Start()
	{
		startTimer = new Timer();
		startTimer.SetTimeDuration(2f);
	}

	void Update()
	{
		Vector3 up = transform.TransformDirection(Vector3.up);
		Vector3 right = transform.TransformDirection(Vector3.right);
		Vector3 left = transform.TransformDirection(Vector3.left);
		
		if(startTimer.Toggle())
		{
			// The || stops at the first ray that hits, so hit holds that ray's result, checked up
			// first. The side rays reach 4 units here but 5 below, so ground 4 to 5 units to the
			// side starts the timer but never triggers the reset.
			if(Physics.Raycast(transform.position, up, out hit, 5f) || Physics.Raycast(transform.position, right, out hit, 4f)
				|| Physics.Raycast(transform.position, left, out hit, 4f))
			{
				Debug.DrawLine(transform.position, hit.point, Color.red);
				Debug.Log("Flip RayCast hit " + hit.collider.gameObject.name);
				if(hit.collider.gameObject.tag == "Street" || hit.collider.gameObject.tag == "Grass")
				{
					startTimer.Stop();
					// The identity rotation is used here as the reset orientation; stopping the
					// timer first keeps the reset from repeating each frame.
					transform.rotation = Quaternion.identity;
					transform.position = new Vector3(transform.position.x, transform.position.y + 10f, transform.position.z);
				}
			}
		}
		
		// This runs every frame, whatever the timer's state, so StartTimer is called again on each
		// frame the truck stays against ground.
		if(Physics.Raycast(transform.position, up, out hit, 5f) || Physics.Raycast(transform.position, right, out hit, 5f)
			|| Physics.Raycast(transform.position, left, out hit, 5f)){
			Debug.DrawLine(transform.position, hit.point, Color.red);
			Debug.Log("Flip RayCast hit " + hit.collider.gameObject.name);
			
			if(hit.collider.gameObject.tag == "Street" || hit.collider.gameObject.tag == "Grass")
			{
				startTimer.StartTimer();
			}
		}
	}
}
