// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUISkin, GUIUtility) and GUITexture:
// nothing is rendered; each frame's draws are kept as text lines, and a host click inside a
// button's rect makes that button return true.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	[Serializable]
	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle("label");
		public GUIStyle button = new GUIStyle("button");
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		static GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }
		public static Color color = Color.white;
		/// <summary>
		/// Stored only, so draws keep call order. Unity orders the OnGUI calls of different scripts
		/// by depth.
		/// </summary>
		public static int depth;

		internal static List<string> draws = new List<string>();
		internal static Vector2? click;
		static Stack<Vector2> groups = new Stack<Vector2>();

		internal static void BeginFrame(Vector2? frameClick)
		{
			draws.Clear();
			groups.Clear();
			click = frameClick;
		}

		static Rect Place(Rect r)
		{
			foreach (Vector2 o in groups) { r.x += o.x; r.y += o.y; }
			return r;
		}

		static void Draw(string kind, string content, Rect r) { draws.Add(kind + " " + content + " " + Place(r)); }
		static string Quote(string text, GUIStyle style) { return "\"" + text + "\"" + (style != null && style.name != "" ? " [" + style.name + "]" : ""); }
		static string Name(Texture t) { return t ? t.name : "(none)"; }

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }
		public static bool Button(Rect position, Texture image) { return Button(position, image, skin.button); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed("Button", Name(image), position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed("Button", Quote(text, style), position); }

		static bool Pressed(string kind, string content, Rect position)
		{
			Draw(kind, content, position);
			Rect r = Place(position);
			if (click.HasValue && r.Contains(click.Value))
			{
				click = null;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text) { Label(position, text, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", Quote(text, style), position); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", Name(image), position); }
		public static void BeginGroup(Rect position) { groups.Push(new Vector2(position.x, position.y)); }
		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }
		internal static void Note(string line) { draws.Add(line); }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Only noted as a text line. Later draws and click tests are not rotated, whereas Unity
		/// rotates them through GUI.matrix.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.Note("Rotate " + angle.ToString("0.##") + " " + pivotPoint); }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>Screen rect: the transform's viewport position and scale plus pixelInset.</summary>
		internal Rect ScreenRect
		{
			get
			{
				Vector3 p = transform.position, s = transform.localScale;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
					s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
			}
		}

		/// <summary>screenPosition has its origin at the bottom left, as Input's positions.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			return ScreenRect.Contains(screenPosition);
		}
	}
}
namespace UnityEngine.UI
{
	public class Text : UnityEngine.Behaviour
	{
		public string text = "";
		public int fontSize;
		public UnityEngine.Color color = UnityEngine.Color.white;
		/// <summary>
		/// Gives the plain Transform; in Unity this is the element's RectTransform.
		/// </summary>
		public UnityEngine.Transform rectTransform { get { return transform; } }
	}
}
