using UnityEngine;

public class playCarCrashSound : MonoBehaviour {

	// Use this for initialization
	void Start ()
	 {
		
	}
	
	// Update is called once per frame
	void Update ()
	 {
	
	}

	//on collision with any object play the crash sound

	 void OnCollisionEnter(Collision col)
	 {
	
		Debug.Log ("Collision Occur");
	
		// Needs an AudioSource on this object; it plays on every collision.
		transform.audio.Play ();
	}
}
