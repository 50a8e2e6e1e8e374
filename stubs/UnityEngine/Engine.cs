// Stand-in for the game engine's player loop: it holds the live objects, sends the lifecycle
// messages, runs coroutines and Invoke, destroys at frame end and loads scenes. Internal: only the
// host and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const float FixedStep = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<KeyValuePair<float, Object>> delayedDestroys = new List<KeyValuePair<float, Object>>();
		internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		internal static int building;
		internal static int frame;
		internal static float time;
		internal static string pendingScene;
		internal static string currentScene;
		internal static bool quitRequested;
		internal static Action<string> log = s => Console.Error.WriteLine(s);
		internal static Action<string> print = s => Console.WriteLine(s);
		static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Clears every object and clock so a new run starts from nothing.</summary>
		internal static void Reset()
		{
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); delayedDestroys.Clear();
			pendingStart.Clear(); building = 0; frame = 0; time = 0; pendingScene = null; currentScene = null;
			quitRequested = false; Input.Clear(); GUI.Clear(); PlayerPrefs.Load();
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			var key = (type, name);
			if (methodCache.TryGetValue(key, out var found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name) { found = m; break; }
				}
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		internal static bool IsLive(GameObject go)
		{
			return !go.isDestroyed && !go.Root.isTemplate;
		}

		/// <summary>Calls a message on a component; an exception is logged and the frame goes on.</summary>
		internal static object Call(Component c, string name, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return null;
			object[] actual = m.GetParameters().Length == 0 ? null : args;
			if (actual != null && actual.Length != m.GetParameters().Length) {
				actual = new object[m.GetParameters().Length];
				Array.Copy(args, actual, Math.Min(args.Length, actual.Length));
			}
			try {
				object result = m.Invoke(c, actual);
				if (result is IEnumerator e && c is MonoBehaviour mb && (name == "Start" || name == "OnMouseDown" || name == "OnMouseUp"))
					mb.StartCoroutine(e);
				return result;
			} catch (TargetInvocationException ex) {
				LogException(ex.InnerException ?? ex);
			} catch (Exception ex) {
				LogException(ex);
			}
			return null;
		}

		internal static void LogException(Exception ex)
		{
			log("Exception: " + ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}

		internal static void Message(Component c, string name)
		{
			if (c is MonoBehaviour mb && !mb.destroyCalled && FindMethod(c.GetType(), name) != null) Call(c, name);
		}

		/// <summary>Awake (once), OnEnable and a pending Start for each component of an object that has just become active.</summary>
		internal static void Activate(GameObject go)
		{
			ForEachActive(go, ActivateComponent);
		}

		/// <summary>Each component of a live object and of its active children, outside a build.</summary>
		static void ForEachActive(GameObject go, Action<Component> each)
		{
			if (building > 0 || !IsLive(go)) return;
			foreach (Component c in go.components.ToArray()) each(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ForEachActive(child.gameObject, each);
		}

		internal static void ActivateComponent(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.destroyCalled || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken) {
				mb.awoken = true;
				Message(mb, "Awake");
			}
			if (mb.enabled && !mb.enabledSent && !mb.destroyCalled && mb.gameObject.activeInHierarchy) {
				mb.enabledSent = true;
				Message(mb, "OnEnable");
				if (!mb.started && !pendingStart.Contains(mb)) pendingStart.Add(mb);
			}
		}

		internal static void Deactivate(GameObject go)
		{
			ForEachActive(go, DeactivateComponent);
		}

		internal static void DeactivateComponent(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			coroutines.RemoveAll(co => co.owner == mb);
			DisableComponent(mb);
		}

		internal static void DisableComponent(Component c)
		{
			if (c is MonoBehaviour mb && mb.enabledSent) {
				mb.enabledSent = false;
				Message(mb, "OnDisable");
			}
		}

		/// <summary>Wakes every live active object created while a scene or prefab was being built.</summary>
		internal static void Wake()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && go.activeSelf && IsLive(go)) Activate(go);
		}

		internal static void Build(string scene)
		{
			if (!sceneBuilders.TryGetValue(scene, out Action builder)) {
				log("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			currentScene = scene;
			building++;
			try { builder(); } finally { building--; }
			Wake();
			FlushDestroys();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray()) {
				if (go.isDestroyed || !go.activeInHierarchy || go.Root.isTemplate) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.enabled && !mb.destroyCalled && mb.awoken) yield return mb;
			}
		}

		static void Broadcast(string name)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.gameObject.activeInHierarchy) Message(mb, name);
		}

		/// <summary>One frame of the player loop at the fixed time step.</summary>
		internal static void Frame()
		{
			frame++;
			// Each frame advances time by exactly FixedStep and sends FixedUpdate exactly once,
			// unlike Unity, where frame time varies and FixedUpdate can run zero or several times
			// in one frame.
			time += FixedStep;
			RunStarts();
			foreach (GameObject go in objects.ToArray()) {
				if (go.isDestroyed || !go.activeInHierarchy || go.Root.isTemplate) continue;
				foreach (Component c in go.components.ToArray()) c.Tick();
			}
			Broadcast("FixedUpdate");
			Broadcast("Update");
			RunInvokes();
			RunCoroutines(false);
			RunStarts();
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once per frame here, unlike Unity, which calls it at least twice per
			// frame, once for layout and once for repaint, and again for input events.
			Broadcast("OnGUI");
			GUI.EndFrame();
			RunCoroutines(true);
			for (int i = delayedDestroys.Count - 1; i >= 0; i--) {
				if (delayedDestroys[i].Key <= time + 0.0001f) {
					Object.Destroy(delayedDestroys[i].Value);
					delayedDestroys.RemoveAt(i);
				}
			}
			FlushDestroys();
			Input.EndFrame();
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				DestroyRoots(true);
				Build(scene);
			}
		}

		/// <summary>The player's shutdown: OnApplicationQuit, every object destroyed, PlayerPrefs written.</summary>
		internal static void Shutdown()
		{
			Broadcast("OnApplicationQuit");
			DestroyRoots(false);
			PlayerPrefs.Save();
		}

		/// <summary>Destroys every root object now, but those kept by DontDestroyOnLoad when asked.</summary>
		static void DestroyRoots(bool keepDontDestroy)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !(keepDontDestroy && go.dontDestroy) && !go.isDestroyed) Object.Destroy(go);
			FlushDestroys();
		}

		/// <summary>Start for the behaviours enabled since the last call: at the frame's start, and before LateUpdate for those made during Update.</summary>
		static void RunStarts()
		{
			foreach (MonoBehaviour mb in pendingStart.ToArray()) {
				if (mb.destroyCalled || mb.isDestroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				pendingStart.Remove(mb);
				mb.started = true;
				Message(mb, "Start");
			}
		}

		static void RunInvokes()
		{
			foreach (InvokeCall call in invokes.ToArray()) {
				if (!invokes.Contains(call)) continue;
				if (call.owner.isDestroyed || call.owner.destroyCalled) { invokes.Remove(call); continue; }
				if (call.due > time + 0.0001f) continue;
				if (call.rate > 0) call.due += call.rate; else invokes.Remove(call);
				Call(call.owner, call.method);
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray()) {
				if (!coroutines.Contains(co)) continue;
				if (co.Ready(endOfFrame)) co.Step();
			}
		}

		/// <summary>Destroy takes effect: OnDisable and OnDestroy, then the object equals null.</summary>
		internal static void FlushDestroys()
		{
			while (destroyQueue.Count > 0) {
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (obj.isDestroyed) continue;
				if (obj is GameObject go) DestroyObject(go);
				else if (obj is Component c) DestroyComponent(c);
				else obj.isDestroyed = true;
			}
		}

		static void DestroyObject(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
			foreach (Component c in go.components.ToArray()) DestroyComponent(c);
			go.isDestroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c.isDestroyed) return;
			if (c is MonoBehaviour mb) {
				bool live = IsLive(mb.gameObject);
				if (live && mb.enabledSent) { mb.enabledSent = false; if (FindMethod(mb.GetType(), "OnDisable") != null) Call(mb, "OnDisable"); }
				coroutines.RemoveAll(co => co.owner == mb);
				invokes.RemoveAll(i => i.owner == mb);
				pendingStart.Remove(mb);
				if (live && mb.awoken && FindMethod(mb.GetType(), "OnDestroy") != null) Call(mb, "OnDestroy");
			}
			c.isDestroyed = true;
			c.gameObject.components.Remove(c);
		}
	}

	internal class InvokeCall
	{
		internal MonoBehaviour owner;
		internal string method;
		internal float due;
		internal float rate;
	}
}
