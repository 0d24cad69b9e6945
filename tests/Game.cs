using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one program-wide state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the start's scenes and typed commands.
static class Game
{
	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Do(command);
	}

	// A gameplay scene at a level, as the menus leave it: "Level" set, then the scene loaded.
	public static void Play(string scene, int level)
	{
		Host.Start("Truck Selection");
		PlayerPrefs.SetInt("Level", level);
		Do("load " + scene);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static string SpriteOf(string name)
	{
		GameObject o = GameObject.Find(name);
		return o.GetComponent<SpriteRenderer>() != null ? o.GetComponent<SpriteRenderer>().sprite.name : o.GetComponent<Image>().sprite.name;
	}
}
