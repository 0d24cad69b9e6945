// Stand-in for the Unity 4.6 UI (namespace UnityEngine.UI): images, texts and buttons. A button
// runs the click handlers that its scene wires, as the engine's inspector does, while it is
// enabled and its object active.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public Action onClick;
	}
}
