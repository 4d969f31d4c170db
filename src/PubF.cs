using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's shared helpers: VB-style string and number functions, the digit form of UTF-8 used
/// in prefs and on the wire, layout scaling from the 960x640 design, text and texture drawing,
/// button hit tests, silk texture building and the device class.
/// </summary>
public static class PubF
{
	//** Device: 1 and 2 touch (tablet, phone), 3 desktop, 4 web player. 3 until PlatformSetup runs.
	public static int gDevice = 3;
	public static bool gIOSDevice;
	// Saved window size (1 full 800x600, 2 window 1024x768, 3 window 800x600) and detail (1 high, 2 mid, 3 low).
	public static int gDisplaySize = 3;
	public static int gDisplayHML = 1;

	//** Button state: the name that last fired, and the time held on it for isButton's repeat.
	public static string gButUpLastStr = "";
	public static string gButLastStr = "";
	public static float gButInterval;

	/// <summary>
	/// Sets gDevice and gIOSDevice from the platform. Phones and tablets are told apart by the
	/// shorter screen side: 768 pixels or more is a tablet (1), less a phone (2).
	/// </summary>
	public static void PlatformSetup()
	{
		RuntimePlatform p = Application.platform;
		gIOSDevice = (p == RuntimePlatform.IPhonePlayer);
		if (p == RuntimePlatform.IPhonePlayer || p == RuntimePlatform.Android)
			gDevice = (Math.Min(Screen.width, Screen.height) >= 768) ? 1 : 2;
		else if (p == RuntimePlatform.WindowsWebPlayer || p == RuntimePlatform.OSXWebPlayer)
			gDevice = 4;
		else
			gDevice = 3;
	}

	//** Strings

	/// <summary>0-based position of find in s (ordinal), -1 when absent.</summary>
	public static int inStr(string s, string find)
	{
		if (s == null) return -1;
		return s.IndexOf(find, StringComparison.Ordinal);
	}

	/// <summary>
	/// Splits s at the first sep: {before, after}. Without sep it gives {s, ""}; never null.
	/// </summary>
	public static string[] getData(string s, string sep)
	{
		string[] r = new string[2];
		if (s == null) s = "";
		int i = inStr(s, sep);
		if (i < 0) {
			r[0] = s;
			r[1] = "";
		} else {
			r[0] = s.Substring(0, i);
			r[1] = s.Substring(i + sep.Length);
		}
		return r;
	}

	public static int Len(string s)
	{
		return (s == null) ? 0 : s.Length;
	}

	/// <summary>VB Left: the first n characters, the whole string when n is past the end.</summary>
	public static string Left(string s, int n)
	{
		if (s == null || n <= 0) return "";
		return (n >= s.Length) ? s : s.Substring(0, n);
	}

	/// <summary>VB Right: the last n characters, the whole string when n is past the start.</summary>
	public static string Right(string s, int n)
	{
		if (s == null || n <= 0) return "";
		return (n >= s.Length) ? s : s.Substring(s.Length - n);
	}

	/// <summary>VB Mid: len characters from 1-based start, cut at the end of s.</summary>
	public static string Mid(string s, int start, int len)
	{
		if (s == null || len <= 0) return "";
		if (start < 1) start = 1;
		if (start > s.Length) return "";
		return s.Substring(start - 1, Math.Min(len, s.Length - start + 1));
	}

	/// <summary>True when every character is plain ASCII ("" counts as English).</summary>
	public static bool CheckisEnglish(string s)
	{
		if (s == null) return true;
		foreach (char c in s) {
			if (c > 127) return false;
		}
		return true;
	}

	//** Numbers

	/// <summary>
	/// VB Val: the number at the start of s (spaces, sign, digits, one '.'); anything else gives 0.
	/// </summary>
	public static double Val(string s)
	{
		if (s == null) return 0;
		int i = 0;
		while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
		int start = i;
		if (i < s.Length && (s[i] == '-' || s[i] == '+')) i++;
		bool dot = false;
		while (i < s.Length && ((s[i] >= '0' && s[i] <= '9') || (s[i] == '.' && !dot))) {
			if (s[i] == '.') dot = true;
			i++;
		}
		double d;
		double.TryParse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		return d;
	}

	public static int ValInt(string s)
	{
		return (int)Val(s);
	}

	public static long ValLong(string s)
	{
		return (long)Val(s);
	}

	/// <summary>VB Int: the largest whole number not above x.</summary>
	public static int Int(double x)
	{
		return (int)Math.Floor(x);
	}

	/// <summary>Rounds to digits decimals; halves go away from zero (2.5 gives 3).</summary>
	public static double Round(double x, int digits)
	{
		return Math.Round(x, digits, MidpointRounding.AwayFromZero);
	}

	/// <summary>Text of a number in the invariant culture; whole values print without decimals.</summary>
	public static string CStr(object x)
	{
		return Convert.ToString(x, CultureInfo.InvariantCulture);
	}

