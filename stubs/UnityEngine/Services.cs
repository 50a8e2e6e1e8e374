// Stand-in for the engine's services: simulated time, input typed by the host, the PlayerPrefs
// file, Resources read from the Resources folder beside the binary, Application, Debug, 2D physics
// and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Always the engine's fixed step here, both inside and outside fixed updates, whereas
		/// Unity gives the last frame's duration outside FixedUpdate.
		/// </summary>
		public static float deltaTime { get { return Engine.FixedStep; } }
		public static float time { get { return Engine.time; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		internal static void PressKey(KeyCode key) { down.Add(key); }
		internal static void EndFrame() { down.Clear(); }
		internal static void Clear() { down.Clear(); mousePosition = Vector3.zero; }
	}

	/// <summary>Ints, floats and strings kept in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" +
				Convert.ToString(p.Value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\n", "\\n")));
		}

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath)) {
				string[] parts = line.Split('\t');
				if (parts.Length < 3) continue;
				string text = parts[2].Replace("\\n", "\n").Replace("\\\\", "\\");
				values[parts[1]] = parts[0] == "i" ? (object)int.Parse(text, CultureInfo.InvariantCulture) : text;
			}
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object[]> loaded = new Dictionary<string, Object[]>();

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists(dir)) return new T[0];
			string key = typeof(T).Name + ":" + dir;
			if (!loaded.TryGetValue(key, out Object[] found)) {
				var list = new List<Object>();
				foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)) {
					string name = Path.GetFileNameWithoutExtension(file);
					string ext = Path.GetExtension(file).ToLowerInvariant();
					if (typeof(T) == typeof(Sprite) && ext == ".png") {
						byte[] header = new byte[24];
						using (FileStream s = File.OpenRead(file)) s.ReadExactly(header, 0, 24);
						int w = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
						int h = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
						// Book sprites are imported with a bottom-left pivot (the shelf layout and UIBook's collider assume it).
						Vector2 pivot = name.StartsWith("book1_") ? Vector2.zero : new Vector2(0.5f, 0.5f);
						list.Add(Sprite.Create(new Texture2D(name, w, h), new Rect(0, 0, w, h), pivot, 100));
					} else if (typeof(T) == typeof(Font) && (ext == ".ttf" || ext == ".otf")) {
						list.Add(new Font(name));
					}
				}
				found = loaded[key] = list.ToArray();
			}
			return found.Cast<T>().ToArray();
		}
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get { return Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? "PlayerData"); }
		}

		public static void LoadLevel(string name) { Engine.pendingScene = name; }

		/// <summary>
		/// Only writes the address to the engine's output instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Engine.print("open URL " + url); }

		public static void Quit() { Engine.quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogWarning(object message) { Engine.log("Warning: " + message); }
		public static void LogError(object message) { Engine.log("Error: " + message); }
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool Contains(Vector2 point) { return false; }
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);

		internal override bool Contains(Vector2 point)
		{
			Bounds b = Bounds;
			return Math.Abs(point.x - b.center.x) <= b.extents.x && Math.Abs(point.y - b.center.y) <= b.extents.y;
		}

		internal Bounds Bounds
		{
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position + new Vector3(center.x * s.x, center.y * s.y, 0), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
			}
		}

		internal float Area { get { Vector3 s = Bounds.size; return s.x * s.y; } }
	}

	/// <summary>Velocity moves the body each fixed step; AddForce changes velocity by force / mass.</summary>
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public void AddForce(Vector2 force) { velocity += force * (Engine.FixedStep / mass); }
		/// <summary>
		/// Moves by velocity alone, with no gravity, drag or collisions, whereas a dynamic Unity
		/// body falls under gravity by default.
		/// </summary>
		internal override void Tick()
		{
			if (velocity.x != 0 || velocity.y != 0) transform.position += (Vector3)(velocity * Engine.FixedStep);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		/// <summary>The 2D cast along the view axis finds the smallest enabled box on the layers that holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			// Ignores direction and distance and tests only box colliders at the origin point,
			// unlike Unity, which casts along the direction up to the distance against all 2D
			// colliders.
			BoxCollider2D best = null;
			foreach (GameObject go in Engine.objects) {
				if (!Engine.IsLive(go) || !go.activeInHierarchy || (layerMask & 1 << go.layer) == 0) continue;
				foreach (BoxCollider2D box in go.GetComponents<BoxCollider2D>())
					if (box.enabled && box.Contains(origin) && (best == null || box.Area < best.Area)) best = box;
			}
			return new RaycastHit2D { collider = best };
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] types;
		public RequireComponent(Type type) { types = new[] { type }; }
	}

	public sealed class NotRenamedAttribute : Attribute { }

	public sealed class NotConvertedAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	internal static class SceneLoading { }
}
