// Stand-in for the engine's Instantiate: copies a whole hierarchy with its components; references
// into the copied hierarchy point at the copy; lists and arrays are copied, not shared. Scripts keep
// their serialized fields (public or [SerializeField]); private ones start from their initializers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static GameObject Clone(GameObject original)
		{
			return Clone(original, out _);
		}

		internal static GameObject Clone(GameObject original, out Dictionary<object, object> map)
		{
			map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Engine.building++;
			GameObject copy;
			try {
				copy = CopyObjects(original, null, map);
				foreach (var pair in map) {
					if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
				}
				copy.name = original.name + "(Clone)";
				copy.transform.localPosition = original.transform.position;
				copy.transform.localRotation = original.transform.rotation;
				copy.transform.localScale = original.transform.localScale;
			} finally {
				Engine.building--;
			}
			// Awake and OnEnable run here only outside a build, and during a scene build they wait
			// for Engine.Wake, unlike Unity's Instantiate, which calls Awake before it returns.
			if (copy.activeSelf && Engine.building == 0) Engine.Activate(copy);
			return copy;
		}

		static GameObject CopyObjects(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name, original.transform is RectTransform);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			map[original] = copy;
			map[original.transform] = copy.transform;
			if (parent != null) copy.transform.SetParent(parent, false);
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children) CopyObjects(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Transform tf) {
				var tt = (Transform)to;
				tt.localPosition = tf.localPosition;
				tt.localRotation = tf.localRotation;
				tt.localScale = tf.localScale;
				if (tf is RectTransform rf) ((RectTransform)tt).sizeDelta = rf.sizeDelta;
				return;
			}
			bool script = from is MonoBehaviour;
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(Fields)) {
					if (f.IsLiteral || f.IsInitOnly && script) continue;
					if (script && !Serialized(f)) continue;
					f.SetValue(to, Copy(f.GetValue(from), map));
				}
			}
			if (from is Behaviour b) ((Behaviour)to).enabledRaw = b.enabled;
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t)
		{
			// Nested arrays and lists such as int[][] pass as serializable here, unlike Unity,
			// which does not serialize them.
			if (t.IsArray) return SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			return t.Namespace == "UnityEngine" || t.IsSerializable && !t.IsGenericType;
		}

		/// <summary>Objects inside the copied hierarchy map to their copies; lists, arrays and events are copied.</summary>
		internal static object Copy(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Object || value is string || value.GetType().IsValueType) return value;
			if (value is Delegate d) {
				if (d.Target != null && map.TryGetValue(d.Target, out object target))
					return Delegate.CreateDelegate(d.GetType(), target, d.Method);
				return d;
			}
			if (value is Array array) {
				Array result = (Array)array.Clone();
				for (int i = 0; i < result.Length; i++) result.SetValue(Copy(array.GetValue(i), map), i);
				return result;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				var result = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) result.Add(Copy(item, map));
				return result;
			}
			if (value is ICopyable copyable) return copyable.CopyWith(v => Copy(v, map));
			// An instance of a plain [Serializable] class is shared by the original and the copy,
			// unlike Unity's Instantiate, which gives the copy its own instance.
			return value;
		}
	}

	/// <summary>Engine values that hold references (events, animator tables) copy themselves.</summary>
	internal interface ICopyable
	{
		object CopyWith(Func<object, object> remap);
	}
}
