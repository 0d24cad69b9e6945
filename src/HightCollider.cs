/*
 * Any collider entering this trigger sets isHightReached, which stays true until Start runs again.
 */
using UnityEngine;

public class HightCollider : MonoBehaviour {

	public bool isHightReached;
	// Use this for initialization
	void Start () {
		isHightReached = false;
	}

	 void OnTriggerEnter(Collider collider)
	{
		isHightReached = true;

		if(collider.gameObject.transform.parent.gameObject.name == string.Empty)
		{
			Debug.Log ("Monster Truck Collided");
		}
	}
}