	//** Digit form of UTF-8: "<last byte index> " + each byte as 3 digits + RunV.gUTF8.
	// "皇廷珈加" is 12 bytes, so it gives "11 231154135...160{[". It keeps non-ASCII text and the
	// "~" and "|" separators out of framed strings.

	public static string gStrToUTF8(string s)
	{
		if (string.IsNullOrEmpty(s)) return "";
		byte[] b = Encoding.UTF8.GetBytes(s);
		StringBuilder sb = new StringBuilder();
		sb.Append(b.Length - 1).Append(' ');
		foreach (byte c in b) sb.Append(c.ToString("000"));
		return sb.Append(RunV.gUTF8).ToString();
	}

	/// <summary>Decodes gStrToUTF8's form; text without the marker comes back unchanged.</summary>
	public static string gUTF8ToStr(string s)
	{
		if (s == null) return "";
		if (!s.EndsWith(RunV.gUTF8, StringComparison.Ordinal)) return s;
		string digits = getData(s.Substring(0, s.Length - RunV.gUTF8.Length), " ")[1];
		byte[] b = new byte[digits.Length / 3];
		for (int i = 0; i < b.Length; i++) b[i] = (byte)ValInt(digits.Substring(i * 3, 3));
		return Encoding.UTF8.GetString(b);
	}

	//** Time and geometry

	/// <summary>"MM:SS:cc.c" (cc.c hundredths) to milliseconds: "01:05:00.0" gives 65000.</summary>
	public static long TimeToNumber(string s)
	{
		string[] a = getData(s, ":");
		string[] b = getData(a[1], ":");
		return (long)Math.Round((Val(a[0]) * 60 + Val(b[0])) * 1000 + Val(b[1]) * 10);
	}

	public static string DateToStr(DateTime d)
	{
		return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
	}

	/// <summary>Reads DateToStr's form; "" or bad text gives DateTime.MinValue.</summary>
	public static DateTime StrToDate(string s)
	{
		DateTime d;
		DateTime.TryParseExact(s, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
		return d;
	}

	/// <summary>Seconds from a to b; negative when b is earlier.</summary>
	public static double DateBetweenToSecond(DateTime a, DateTime b)
	{
		return (b - a).TotalSeconds;
	}

	/// <summary>
	/// The point on the line from lFirstVec toward lSecondVec that lies lDistance short of
	/// lSecondVec. Coincident points give NaN.
	/// </summary>
	public static Vector3 MovePointBetweenVector(Vector3 lFirstVec, Vector3 lSecondVec, long lDistance)
	{
		float lVecDistance = Vector3.Distance(lFirstVec, lSecondVec);
		return new Vector3() {
			x = (((lSecondVec.x - lFirstVec.x) * (lVecDistance - lDistance)) / lVecDistance) + lFirstVec.x,
			y = (((lSecondVec.y - lFirstVec.y) * (lVecDistance - lDistance)) / lVecDistance) + lFirstVec.y,
			z = (((lSecondVec.z - lFirstVec.z) * (lVecDistance - lDistance)) / lVecDistance) + lFirstVec.z
		};
	}

	//** Layout: design units (960x640) to screen pixels.

	public static float ALeft(float x)
	{
		return x * Screen.width / 960f;
	}

	public static float AWidth(float w)
	{
		return w * Screen.width / 960f;
	}

	public static float ATop(float y)
	{
		return y * Screen.height / 640f;
	}

	public static float AHeight(float h)
	{
		return h * Screen.height / 640f;
	}

	public static Rect ARect(float x, float y, float w, float h)
	{
		return new Rect(ALeft(x), ATop(y), AWidth(w), AHeight(h));
	}

	//** Input

	public static bool isMouseOver(Rect r, float x, float y)
	{
		return r.Contains(new Vector2(x, y));
	}

	/// <summary>
	/// A release inside r fires once per name: OnGUI runs several times a frame, and callers clear
	/// gButUpLastStr on every pass without a release.
	/// </summary>
	public static bool isButtonUp(Rect r, float x, float y, string name, float elapsedMs)
	{
		if (!isMouseOver(r, x, y) || name == gButUpLastStr) return false;
		gButUpLastStr = name;
		return true;
	}

	/// <summary>
	/// Fires for a new name at once, then again for the same name each time 500 ms of elapsedMs
	/// has gathered. Callers reset gButLastStr and gButInterval when nothing is held.
	/// </summary>
	public static bool isButton(Rect r, float x, float y, string name, float elapsedMs)
	{
		if (!isMouseOver(r, x, y)) return false;
		if (name != gButLastStr) {
			gButLastStr = name;
			gButInterval = 0;
			return true;
		}
		gButInterval += elapsedMs;
		if (gButInterval < 500) return false;
		gButInterval = 0;
		return true;
	}

	//** Text. anchor is a TextAnchor value; sx, sy scale the font. GUI.color is left at restoreCol.

	/// <summary>Draws t in a box given in design units.</summary>
	public static void DrawText(string t, int x, int y, int w, int h, float sx, float sy, Color textCol, Color restoreCol, int anchor)
	{
		Label(t, ALeft(x), ATop(y), AWidth(w), AHeight(h), AWidth(sx), AHeight(sy), textCol, restoreCol, anchor, false);
	}

	/// <summary>As DrawText, word-wrapped.</summary>
	public static void DrawTextWrap(string t, int x, int y, int w, int h, float sx, float sy, Color textCol, Color restoreCol, int anchor)
	{
		Label(t, ALeft(x), ATop(y), AWidth(w), AHeight(h), AWidth(sx), AHeight(sy), textCol, restoreCol, anchor, true);
	}

	/// <summary>As DrawText for a row of a scroll view, drawn outside it scrollY pixels higher.</summary>
	public static void DrawText_Scroll(string t, int x, int y, int w, int h, float sx, float sy, float scrollY, Color textCol, Color restoreCol, int anchor)
	{
		Label(t, ALeft(x), ATop(y) - scrollY, AWidth(w), AHeight(h), AWidth(sx), AHeight(sy), textCol, restoreCol, anchor, false);
	}

	/// <summary>Box and scale already in screen pixels.</summary>
	public static void DrawText2(string t, int x, int y, int w, int h, float sx, float sy, Color textCol, Color restoreCol, int anchor)
	{
		Label(t, x, y, w, h, sx, sy, textCol, restoreCol, anchor, false);
	}

	// The matrix scales about (x,y), so the label's rect keeps its screen origin.
	static void Label(string t, float x, float y, float w, float h, float sx, float sy, Color textCol, Color restoreCol, int anchor, bool wrap)
	{
		GUIStyle style = new GUIStyle(GUI.skin.label);
		style.alignment = (TextAnchor)anchor;
		style.wordWrap = wrap;
		Matrix4x4 old = GUI.matrix;
		GUI.matrix = old * Matrix4x4.TRS(new Vector3(x * (1 - sx), y * (1 - sy), 0), Quaternion.identity, new Vector3(sx, sy, 1));
		GUI.color = textCol;
		GUI.Label(new Rect(x, y, w / sx, h / sy), t, style);
		GUI.matrix = old;
		GUI.color = restoreCol;
	}

	//** Textures

	/// <summary>Draws tex at its own size at design (x,y).</summary>
	public static void DrawSimpleTexture(Texture tex, int x, int y)
	{
		GUI.DrawTexture(ARect(x, y, tex.width, tex.height), tex, ScaleMode.StretchToFill, true);
	}

	/// <summary>As DrawSimpleTexture, turned angle degrees about its centre; returns angle % 360.</summary>
	public static float DrawTextureRotate(Texture tex, int x, int y, float angle)
	{
		Rect r = ARect(x, y, tex.width, tex.height);
		Matrix4x4 old = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle, new Vector2(r.x + r.width / 2, r.y + r.height / 2));
		GUI.DrawTexture(r, tex, ScaleMode.StretchToFill, true);
		GUI.matrix = old;
		return angle % 360;
	}

