// A stand-in for the Unity engine's immediate-mode GUI. Nothing is painted: every control is
// recorded for the frame with its place on screen, and clicks and held pointers are hit-tested.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleCenter }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public Vector2 contentOffset;
	}

	public class GUISkin : Object { }

	// Gui builds one but draws nothing with it.
	public class GUIContent
	{
		public GUIContent(string text, Texture image) { }
	}

	public enum EventType { Layout, Repaint }

	// The event an OnGUI pass handles: the input pass is a Layout, the recorded pass the Repaint.
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	/// <summary>One control drawn in a frame: its rectangle on screen and whether it shows.</summary>
	public class Control
	{
		public string kind, text;
		public Texture image;
		public GUIStyle style;
		public Rect rect;
		public bool visible;
		public override string ToString() => $"{kind} {rect} \"{text}\"" + (image != null ? " [image]" : "");
	}

	public class GUI
	{
		public static GUISkin skin;
		static Vector2 offset;
		static Rect clip;
		static readonly Stack<(Vector2, Rect)> stack = new Stack<(Vector2, Rect)>();

		internal static void BeginFrame()
		{
			offset = Vector2.zero;
			clip = new Rect(0, 0, Screen.width, Screen.height);
			stack.Clear();
			Engine.controls.Clear();
		}

		static Rect Intersect(Rect a, Rect b)
		{
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Max(0, Math.Min(a.xMax, b.xMax) - x), Math.Max(0, Math.Min(a.yMax, b.yMax) - y));
		}

		static Rect Draw(string kind, Rect r, string text, Texture image, GUIStyle style)
		{
			var screen = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			Rect shown = Intersect(screen, clip);
			Engine.controls.Add(new Control { kind = kind, text = text, image = image, style = style, rect = screen, visible = shown.width > 0 && shown.height > 0 });
			return shown;
		}

		// The first control under the pointer takes it; nothing later in the frame sees it.
		static bool Hit(ref Vector2? pointer, Rect shown)
		{
			if (pointer == null || !shown.Contains(pointer.Value))
				return false;
			pointer = null;
			return true;
		}

		public static void Label(Rect position, string text) => Draw("Label", position, text, null, null);
		public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, null, style);
		public static void Label(Rect position, Texture image) => Draw("Label", position, "", image, null);
		public static void Label(Rect position, Texture image, GUIStyle style) => Draw("Label", position, "", image, style);
		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, null, style);
		public static void Box(Rect position, Texture image, GUIStyle style) => Draw("Box", position, "", image, style);
		public static bool Button(Rect position, string text, GUIStyle style) => Hit(ref Engine.click, Draw("Button", position, text, null, style));
		public static bool RepeatButton(Rect position, string text) => RepeatButton(position, text, null);
		public static bool RepeatButton(Rect position, string text, GUIStyle style) => Hit(ref Engine.hold, Draw("RepeatButton", position, text, null, style));

		public static void BeginGroup(Rect position) => BeginGroup(position, null);

		public static void BeginGroup(Rect position, GUIStyle style)
		{
			stack.Push((offset, clip));
			clip = Draw("Group", position, "", null, style);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() => (offset, clip) = stack.Pop();

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) => BeginScrollView(position, scrollPosition, viewRect);

		// The scroll position is kept within the content, as Unity does.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
			stack.Push((offset, clip));
			clip = Draw("ScrollView", position, "", null, null);
			offset = new Vector2(offset.x + position.x + viewRect.x - scrollPosition.x, offset.y + position.y + viewRect.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() => (offset, clip) = stack.Pop();
	}
}
