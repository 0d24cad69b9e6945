using UnityEngine;

/// <summary>
/// On the truck. Entering the level's current waypoint starts the HUD's progress bar on it; the
/// target is achieved once the level has no waypoint left. A free drive has no level controller:
/// no target, no progress bar.
/// </summary>
public class TargetObjectives : MonoBehaviour {

	public LevelController levelController;
	public HudCameraScript hud;

	public bool isTargetAchieved
	{
		get { return levelController && levelController.isComplete; }
	}

	void OnTriggerEnter (Collider other)
	{
		if (levelController && other.gameObject == levelController.getCurrentWaypoint())
		{
			hud.showProgressBar(other.gameObject);
		}
	}
}
