// A plain stand-in for Unity's immediate GUI: nothing is drawn; each control is recorded with its kind,
// rect and text, and that record is the screen.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		internal struct Control {
			public string kind, text;
			public Rect rect;
		}

		internal static List<Control> drawn = new List<Control>();
		internal static float[] click;
		internal static string typed;
		static readonly GUISkin standard = new GUISkin();
		static GUISkin current;
		static float left, top;

		// Null gives the default skin.
		public static GUISkin skin { get { return current ?? standard; } set { current = value; } }

		static Rect Draw(string kind, Rect r, string text) {
			r.x += left;
			r.y += top;
			drawn.Add(new Control { kind = kind, rect = r, text = text });
			return r;
		}

		public static void Label(Rect r, string text) { Draw("label", r, text); }
		public static void Box(Rect r, string text) { Draw("box", r, text); }

		// A click goes to the first button that holds it, and to no later one.
		public static bool Button(Rect r, string text) {
			r = Draw("button", r, text);
			if (click == null || !r.Contains(click[0], click[1]))
				return false;
			click = null;
			return true;
		}

		public static string TextField(Rect r, string text, int maxLength) {
			if (typed != null) {
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
			}
			Draw("textfield", r, text);
			return text;
		}

		// The window's controls are placed relative to it.
		public static Rect Window(int id, Rect r, WindowFunction func, string title) {
			Draw("window", r, title);
			left += r.x;
			top += r.y;
			func(id);
			left -= r.x;
			top -= r.y;
			return r;
		}
	}
}
