/*
 * Renders the main camera at four times the screen size to a PNG under the data folder. The
 * on-screen button, the K key or TakeHiResShot only raise a flag; LateUpdate performs the capture
 * and clears it.
 */
using System;
using UnityEngine;

public class Hires : MonoBehaviour {

	private bool takeHiResShot = false;

	/// <summary>
	/// These initialisers read the screen size when the component is created. For example, 800x480
	/// gives 3200x1920.
	/// </summary>
	private int resWidth = Screen.width*4;
	private int resHeight = Screen.height*4;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI() 
    {
		if (GUI.Button(new Rect(0, 0, 100, 50), "Take screenshot")) 
        {
			takeHiResShot = true;
		}
	}

	public static string ScreenShotName(int width, int height) 
    {
		// The timestamp is to the second, so two shots in one second share a name and the later
		// overwrites the earlier.
		return string.Format("{0}/screen_{1}x{2}_{3}.png", 
		                     Application.dataPath, 
		                     width, height, 
		                     System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
	}

	public void TakeHiResShot() 
    {
		takeHiResShot = true;
	}

	void LateUpdate() {
		takeHiResShot |= Input.GetKeyDown("k");
		if (takeHiResShot) {
			RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
			// The camera renders into the offscreen texture, and ReadPixels copies from the active
			// one. Both are reset to null afterwards so the camera draws to the screen again.
			Camera.main.camera.targetTexture = rt;
			Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
			Camera.main.camera.Render();
			RenderTexture.active = rt;
			screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
			Camera.main.camera.targetTexture = null;
			RenderTexture.active = null;
			Destroy(rt);
			byte[] bytes = screenShot.EncodeToPNG();
			Destroy(screenShot);
			string filename = ScreenShotName(resWidth, resHeight);
			System.IO.File.WriteAllBytes(filename, bytes);
			Debug.Log(string.Format("Took screenshot to: {0}", filename));
			Application.OpenURL(filename);
			// Clearing the flag makes each request produce exactly one capture.
			takeHiResShot = false;
		}
	}
}
