// Plain stand-in of the Unity engine (namespace UnityEngine): immediate-mode GUI.
// Nothing is rendered: each draw is recorded (text or texture name and its screen rect) for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { alignment = other.alignment; wordWrap = other.wordWrap; }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(1, 1, 1)) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), new Vector3(1, 1, 1))
				* Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, new Vector3(1, 1, 1)) * GUI.matrix;
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static readonly Stack<Vector2> scrollOffsets = new Stack<Vector2>();

		static Rect ToScreen(Rect r)
		{
			foreach (Vector2 o in scrollOffsets) { r.x += o.x; r.y += o.y; }
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint(new Vector3(r.xMax, r.yMax, 0));
			return new Rect(System.Math.Min(a.x, b.x), System.Math.Min(a.y, b.y), System.Math.Abs(b.x - a.x), System.Math.Abs(b.y - a.y));
		}
		internal static void ResetFrame() { matrix = Matrix4x4.identity; scrollOffsets.Clear(); }

		public static void DrawTexture(Rect r, Texture t) { EngineHost.Record("tex", t == null ? "(none)" : t.name, ToScreen(r)); }
		/// <summary>
		/// ScaleMode, alpha blending and aspect are ignored and the whole rect is recorded, while
		/// Unity fits the image inside the rect by the scale mode.
		/// </summary>
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) { DrawTexture(r, t); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha) { DrawTexture(r, t); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha, float aspect) { DrawTexture(r, t); }
		public static void Label(Rect r, string text) { EngineHost.Record("text", text, ToScreen(r)); }
		public static void Label(Rect r, string text, GUIStyle style) { Label(r, text); }
		/// <summary>
		/// Gives back the text unchanged, while Unity returns the text as edited by keyboard input
		/// in this frame.
		/// </summary>
		public static string TextField(Rect r, string text)
		{
			EngineHost.Record("field", text, ToScreen(r));
			return text;
		}
		public static Vector2 BeginScrollView(Rect pos, Vector2 scroll, Rect view, bool h, bool v)
		{
			scrollOffsets.Push(new Vector2(pos.x - scroll.x, pos.y - scroll.y));
			return scroll;
		}
		public static void EndScrollView() { if (scrollOffsets.Count > 0) scrollOffsets.Pop(); }
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect r, Texture t, Rect source, int l, int ri, int top, int bottom) { GUI.DrawTexture(r, t); }
	}
}
