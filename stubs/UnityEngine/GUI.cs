// Stand-in for the engine's immediate-mode GUI: labels and buttons drawn in OnGUI are recorded for
// the host's report, and a button returns true in the frame after the host taps its text.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUIStyle { }

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		internal static List<string> drawn = new List<string>();
		static List<string> current = new List<string>();
		internal static string tapped;
		static string tapping;
		public static Matrix4x4 matrix;
		public static Color color;

		internal static void Clear() { drawn.Clear(); current.Clear(); tapped = tapping = null; }
		internal static void BeginFrame() { current = new List<string>(); tapping = tapped; tapped = null; }
		internal static void EndFrame() { drawn = current; tapping = null; }
		internal static void Label(string text) { current.Add(text); }
		internal static bool Button(string text)
		{
			current.Add(text + " [button]");
			return text == tapping;
		}

		public static bool Button(Rect position, string text) { return Button(text); }
		public static void Box(Rect position, string text) { if (!string.IsNullOrEmpty(text)) Label(text); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }
		/// <summary>
		/// The position passed in comes back unchanged because nothing scrolls in this stub, unlike
		/// Unity, which returns the position after the user scrolls.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { }
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(text); }
		public static void Label(string text, string style, params GUILayoutOption[] options) { GUI.Label(text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(text); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
