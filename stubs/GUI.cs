// Stand-in for the engine's scripting API (UnityEngine): the immediate-mode GUI. Each OnGUI pass
// records what it draws in GUI.items; GUI.click is the host's click on a button or toolbar entry.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public class GUIStyle
	{
		public string name = "";
		/// <summary>
		/// Unity's conversion looks the name up in the current skin; this stub makes a new style
		/// that carries only the name.
		/// </summary>
		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	public struct GuiItem
	{
		public string kind, text, style;
		public Rect rect;
		public override string ToString() => kind + " \"" + text + "\"" + (style == "" ? "" : " [" + style + "]") + " " + rect;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static Color color = Color.white;
		public static readonly List<GuiItem> items = new List<GuiItem>();
		// The style or text of the button or toolbar entry that the host clicked.
		public static string click;

		internal static void Clear()
		{
			items.Clear();
			click = null;
			skin = null;
			color = Color.white;
		}

		static void Draw(string kind, Rect rect, string text, GUIStyle style) =>
			items.Add(new GuiItem { kind = kind, rect = rect, text = text, style = style?.name ?? "" });

		static bool Clicked(string name)
		{
			if (click == null || click != name) return false;
			click = null;
			return true;
		}

		public static void Box(Rect position, string text) => Draw("Box", position, text, null);
		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, style);
		public static void Label(Rect position, string text) => Draw("Label", position, text, null);
		public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style);
		public static void Label(Rect position, Texture image) => Draw("Label", position, image?.name ?? "", null);

		public static void DrawTexture(Rect position, Texture image) =>
			Draw("Texture", position, (image?.name ?? "") + " alpha " + color.a.ToString("0.0"), null);

		public static bool Button(Rect position, string text) => Button(position, text, null);

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, text, style);
			return Clicked(text) || style != null && Clicked(style.name);
		}

		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			Draw("Toolbar", position, string.Join("|", texts), null);
			for (int i = 0; i < texts.Length; i++)
				if (Clicked(texts[i])) return i;
			return selected;
		}
	}
}
