// Stand-in for UnityEngine (Unity 4): the immediate-mode GUI (recorded for the host), styles, skins, textures and fonts.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Font : Object { }

	public class RectOffset
	{
		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public string name { get; set; } = "";
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();
		public Font font { get; set; }
		public RectOffset overflow { get; set; } = new RectOffset();
	}

	public class GUISkin : Object
	{
		public GUIStyle horizontalScrollbar { get; set; } = new GUIStyle();
		public GUIStyle horizontalScrollbarThumb { get; set; } = new GUIStyle();
	}

	// Draw calls are recorded in screen coordinates (origin top-left) after groups and scroll views, clipped to
	// them and to the screen; what is wholly clipped away is neither recorded nor clickable.
	public static class GUI
	{
		public sealed class Record
		{
			public string kind, text, style, background;
			public Rect rect;
			public Rect uv; // texture coordinates of a "Texture" record (0,0,1,1 for DrawTexture)
		}

		public static List<Record> records = new List<Record>();

		static GUISkin defaultSkin = new GUISkin(), current;
		static readonly Stack<(Vector2, Rect)> stack = new Stack<(Vector2, Rect)>();
		static Vector2 origin;
		static Rect clip;

		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }

		// Never null: null restores the default skin.
		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		// Before each behaviour's OnGUI, as Unity resets its global GUI state.
		internal static void BeginScript()
		{
			stack.Clear();
			origin = Vector2.zero;
			clip = new Rect(0, 0, Screen.width, Screen.height);
			current = null;
			color = Color.white;
		}

		internal static void Reset()
		{
			records.Clear();
			defaultSkin = new GUISkin();
			depth = 0;
			BeginScript();
		}

		static bool Draw(string kind, Rect r, string text, GUIStyle style, Texture image, Rect uv, out Rect visible)
		{
			visible = new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height).Intersect(clip);
			if (visible.width <= 0 || visible.height <= 0) return false;
			Object bg = (Object)image ?? style?.normal?.background;
			records.Add(new Record { kind = kind, rect = visible, text = text ?? "", style = style?.name ?? "", background = bg ? bg.name ?? "" : "", uv = uv });
			return true;
		}

		// True on the frame the mouse button is released, if the press and the release both lie in the visible rect.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (!Draw("Button", position, text, style, null, default, out var v) || !Input.GetMouseButtonUp(0)) return false;
			Vector3 p = Input.pressPosition, m = Input.mousePosition;
			return v.Contains(p.x, Screen.height - p.y) && v.Contains(m.x, Screen.height - m.y);
		}

		public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style, null, default, out _);
		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, style, null, default, out _);
		public static void DrawTexture(Rect position, Texture image) => Draw("Texture", position, "", null, image, new Rect(0, 0, 1, 1), out _);
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) => Draw("Texture", position, "", null, image, texCoords, out _);

		public static void BeginGroup(Rect position)
		{
			var s = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
			stack.Push((origin, clip));
			origin = new Vector2(s.x, s.y);
			clip = clip.Intersect(s);
		}

		public static void EndGroup() => (origin, clip) = stack.Pop();

		// Content point p is drawn at position.xy + (p - viewRect.xy - scrollPosition), clipped to position.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Mathf.Max(0, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Mathf.Max(0, viewRect.height - position.height));
			BeginGroup(position);
			origin -= new Vector2(viewRect.x, viewRect.y) + scrollPosition;
			return scrollPosition;
		}

		public static void EndScrollView() => EndGroup();
	}
}
