// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Nothing is rendered; what
// OnGUI draws in a frame is recorded in GUI.drawn, for the host's show.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>What was drawn in the last frame's OnGUI.</summary>
		public static readonly List<string> drawn = new List<string>();

		public static void Box(Rect position, GUIContent content, GUIStyle style)
		{
			drawn.Add("Box " + position + " " + style.normal.background?.uploaded[0]);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add("Label " + position + " \"" + text + "\" size " + style.fontSize + " " + style.normal.textColor + " " + style.alignment);
		}
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();

		public Font font;

		public int fontSize;

		public TextAnchor alignment;
	}

	public class GUIStyleState
	{
		public Texture2D background;

		public Color textColor;
	}

	public class GUIContent
	{
		public static readonly GUIContent none = new GUIContent();
	}
}
