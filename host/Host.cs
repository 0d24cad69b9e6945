// The start: the host's part of the engine. It opens a scene (the one named on the command line,
// else "Main Menu"), runs frames at 60 a second of game time and reads the player's commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	const string help = "commands: click NAME | touch NAME began|ended | key KEY | send NAME METHOD [ARG] | wait SECONDS | look | load SCENE | quit";

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? string.Join(" ", args) : "Main Menu");
		Console.WriteLine(help);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	public static void Start(string scene)
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Load(scene);
		Frames(0);
		Engine.Flush();
	}

	public static void Do(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "click": Click(rest); break;
			case "touch": TouchAt(string.Join(" ", words.Skip(1).Take(words.Length - 2)), words.Last()); break;
			case "key": Input.keys.Add(rest.ToLower()); Frames(1); Input.keys.Clear(); break;
			case "send": Send(words); break;
			case "wait": Frames((int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) * 60)); break;
			case "look": Look(); break;
			case "load": Engine.Load(rest); Frames(0); break;
			case "quit": Application.Quit(); Frames(1); break;
			default: Console.WriteLine(help); break;
		}
		Engine.Flush();
	}

	// A scene loaded at the end of the last frame gets its first frame, as the player sees it.
	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Step();
		if (Engine.justLoaded && !Engine.quit) Engine.Step();
	}

	// Where the object shows on the screen: through the first camera whose ray at that point hits
	// it, else where an immediate GUI button of that label was drawn.
	static Vector3? ScreenPoint(string name)
	{
		GameObject target = GameObject.Find(name);
		RaycastHit hit;
		if (target != null && target.GetComponent<Collider>() != null)
			foreach (var camera in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c != null && c.enabled))
			{
				Vector3 p = camera.WorldToScreenPoint(target.transform.position);
				if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height && p.z > 0
					&& Physics.Raycast(camera.ScreenPointToRay(p), out hit) && hit.collider.gameObject == target)
					return p;
			}
		foreach (var b in GUI.drawn.Where(b => b.Key == name))
			return new Vector3(b.Value.x + b.Value.width / 2, Screen.height - b.Value.y - b.Value.height / 2, 0);
		return null;
	}

	// The mouse is pressed over the object in one frame and released in the next, and a frame
	// follows for what the release set going; a UI button runs its handlers instead.
	static void Click(string name)
	{
		Vector3? p = ScreenPoint(name);
		GameObject target = GameObject.Find(name);
		Button button = target == null ? null : target.GetComponent<Button>();
		if (p != null)
		{
			Input.mousePosition = p.Value;
			Input.mouseDown = Input.mouseHeld = true;
			Frames(1);
			Input.mouseDown = Input.mouseHeld = false;
			Input.mouseUp = true;
			Frames(1);
			Input.mouseUp = false;
			Frames(1);
		}
		else if (button != null)
		{
			if (button.enabled && button.onClick != null) button.onClick();
			Frames(1);
		}
		else Console.WriteLine("nothing to click: " + name);
	}

	static void TouchAt(string name, string phase)
	{
		Vector3? p = ScreenPoint(name);
		if (p == null) { Console.WriteLine("nothing to touch: " + name); return; }
		Input.touches.Add(new Touch { position = new Vector2(p.Value.x, p.Value.y), phase = phase == "ended" ? TouchPhase.Ended : TouchPhase.Began });
		Frames(1);
		Input.touches.Clear();
	}

	// send NAME METHOD [ARG]: the name may hold spaces, so the longest one of an active object is
	// taken.
	static void Send(string[] words)
	{
		for (int k = words.Length - 2; k >= 1; k--)
		{
			GameObject target = GameObject.Find(string.Join(" ", words.Skip(1).Take(k)));
			if (target == null) continue;
			string arg = string.Join(" ", words.Skip(k + 2));
			int i;
			float f;
			object value = arg == "" ? null : int.TryParse(arg, out i) ? i : float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? (object)f : arg;
			target.SendMessage(words[k + 1], value);
			Frames(1);
			return;
		}
		Console.WriteLine("no such object: " + string.Join(" ", words.Skip(1)));
	}

	// The stand-in screen: each active object with its position, turn, scale, sprite and text.
	static void Look()
	{
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			Transform t = o.transform;
			string line = o.name + "  at " + t.position;
			Vector3 turn = t.eulerAngles;
			if (turn.magnitude > 0.05f) line += "  turned " + turn;
			if ((t.localScale - Vector3.one).magnitude > 1e-4f) line += "  scale " + t.localScale;
			var sprite = o.GetComponent<SpriteRenderer>() != null ? o.GetComponent<SpriteRenderer>().sprite : o.GetComponent<Image>() != null ? o.GetComponent<Image>().sprite : null;
			if (sprite != null) line += "  sprite " + sprite.name;
			string text = o.GetComponent<TextMesh>() != null ? o.GetComponent<TextMesh>().text : o.GetComponent<Text>() != null ? o.GetComponent<Text>().text : null;
			if (text != null) line += "  text \"" + text + "\"";
			if (o.GetComponent<Button>() != null && !o.GetComponent<Button>().enabled) line += "  disabled";
			Console.WriteLine(line);
		}
	}
}
