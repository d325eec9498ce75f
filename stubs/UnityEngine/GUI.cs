// Stand-in for the Unity engine's immediate-mode GUI: every call is recorded in the frame's draw
// list, and a pending touch clicks the first button (or moves the first slider) whose rect holds it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIContent
	{
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public float fixedWidth;

		/// <summary>An estimate: no font is rendered here.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			int size = fontSize > 0 ? fontSize : 12;
			return new Vector2(content.text.Length * size * 0.6f, size * 1.2f);
		}
	}

	public class GUISkin
	{
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}

	/// <summary>One recorded GUI call: kind (button, label, texture, slider), rect (origin top-left) and what it shows.</summary>
	public class DrawnElement
	{
		public string kind, text;
		public Rect rect;
	}

	public static class GUI
	{
		public static int depth;
		public static GUISkin skin = new GUISkin();

		internal static List<DrawnElement> drawn = new List<DrawnElement>();
		/// <summary>The touch this frame's GUI may still take, in GUI coordinates.</summary>
		internal static Vector2? click;

		private static string show(string text, Texture image, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(text)) return text;
			Texture t = image ?? style?.normal.background;
			return t == null ? "" : "[" + t.name + "]";
		}

		private static bool record(string kind, Rect rect, string text, bool clickable)
		{
			drawn.Add(new DrawnElement { kind = kind, rect = rect, text = text });
			if (!clickable || click == null || !rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static bool Button(Rect position, string text, GUIStyle style) { return record("button", position, show(text, null, style), true); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return record("button", position, show(null, image, style), true); }

		public static void Label(Rect position, string text, GUIStyle style) { record("label", position, show(text, null, style), false); }
		public static void Label(Rect position, string text) { Label(position, text, null); }
		public static void Label(Rect position, Texture image) { record("label", position, show(null, image, null), false); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			record("texture", position, show(null, image, null), false);
		}

		/// <summary>A touch on the slider takes the value at that x.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Vector2? at = click;
			if (record("slider", position, "", true)) {
				value = leftValue + (rightValue - leftValue) * Mathf.Clamp01((at.Value.x - position.x) / position.width);
			}
			drawn[drawn.Count - 1].text = value.ToString("0");
			return value;
		}
	}
}
