// The start: the host's part of the engine and no more. It creates the scripts of a scene, runs the
// frame loop (Update, OnGUI, one step of each coroutine) and changes scene when a script asks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Host
{
	// Scenes are not written: each scene name maps to the scripts that run in it.
	public static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>(StringComparer.OrdinalIgnoreCase)
	{
		{ "Logo", new[] { typeof(LogoScrF) } },
		{ "StartUp", new[] { typeof(StartupF) } },
		{ "RaceCard", new[] { typeof(RaceCard), typeof(FBF) } },
		{ "PlayGround_HK_SaiTin", new[] { typeof(MainF), typeof(FBF) } },
		{ "PlayGroun_HK_HappyValley", new[] { typeof(MainF), typeof(FBF) } },
		{ "test", new[] { typeof(test) } },
	};

	// Real time a frame takes at the least (the network works in real time); each frame's game time is Time.deltaTime.
	public static int FrameMs = int.TryParse(Environment.GetEnvironmentVariable("GAME_FRAME_MS"), out FrameMs) ? FrameMs : 10;
	readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

	public string Scene;
	public int Frame;
	public static TextWriterLog Log = Console.Out.WriteLine;
	public delegate void TextWriterLog(string line);

	public Host(string scene) { Load(scene); }

	void Load(string name)
	{
		EngineHost.ClearScene();
		Type[] scripts;
		if (!Scenes.TryGetValue(name, out scripts))
		{
			Scene = name;
			Log("scene " + name + " is not in the build");
			return;
		}
		Scene = name;
		Log("scene " + name);
		foreach (Type t in scripts) new GameObject(t.Name).AddComponent(t);
		Call("Main");
		Call("Start");
	}

	void Call(string message)
	{
		foreach (MonoBehaviour s in EngineHost.Scripts.ToArray())
		{
			MethodInfo m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) continue;
			object r;
			// As the engine does, a script's exception is logged and the next script and frame go on.
			try { r = m.Invoke(s, null); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); continue; }
			if (r is System.Collections.IEnumerator) s.StartCoroutine_Auto((System.Collections.IEnumerator)r);
		}
	}

	// One frame: Update and OnGUI of every live script, then one step of each coroutine.
	public void Step()
	{
		int wait = FrameMs - (int)clock.ElapsedMilliseconds;
		if (wait > 0) System.Threading.Thread.Sleep(wait);
		clock.Restart();
		Frame++;
		Time.time += Time.deltaTime;
		EngineHost.BeginFrame();
		Prime31.SignInService.Tick();
		Call("Update");
		Call("OnGUI");
		EngineHost.StepCoroutines();
		EngineHost.MouseDown = EngineHost.MouseUp = false;
		if (EngineHost.NextLevel != null) Load(EngineHost.NextLevel);
	}

	public void Frames(int n) { for (int i = 0; i < n && !EngineHost.QuitRequested; i++) Step(); }

	// Mouse down at (x, y) in this frame, released there in the next.
	public void Click(float x, float y)
	{
		Event.current.mousePosition = new Vector2(x, y);
		EngineHost.MouseHeld = EngineHost.MouseDown = true;
		Step();
		EngineHost.MouseHeld = false;
		EngineHost.MouseUp = true;
		Step();
	}

	// Clicks the middle of the last frame's drawing whose text or texture name is given.
	public bool ClickOn(string name)
	{
		DrawItem d = EngineHost.Drawn.FindLast(x => x.Text == name);
		if (d == null) return false;
		Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
		return true;
	}

	// Ends the run once: the scripts get OnApplicationQuit, also when the game itself quit, and the prefs are written.
	bool ended;
	public void Quit()
	{
		if (ended) return;
		ended = true;
		Call("OnApplicationQuit");
		PlayerPrefs.Save();
		EngineHost.QuitRequested = true;
	}
}
