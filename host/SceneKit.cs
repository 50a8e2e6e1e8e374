using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What a scene file would hold, built in code: objects with their components and field values.
/// Positions are world units (camera view 15.36 x 20.48 around the origin); a child's are local.
/// </summary>
public static class Kit
{
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name, true);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A prefab: a template that is not live until instantiated.</summary>
	public static GameObject Prefab(string name)
	{
		GameObject go = Obj(name);
		go.isTemplate = true;
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static Text Label(Transform parent, string name, string text, float x = 0, float y = 0)
	{
		Text t = Obj(name, parent, x, y).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Image Picture(Transform parent, string name, float x = 0, float y = 0)
	{
		return Obj(name, parent, x, y).AddComponent<Image>();
	}

	/// <summary>An Image with a Button, its label in a child "Text"; onClick wired to the given method.</summary>
	public static Button Btn(Transform parent, string name, string text, UnityAction onClick, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		if (onClick != null) b.onClick.AddListener(onClick);
		if (text != null) Label(go.transform, "Text", text);
		return b;
	}

	/// <summary>Placeholder art of a given pixel size (100 pixels a unit), as a sprite asset of the scene.</summary>
	public static UnityEngine.Sprite Art(string name, int width, int height)
	{
		return UnityEngine.Sprite.Create(new Texture2D(name, width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f), 100);
	}

	public static SpriteRenderer Sprite(Transform parent, string name, float x = 0, float y = 0, float z = 0)
	{
		return Obj(name, parent, x, y, z).AddComponent<SpriteRenderer>();
	}

	/// <summary>The part of an animator controller asset the scripts read: trigger -> state, and the states that hide.</summary>
	public static Animator Anim(GameObject go, string state, string[] hideStates, params string[] triggerThenState)
	{
		Animator a = go.AddComponent<Animator>();
		a.state = state;
		foreach (string h in hideStates) a.hideStates.Add(h);
		for (int i = 0; i + 1 < triggerThenState.Length; i += 2) a.transitions[triggerThenState[i]] = triggerThenState[i + 1];
		return a;
	}
}
