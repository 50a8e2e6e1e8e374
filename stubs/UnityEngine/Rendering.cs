// Stand-in for the engine's renderer-side types: sprites, textures, renderers, the camera, the
// animator (trigger -> state tables given by the scene), audio sources and fonts. Nothing is drawn
// or heard; the host reports what would be.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal Texture2D(string name, int width, int height) : this(width, height) { this.name = name; }
		public void SetPixel(int x, int y, Color color)
		{
			if (pixels == null) pixels = new Color[width * height];
			if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
		}
		/// <summary>
		/// Gives white for any coordinates until a pixel has been set. After that, coordinates
		/// outside the texture are not checked, so they throw or read another pixel. Unity clamps
		/// or repeats such coordinates by the wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels == null ? Color.white : pixels[y * width + x]; }
		public void Apply() { }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		public float pixelsPerUnit { get; private set; }
		public Vector2 pivot { get; private set; }
		public Bounds bounds { get { return new Bounds(new Vector3((0.5f - pivot.x) * rect.width / pixelsPerUnit, (0.5f - pivot.y) * rect.height / pixelsPerUnit, 0), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture.name };
		}
	}

	public sealed class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material = new Material();
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds
		{
			get {
				if (sprite == null) return base.bounds;
				Vector3 s = Vector3.Scale(sprite.bounds.size, transform.lossyScale);
				return new Bounds(transform.position + Vector3.Scale(sprite.bounds.center, transform.lossyScale), new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0));
			}
		}
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 10.24f;

		public static Camera main
		{
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		internal float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - 0.5f) * 2 * HalfWidth, c.y + (p.y - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * HalfWidth) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at a 1536 by 2048 portrait size here, where Unity reports the real window or
		/// display size; the camera's screen and viewport conversions use these values.
		/// </summary>
		public static int width { get { return 1536; } }
		public static int height { get { return 2048; } }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>
	/// A trigger moves the animator to the state its table names, on the next frame; a state given a
	/// length goes on to its next state once that time has passed.
	/// </summary>
	public sealed class Animator : Behaviour
	{
		internal Dictionary<string, string> transitions = new Dictionary<string, string>();
		internal Dictionary<string, (float length, string next)> timedStates = new Dictionary<string, (float length, string next)>();
		internal HashSet<string> hideStates = new HashSet<string>();
		internal string state = "";
		internal List<string> pending = new List<string>();
		float enteredAt;

		public void SetTrigger(string name) { pending.Add(name); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }

		internal bool Hidden { get { return hideStates.Contains(state); } }

		internal override void Tick()
		{
			if (!enabled) return;
			foreach (string trigger in pending.ToArray()) {
				pending.Remove(trigger);
				if (transitions.TryGetValue(trigger, out string next)) { state = next; enteredAt = Engine.time; }
			}
			if (timedStates.TryGetValue(state, out var timed) && Engine.time >= enteredAt + timed.length - 0.0001f) { state = timed.next; enteredAt = Engine.time; }
		}
	}

	public sealed class AudioClip : Object { }

	/// <summary>Plays nothing; a looping source plays until stopped, another for about a second.</summary>
	public sealed class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool loop;
		public AudioClip clip;
		internal float playingUntil = -1;
		public bool isPlaying { get { return playingUntil >= Engine.time; } }
		public void Play() { playingUntil = loop ? float.MaxValue : Engine.time + 1; }
		public void Stop() { playingUntil = -1; }
	}

	public sealed class Font : Object
	{
		internal Font(string name) { this.name = name; }
	}

	public sealed class Canvas : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}
}
