/*
 * Holds a reference to a play button; Start and Update do nothing.
 */
using UnityEngine;

public class MainMenu1 : MonoBehaviour 
{
	
	public GameObject playButton;
	
	#region When Script Loads
	public void Start () {
	
	}
	#endregion
	
	#region Update is called once per frame
	void Update () {
	
	}
	#endregion
	
}
