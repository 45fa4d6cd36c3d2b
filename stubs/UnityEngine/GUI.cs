// Stand-in for Unity 4's immediate-mode GUI (UnityEngine.GUI). It draws nothing: it records each
// label and button with its on-screen rect, hands the host's tap to the first button, in drawing
// order, whose visible rect holds it, and moves the scroll view that holds the host's scroll point.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A label or button as a screen would show it.
	/// </summary>
	public class GUIRecord
	{
		public string kind;

		public string text;

		public Rect rect;

		public override string ToString()
		{
			return string.Format("{0} \"{1}\" {2}", kind, text.Replace("\n", "\\n"), rect);
		}
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		/// <summary>
		/// Set by the host: the tap of this frame, in screen pixels from the top left.
		/// </summary>
		public static Vector2? tap;

		/// <summary>
		/// Set by the host: a scroll of this frame, by scrollDelta pixels at scrollPoint.
		/// </summary>
		public static Vector2 scrollPoint;

		public static float scrollDelta;

		/// <summary>
		/// What was drawn since the host last cleared it.
		/// </summary>
		public static readonly List<GUIRecord> drawn = new List<GUIRecord>();

		/// <summary>
		/// The open groups and scroll views: where their content starts on screen, and what of the
		/// screen they let show.
		/// </summary>
		private static readonly Stack<KeyValuePair<Vector2, Rect>> areas = new Stack<KeyValuePair<Vector2, Rect>>();

		private static Vector2 Origin
		{
			get { return areas.Count > 0 ? areas.Peek().Key : new Vector2(0, 0); }
		}

		private static Rect Clip
		{
			get { return areas.Count > 0 ? areas.Peek().Value : new Rect(0, 0, Screen.width, Screen.height); }
		}

		public static void BeginGroup(Rect position)
		{
			Rect onScreen = OnScreen(position);
			areas.Push(new KeyValuePair<Vector2, Rect>(new Vector2(onScreen.x, onScreen.y), Intersect(Clip, onScreen)));
		}

		public static void EndGroup()
		{
			areas.Pop();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Rect onScreen = OnScreen(position);
			Rect clip = Intersect(Clip, onScreen);
			if (scrollDelta != 0 && clip.Contains(scrollPoint))
			{
				scrollPosition.y = Math.Max(0, Math.Min(viewRect.height - position.height, scrollPosition.y + scrollDelta));
				scrollDelta = 0;
			}
			areas.Push(new KeyValuePair<Vector2, Rect>(new Vector2(onScreen.x - scrollPosition.x, onScreen.y - scrollPosition.y), clip));
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			areas.Pop();
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, skin.button);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect visible = Record("button", position, text, style);
			if (tap == null || !visible.Contains(tap.Value))
				return false;
			tap = null;
			return true;
		}

		public static void Label(Rect position, string text)
		{
			Label(position, text, skin.label);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label", position, text, style);
		}

		/// <summary>
		/// Records what shows of it; a button without text is named by its background.
		/// </summary>
		private static Rect Record(string kind, Rect position, string text, GUIStyle style)
		{
			Rect onScreen = OnScreen(position);
			Rect visible = Intersect(Clip, onScreen);
			if (text == string.Empty && style.normal.background != null)
				text = "[" + style.normal.background.name + "]";
			if (visible.width > 0 && visible.height > 0)
				drawn.Add(new GUIRecord { kind = kind, text = text, rect = onScreen });
			return visible;
		}

		private static Rect OnScreen(Rect rect)
		{
			return new Rect(rect.x + Origin.x, rect.y + Origin.y, rect.width, rect.height);
		}

		private static Rect Intersect(Rect a, Rect b)
		{
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Max(0, Math.Min(a.x + a.width, b.x + b.width) - x), Math.Max(0, Math.Min(a.y + a.height, b.y + b.height) - y));
		}
	}
}
