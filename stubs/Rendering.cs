// Stand-in for the Unity 4 engine's cameras, sprites, text, textures, immediate GUI, sound and
// animation (namespace UnityEngine). Nothing is drawn: a camera renders a blank picture, and a
// sound is printed as the clip that it starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
	// Orthographic: a screen point maps to a ray along the camera's forward.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public RenderTexture targetTexture;

		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float unit { get { return orthographicSize * 2 / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(v.x / unit + Screen.width / 2f, v.y / unit + Screen.height / 2f, v.z);
		}

		// Nothing is drawn, so the picture in the target texture stays blank.
		public void Render() { }
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object { }

	public class TextMesh : Component
	{
		public string text;
	}

	public enum TextureFormat { RGB24 }

	public class RenderTexture : Object
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { }
	}

	public class Texture2D : Object
	{
		readonly int width, height;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// Copies the blank picture of the active render texture into the given rectangle.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			if (RenderTexture.active == null) throw new ArgumentException("ReadPixels needs an active RenderTexture");
			for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
				Array.Clear(pixels, (y * width + destX) * 3, Math.Min(width - destX, (int)source.width) * 3);
		}

		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}
	}

	// Immediate GUI: a button is true in the frame in which the mouse is released inside it.
	public static class GUI
	{
		public static readonly List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>>();

		public static bool Button(Rect position, string text)
		{
			drawn.Add(new KeyValuePair<string, Rect>(text, position));
			return Input.mouseUp && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class AudioClip : Object { }

	// The stand-in speaker prints each clip that it starts.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool loop;
		bool playing;

		public void Play() { Begin(clip, loop ? " (loop)" : ""); }

		public void PlayOneShot(AudioClip clip) { Begin(clip, ""); }

		void Begin(AudioClip sound, string how)
		{
			if (sound == null) return;
			playing = true;
			Engine.Print("sound: " + sound.name + how);
		}

		public void Stop()
		{
			if (playing) Engine.Print("sound stopped on " + name);
			playing = false;
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	// Plays a named clip on scaled time and sends each event's function to the object when its
	// time comes.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip playing;
		float time;

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

		public bool Play(string animation)
		{
			if (!clips.TryGetValue(animation, out playing)) return false;
			time = -1e-6f;
			return true;
		}

		public void Stop() { playing = null; }

		void Update()
		{
			if (playing == null) return;
			AnimationClip clip = playing;
			float before = time;
			time += Time.deltaTime;
			foreach (var e in clip.events.Where(e => e.time > before && e.time <= time).ToList()) SendMessage(e.functionName);
			if (time >= clip.length && playing == clip) playing = null;
		}
	}
}
