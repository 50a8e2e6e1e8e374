// Stand-in for the engine's object model: Object, GameObject and Component with the members the
// game's scripts call. Instantiate copies whole hierarchies; Destroy takes effect at frame end.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool isDestroyed;
		internal bool destroyCalled;

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return _name; }
		internal virtual void SetName(string value) { _name = value; }
		internal virtual bool Alive { get { return !isDestroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || !o.Alive; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Cloner.Clone(go);
			if (original is Component c) {
				GameObject copy = Cloner.Clone(c.gameObject, out Dictionary<object, object> map);
				return (Object)map[c];
			}
			// Any other Object, such as a Sprite or Texture2D, also ends here and throws with this
			// null message, unlike Unity, which can clone any Object.
			throw new ArgumentException("The Object you want to instantiate is null.");
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			obj.MarkDestroy();
			if (!Engine.destroyQueue.Contains(obj)) Engine.destroyQueue.Add(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			if (t <= 0) Destroy(obj);
			else Engine.delayedDestroys.Add(new KeyValuePair<float, Object>(Engine.time + t, obj));
		}

		internal virtual void MarkDestroy() { destroyCalled = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object is handled by marking the root of its hierarchy, whereas Unity
			// applies DontDestroyOnLoad only to root objects and warns for a child.
			if (go != null) go.Root.dontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
				if (Engine.IsLive(go) && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t && !c.destroyCalled) return t;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool dontDestroy;
		internal bool isTemplate;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool rect)
		{
			this.name = name;
			_transform = rect ? new RectTransform() : new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			Engine.objects.Add(this);
		}

		readonly Transform _transform;
		public Transform transform { get { return _transform; } }
		internal GameObject Root { get { Transform t = transform; while (t.parent != null) t = t.parent; return t.gameObject; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			bool after = activeInHierarchy;
			if (!before && after) Engine.Activate(this);
			else if (before && !after) Engine.Deactivate(this);
		}

		internal override void MarkDestroy()
		{
			destroyCalled = true;
			foreach (Component c in components) c.destroyCalled = true;
			foreach (Transform child in transform.children) child.gameObject.MarkDestroy();
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>()
		{
			foreach (T c in GetComponentsInChildren<T>()) return c;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, list, includeInactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			foreach (var attr in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type required in ((RequireComponent)attr).types)
					if (GetComponent(required) == null) AddComponent(required);
			if (activeInHierarchy && Engine.building == 0 && Engine.IsLive(this)) Engine.ActivateComponent(c);
			return c;
		}

		/// <summary>The old form that names the class; the game's own classes are looked up by name.</summary>
		public Component AddComponent(string className)
		{
			Type type = null;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				type = a.GetType(className) ?? a.GetType("UnityEngine." + className);
				if (type != null) break;
			}
			return AddComponent(type);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour mb && !mb.destroyCalled && Engine.FindMethod(c.GetType(), methodName) != null) {
					received = true;
					Engine.Call(c, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>
		/// Compares the whole name only, so a name containing '/' is not walked as a hierarchy path
		/// the way Unity does.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (Engine.IsLive(go) && !go.destroyCalled && go.activeInHierarchy && go.name == name) return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null here, and an empty array in FindGameObjectsWithTag,
		/// unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (Engine.IsLive(go) && !go.destroyCalled && go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => Engine.IsLive(go) && !go.destroyCalled && go.activeInHierarchy && go.tag == tag).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		/// <summary>
		/// Returns the 2D collider here, whereas Unity's obsolete collider shortcut is typed as the
		/// 3D Collider.
		/// </summary>
		public Collider2D collider { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override string GetName() { return gameObject.name; }
		internal override void SetName(string value) { gameObject.name = value; }
		internal override bool Alive { get { return !isDestroyed && !gameObject.isDestroyed; } }

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider { get { return gameObject.collider; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		/// <summary>Per-frame work of the engine's own components (physics, animation, sound).</summary>
		internal virtual void Tick() { }

		/// <summary>Copies this component's own state onto its copy; references are remapped by the cloner.</summary>
		internal virtual void CopyTo(Component copy, Func<object, object> remap) { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool enabledRaw { set { _enabled = value; } }
		public bool enabled
		{
			get { return _enabled; }
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour && Engine.building == 0 && Engine.IsLive(gameObject)) {
					if (value) Engine.ActivateComponent(this); else Engine.DisableComponent(this);
				}
			}
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
