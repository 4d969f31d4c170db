// Plain stand-in of the Boo and UnityScript runtime helpers that the converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return (a ?? "") + (b ?? ""); }
		public static string op_Addition(string a, object b) { return (a ?? "") + Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture); }
		public static int UnboxInt32(object o) { return Convert.ToInt32(o); }
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
	}
}
