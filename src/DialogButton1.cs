/*
 * A sprite button that each frame casts a ray from the cursor through cam. It shows tex2 while the
 * left button is down over this object's own collider. Releasing over it restores tex1 and loads
 * "Mode Selection".
 */
using UnityEngine;

public class DialogButton1 : MonoBehaviour {

	
	public Sprite tex1;
	public Sprite tex2;

	public Camera cam;
	
	SpriteRenderer render;
	Ray ray;
	RaycastHit hit;
	
	// Use this for initialization
	void Start ()
	{

		// Update uses cam without a check, so cam must be assigned or found here.
		if (cam == null)
		{
            cam = GameObject.FindGameObjectWithTag("OtherHudCam").camera;
           
		}
        render = gameObject.GetComponent<SpriteRenderer>();

		}
	// Update is called once per frame
	void Update () {

        ray = cam.ScreenPointToRay(Input.mousePosition);

		// The hit must be this exact transform, so a hit on a child's collider does not count.
		// Rays are limited to 100 units.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100) && 
		    hit.collider.transform == transform && tex2) 
		{
			render.sprite = tex2; 	
		}

		// GetMouseButton is false in the release frame, which is what lets the else-if release
		// branch run.
		if(Input.GetMouseButton(0)) 
		{
			if (Physics.Raycast(ray, out hit, 100) && 
			    hit.collider.transform == transform && tex2) 
			{
				render.sprite = tex2; 	
			}
		}

		else if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 100) &&
		         hit.collider.transform == transform) 
		{
			if(tex1)
				render.sprite = tex1; 
			Application.LoadLevel("Mode Selection"); 
		}
	}
		
	}
