using UnityEngine;

/// <summary>
/// A sprite button of the main menu. Raises TouchDown_Click_Event with its object when the pointer
/// is released over it.
/// </summary>
public class DialogButton : MonoBehaviour {

	public Camera cam;
	public event System.Action<GameObject> TouchDown_Click_Event;

	Ray ray;
	RaycastHit hit;

	void Start ()
	{
		// With no camera assigned, the main camera's rays are used.
		if (cam == null)
		{
			cam = Camera.main;
		}
	}

	void Update ()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);

		if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 100) &&
		    hit.collider.transform == transform && TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}
}
