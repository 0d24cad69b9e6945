// Stand-in for the SmoothFollow camera script: the camera keeps behind its target, "distance"
// back and "height" above it, facing the way the target faces.
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	void LateUpdate()
	{
		if (!target) return;
		transform.rotation = target.rotation;
		transform.position = target.position + target.rotation * new Vector3(0, height, -distance);
	}
}