	/// <summary>Copies src's pixels into dst (resized to fit) and returns dst.</summary>
	public static Texture2D CopyTex(Texture2D dst, Texture2D src)
	{
		if (dst.width != src.width || dst.height != src.height) dst.Resize(src.width, src.height);
		dst.SetPixels(src.GetPixels());
		dst.Apply();
		return dst;
	}

	/// <summary>
	/// Blends over onto dst by over's alpha, over's pixel (0,0) at dst's (x,y); the part outside
	/// dst is dropped. dst is changed in place and returned.
	/// </summary>
	public static Texture2D CombineTex(Texture2D dst, Texture2D over, int x, int y)
	{
		Color[] d = dst.GetPixels();
		Color[] o = over.GetPixels();
		for (int j = 0; j < over.height; j++) {
			for (int i = 0; i < over.width; i++) {
				int dx = x + i, dy = y + j;
				if (dx < 0 || dy < 0 || dx >= dst.width || dy >= dst.height) continue;
				Color a = d[dy * dst.width + dx], b = o[j * over.width + i];
				d[dy * dst.width + dx] = new Color(
					b.r * b.a + a.r * (1 - b.a),
					b.g * b.a + a.g * (1 - b.a),
					b.b * b.a + a.b * (1 - b.a),
					b.a + a.a * (1 - b.a));
			}
		}
		dst.SetPixels(d);
		dst.Apply();
		return dst;
	}

	/// <summary>Tints tex: rgb times c, alpha kept. Changes tex in place and returns it.</summary>
	public static Texture2D TexAddcolor(Texture2D tex, Color c)
	{
		Color[] p = tex.GetPixels();
		for (int i = 0; i < p.Length; i++) p[i] = new Color(p[i].r * c.r, p[i].g * c.g, p[i].b * c.b, p[i].a);
		tex.SetPixels(p);
		tex.Apply();
		return tex;
	}
}
