// Stand-in for the engine's UI components (UnityEngine.UI): they keep their values; a Button's
// onClick runs when the host taps it while it is enabled and interactable; a ScrollRect moves its
// content when the host drags on it.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent : ICopyable
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) {
				try { call(); } catch (Exception ex) { Engine.LogException(ex); }
			}
		}

		object ICopyable.CopyWith(Func<object, object> remap)
		{
			var copy = (UnityEvent)MemberwiseClone();
			copy.listeners = new List<UnityAction>();
			foreach (UnityAction call in listeners) copy.listeners.Add((UnityAction)remap(call));
			return copy;
		}
	}
}

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleCenter, MiddleRight }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public sealed class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public TextAnchor alignment;
	}

	public sealed class Image : Graphic
	{
		public Sprite sprite;
		public void SetNativeSize()
		{
			if (sprite != null && transform is RectTransform rt) rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public sealed class Button : Behaviour
	{
		public sealed class ButtonClickedEvent : UnityEvent { }
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public sealed class Outline : Behaviour
	{
		public Color effectColor;
	}

	public sealed class VerticalLayoutGroup : Behaviour { }

	/// <summary>A vertical scroll view: a drag on it, or on anything inside it, moves its content by the drag, clamped at the content's ends.</summary>
	public sealed class ScrollRect : Behaviour
	{
		public RectTransform content;

		internal void OnDrag(float screenDy)
		{
			RectTransform view = (RectTransform)transform;
			float reach = Math.Max(0, (content.rect.height * content.lossyScale.y - view.rect.height * view.lossyScale.y) / 2);
			Vector3 p = content.position;
			float y = p.y + screenDy * 2 * Camera.main.orthographicSize / Screen.height;
			content.position = new Vector3(p.x, Math.Min(Math.Max(y, view.position.y - reach), view.position.y + reach), p.z);
		}
	}
}
