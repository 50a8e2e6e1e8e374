/*
 * Turns typed command lines into engine actions and returns the text gathered meanwhile. Start
 * must run first: it resets the engine, sends engine logs to Log and standard error and prints
 * into the output buffer, registers the scene builders, builds the named scene and runs one frame.
 * Run strips comments, dispatches on the first word and then normally runs one more frame. Drawn
 * and Tappable decide what Show lists and what Find, Tap and Drag accept; Press, Mouse and Drag
 * call mouse methods on the MonoBehaviours that define them. Once Quit is true, Run returns empty
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the typed commands against the engine stand-in: after each command one frame runs.
/// `show`, `click TARGET`, `drag TARGET DY`, `key escape`, `wait SECONDS`, `where TARGET`, `quit`.
/// </summary>
public class Runner
{
	/// <summary>
	/// Run clears this buffer on entry, so anything printed during Start's first frame is dropped
	/// before the first command's text is returned.
	/// </summary>
	readonly StringBuilder output = new StringBuilder();
	public readonly List<string> Log = new List<string>();
	bool stopped;

	public bool Quit { get { return stopped || Engine.quitRequested; } }

	public void Start(string scene, Action beforeFirstFrame = null)
	{
		Engine.Reset();
		Engine.log = s => { Log.Add(s); Console.Error.WriteLine(s); };
		Engine.print = s => output.AppendLine(s);
		Scenes.Register();
		Engine.Build(scene);
		// The callback runs after the scene is built but before the first Engine.Frame.
		beforeFirstFrame?.Invoke();
		Engine.Frame();
	}

	/// <summary>Ends the run as the player does on quit: objects destroyed, PlayerPrefs saved.</summary>
	public void Stop()
	{
		// Run calls Stop when the engine asks to quit, and Program.Main calls it again after its
		// loop; the second call returns here.
		if (stopped) return;
		stopped = true;
		Engine.Shutdown();
	}

	public string Run(string line)
	{
		output.Clear();
		// A '#' begins a comment only at the start of the line or after whitespace, so "click
		// Star#2" keeps its index for Find, while "click Star # note" becomes "click Star".
		string command = System.Text.RegularExpressions.Regex.Replace(line, @"(^|\s)#.*", "").Trim();
		if (command.Length == 0 || Quit) return "";
		string verb = command.Split(' ')[0];
		string rest = command.Substring(verb.Length).Trim();
		switch (verb) {
		case "show":
			Show();
			break;
		case "click":
			Click(rest);
			break;
		case "drag":
			// The last space splits target from distance, so a target may contain spaces: "drag
			// Back Button 200" drags "Back Button" by 200.
			int cut = rest.LastIndexOf(' ');
			Drag(rest.Substring(0, cut), float.Parse(rest.Substring(cut + 1), CultureInfo.InvariantCulture));
			break;
		case "key":
			if (rest == "escape") Input.PressKey(KeyCode.Escape);
			else output.AppendLine("unknown key " + rest);
			break;
		case "wait":
			// Seconds become steps of Engine.FixedStep. The loop starts at 1 because the frame
			// after the switch adds the last one: with a step of 0.02, "wait 1" gives 50 frames in
			// all.
			int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.FixedStep);
			for (int i = 1; i < frames && !Quit; i++) Engine.Frame();
			break;
		case "where":
			GameObject target = Find(rest);
			if (target != null) output.AppendLine(rest + " " + target.transform.position);
			break;
		case "quit":
			Application.Quit();
			break;
		default:
			output.AppendLine("unknown command " + verb);
			return output.ToString();
		}
		// Each recognised command ends with one frame unless a quit is pending. Unknown commands
		// returned above without a frame.
		if (!Quit) Engine.Frame();
		if (Engine.quitRequested) Stop();
		return output.ToString();
	}

	/// <summary>Active, inside the camera's view (by its renderer, else its box collider), not in an Animator hide state, and not switched off.</summary>
	public static bool Drawn(GameObject go)
	{
		// Templates and objects that are pending destruction count as not drawn, even when they
		// are active.
		if (go.isDestroyed || go.destroyCalled || !go.activeInHierarchy || !Engine.IsLive(go)) return false;
		// An enabled Animator in a hide state on the object or on any ancestor hides it.
		for (Transform t = go.transform; t != null; t = t.parent) {
			Animator anim = t.GetComponent<Animator>();
			if (anim != null && anim.enabled && anim.Hidden) return false;
		}
		Renderer r = go.GetComponent<Renderer>();
		if (r != null && !r.enabled) return false;
		Graphic g = go.GetComponent<Graphic>();
		// A Graphic whose alpha is at or below 0.01 counts as invisible.
		if (g != null && (!g.enabled || g.color.a <= 0.01f)) return false;
		Camera cam = Camera.main;
		if (cam == null) return true;
		Vector3 c = cam.transform.position;
		BoxCollider2D box = go.GetComponent<BoxCollider2D>();
		// Bounds are taken from the renderer, else the box collider, else a zero-size point. The
		// object counts as drawn if they overlap the view, whose half height is orthographicSize.
		// An edge that only touches the view still counts.
		Bounds b = r != null ? r.bounds : box != null ? box.Bounds : new Bounds(go.transform.position, Vector3.zero);
		return b.max.x >= c.x - cam.HalfWidth && b.min.x <= c.x + cam.HalfWidth
			&& b.max.y >= c.y - cam.orthographicSize && b.min.y <= c.y + cam.orthographicSize;
	}

	static bool Tappable(GameObject go)
	{
		Collider2D col = go.GetComponent<Collider2D>();
		// An object counts as tappable only if it has an enabled Collider2D and at least one
		// enabled script that defines OnMouseDown or OnMouseUp.
		return col != null && col.enabled && go.GetComponents<MonoBehaviour>().Any(m => m.enabled &&
			(Engine.FindMethod(m.GetType(), "OnMouseDown") != null || Engine.FindMethod(m.GetType(), "OnMouseUp") != null));
	}

	/// <summary>One line an object that shows text, takes a tap or plays a sound; then the OnGUI labels.</summary>
	void Show()
	{
		foreach (GameObject go in Engine.objects.ToArray()) {
			if (!Drawn(go)) continue;
			var parts = new List<string>();
			Text text = go.GetComponent<Text>();
			if (text != null && !string.IsNullOrEmpty(text.text)) parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
			Button button = go.GetComponent<Button>();
			if (button != null && button.enabled) parts.Add(button.interactable ? "[button]" : "[disabled]");
			if (Tappable(go)) parts.Add("[tap]");
			AudioSource[] sources = go.GetComponents<AudioSource>();
			for (int i = 0; i < sources.Length; i++)
				if (sources[i].isPlaying && sources[i].volume > 0) parts.Add("[sound " + SoundName(go, i) + "]");
			if (parts.Count > 0) output.AppendLine(go.name + " " + string.Join(" ", parts));
		}
		foreach (string label in GUI.drawn) output.AppendLine("gui: " + label.Replace("\n", "\\n"));
	}

	static string SoundName(GameObject go, int index)
	{
		return go.GetComponent<SoundManager>() != null ? ((SoundManager.SOUND_TYPE)index).ToString() : index.ToString();
	}

	/// <summary>A drawn object by name, else by the text it shows; "NAME#2" takes the second match.</summary>
	public GameObject Find(string target)
	{
		int nth = 1;
		int hash = target.LastIndexOf('#');
		// The index is split off only when '#' is not the first character and a number follows it.
		// "Star#3" takes the third drawn Star, while "Star#x" is searched for as it stands.
		if (hash > 0 && int.TryParse(target.Substring(hash + 1), out int n)) { nth = n; target = target.Substring(0, hash); }
		var drawn = Engine.objects.Where(Drawn).ToList();
		var matches = drawn.Where(go => go.name == target).ToList();
		// Text is used as a match only when no drawn object has the name. Matches come in
		// Engine.objects order.
		if (matches.Count == 0)
			matches = drawn.Where(go => go.GetComponent<Text>() != null && go.GetComponent<Text>().text == target).ToList();
		if (matches.Count < nth) {
			output.AppendLine("no " + target + " drawn");
			return null;
		}
		return matches[nth - 1];
	}

	void Click(string target)
	{
		// OnGUI buttons are found by the label "TARGET [button]" in GUI.drawn. Setting GUI.tapped
		// leaves the press for the frame that Run runs next.
		if (GUI.drawn.Contains(target + " [button]")) {
			GUI.tapped = target;
			return;
		}
		GameObject go = Find(target);
		if (go == null) return;
		Tap(go);
	}

	/// <summary>A tap on the object or, for a label, on the button or collider that holds it.</summary>
	public void Tap(GameObject go)
	{
		Transform t = go.transform;
		while (t != null && t.GetComponent<Button>() == null && !Tappable(t.gameObject)) t = t.parent;
		if (t == null) { output.AppendLine(go.name + " takes no tap"); return; }
		go = t.gameObject;
		// The collider path sends down, then one frame, then up and up-as-button. An object that
		// has both a collider and a Button gets both kinds of tap.
		if (Tappable(go)) {
			Press(go);
			Engine.Frame();
			Mouse(go, "OnMouseUp");
			Mouse(go, "OnMouseUpAsButton");
		}
		Button button = go.GetComponent<Button>();
		if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
	}

	void Press(GameObject go)
	{
		BoxCollider2D box = go.GetComponent<BoxCollider2D>();
		// The pointer goes to the collider's centre in screen coordinates, so scripts that read
		// Input.mousePosition see the tap point.
		Vector3 at = box != null ? box.Bounds.center : go.transform.position;
		Input.mousePosition = Camera.main.WorldToScreenPoint(at);
		Mouse(go, "OnMouseDown");
	}

	static void Mouse(GameObject go, string message)
	{
		foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
			if (m.enabled && !m.destroyCalled && Engine.FindMethod(m.GetType(), message) != null) Engine.Call(m, message);
	}

	/// <summary>Presses on the object, moves dy pixels up over five frames, holds still for four, releases.</summary>
	void Drag(string target, float dy)
	{
		GameObject go = Find(target);
		if (go == null) return;
		ScrollRect scroll = null;
		for (Transform t = go.transform; t != null && scroll == null; t = t.parent) scroll = t.GetComponent<ScrollRect>();
		if (scroll == null && go.GetComponent<Collider2D>() == null) { output.AppendLine(target + " takes no drag"); return; }
		Press(go);
		// Each of five frames moves the pointer by dy/5; "drag X 100" moves 20 pixels a frame, and
		// any ScrollRect receives the same step. Four still frames and a final frame follow, so
		// the drag takes 10 frames before Run adds its own.
		for (int i = 0; i < 5; i++) {
			Engine.Frame();
			Input.mousePosition += new Vector3(0, dy / 5, 0);
			Mouse(go, "OnMouseDrag");
			if (scroll != null && scroll.enabled) scroll.OnDrag(dy / 5);
		}
		for (int i = 0; i < 4; i++) {
			Engine.Frame();
			Mouse(go, "OnMouseDrag");
		}
		Engine.Frame();
		Mouse(go, "OnMouseUp");
	}
}
