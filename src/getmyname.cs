using UnityEngine;

public class getmyname : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision other){
		// Logs the name of every object this body touches.
		Debug.Log (other.collider.gameObject.name);
	}
}
