using UnityEngine;

/// <summary>
/// On the HUD's progress bar. The event at the end of the "ShowProgress" clip calls
/// progressBarFinished, which raises progressBarFinished_Event with this object.
/// </summary>
public class AnimationEventsScript : MonoBehaviour {

	public event System.Action<GameObject> progressBarFinished_Event;

	public void progressBarFinished()
	{
		if (progressBarFinished_Event != null)
		{
			progressBarFinished_Event(gameObject);
		}
	}
}
