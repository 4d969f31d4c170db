// Plain stand-in of the Unity engine: the engine state that the host program (example/) drives and reads.
// Scene objects, running scripts and coroutines, the mouse, and what was drawn in the last frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class DrawItem
	{
		public string Kind, Text;
		public Rect Rect;
		public override string ToString() { return Kind + " " + Rect + " " + Text; }
	}

	public static class EngineHost
	{
		public static readonly List<MonoBehaviour> Scripts = new List<MonoBehaviour>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly HashSet<string> madeByFind = new HashSet<string>();
		public static readonly List<IEnumerator> Coroutines = new List<IEnumerator>();
		public static List<DrawItem> Drawn = new List<DrawItem>();
		public static string NextLevel;
		public static bool QuitRequested;
		public static bool MouseHeld, MouseUp, MouseDown;

		// Ends the scene: its scripts, objects and coroutines.
		public static void ClearScene()
		{
			foreach (GameObject g in Objects) g.destroyed = true;
			Scripts.Clear(); Objects.Clear(); madeByFind.Clear(); Coroutines.Clear();
			NextLevel = null;
		}

		internal static void Register(GameObject g) { Objects.Add(g); }
		internal static void Destroyed(Object o)
		{
			GameObject g = o as GameObject;
			if (g != null) Objects.Remove(g);
			Scripts.RemoveAll(s => s == o || s.gameObject == g);
		}

		// Scenes are not written: the first find of a name makes a blank object, later finds return a live one.
		internal static GameObject Find(string name)
		{
			foreach (GameObject g in Objects) if (g.name == name && !g.destroyed) return g;
			if (!madeByFind.Add(name)) return null;
			return new GameObject(name);
		}

		internal static Coroutine StartCoroutine(IEnumerator routine)
		{
			if (Advance(routine)) Coroutines.Add(routine);
			return new Coroutine();
		}

		// One step of a coroutine; one that throws is logged and ends, as in the engine.
		static bool Advance(IEnumerator c)
		{
			try { return c.MoveNext(); }
			catch (System.Exception e) { System.Console.Error.WriteLine(e); return false; }
		}

		// One step of each running coroutine.
		public static void StepCoroutines()
		{
			foreach (IEnumerator c in Coroutines.ToArray())
				if (!Advance(c)) Coroutines.Remove(c);
		}

		public static void BeginFrame() { Drawn = new List<DrawItem>(); GUI.ResetFrame(); }
		internal static void Record(string kind, string text, Rect r) { Drawn.Add(new DrawItem { Kind = kind, Text = text, Rect = r }); }
	}
}
