// Stand-in for the iTween tweening library: MoveTo and ScaleTo move or scale an object to the
// values given ("x", "y", "z"; the other axes stay) over "time" after "delay", on scaled time,
// then send "oncomplete" to "oncompletetarget", else to the object itself. Easing is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeInBack, easeOutBack }
	public enum LoopType { none }

	Hashtable args;
	bool scale, begun;
	float elapsed;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
	}

	float Arg(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Update()
	{
		float delay = Arg("delay", 0), time = Arg("time", 1);
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) from = scale ? transform.localScale : transform.position;
		begun = true;
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		Vector3 to = new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
		Vector3 now = from + (to - from) * t;
		if (scale) transform.localScale = now; else transform.position = now;
		if (t < 1) return;
		Destroy(this);
		var target = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args.ContainsKey("oncomplete")) target.SendMessage((string)args["oncomplete"]);
	}
}
