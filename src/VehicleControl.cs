using UnityEngine;

/// <summary>
/// Drives the truck along its facing from the HUD's controls. hudSpeed is the throttle, from -1
/// (reverse) to 1; the speed moves toward it times topSpeed, nitro adds nitroSpeed, and the brake
/// brings it to 0. rpm is the wheels' turns a minute, negative in reverse.
/// </summary>
public class VehicleControl : MonoBehaviour {

	public float topSpeed = 15f;
	public float nitroSpeed = 10f;
	public float acceleration = 10f;
	public float wheelRadius = 0.5f;

	public float hudSpeed;
	public bool hudBrake;
	public bool hudNitro;

	public float speed;
	public float rpm;

	void Update ()
	{
		float targetSpeed = 0f;
		if (!hudBrake)
		{
			targetSpeed = hudSpeed * (hudNitro ? topSpeed + nitroSpeed : topSpeed);
		}
		speed = Mathf.MoveTowards(speed, targetSpeed, acceleration * Time.deltaTime);
		transform.position += transform.TransformDirection(Vector3.forward) * (speed * Time.deltaTime);
		rpm = speed / (2f * Mathf.PI * wheelRadius) * 60f;
	}
}
