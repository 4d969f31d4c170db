using System;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

/// <summary>
/// What the scene tests share: a first start of the game at 960x640 with its prefs in a fresh
/// folder, frames through the host, and the game-server stand-in in-process on a loopback address
/// of the test class's own (the client reads it from GAME_SERVER_HOST), stopped after each test.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected static readonly string lDataDir = AppContext.BaseDirectory;
	readonly string lAddress;
	readonly int lFrameMs = Host.FrameMs;
	readonly RuntimePlatform lPlatform = Application.platform;
	protected GameServer.Server lServer;
	protected Host lHost;

	/// <param name="address">The game server's address for this class.</param>
	/// <param name="frameMs">The host's time per frame.</param>
	/// <param name="folder">The start of the prefs folder's name.</param>
	protected SceneTest(string address, int frameMs, string folder)
	{
		lAddress = address;
		Host.Log = s => { };
		Host.FrameMs = frameMs;
		Environment.SetEnvironmentVariable("GAME_SERVER_HOST", address);
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), folder + "-" + Path.GetRandomFileName());
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.Reload();
		Screen.SetResolution(960, 640, false);
		RunV.gLang = 1;
		StartupF.gStartupFirstLoad = true;
		StartupF.gEndDateEMsg = string.Empty;
		EngineHost.QuitRequested = false;
	}

	public virtual void Dispose()
	{
		if (lServer != null) lServer.Stop();
		NetF.NetClose();
		Environment.SetEnvironmentVariable("GAME_SERVER_HOST", null);
		Environment.SetEnvironmentVariable(Prime31.SignInService.UserFileVariable, null);
		Host.FrameMs = lFrameMs;
		Application.platform = lPlatform;
		PubF.PlatformSetup();
		Screen.SetResolution(960, 640, false);
		EngineHost.QuitRequested = false;
	}

	protected static string Data(string name) { return File.ReadAllText(Path.Combine(lDataDir, name)); }

	protected static bool Drawn(string name) { return EngineHost.Drawn.Exists(d => d.Text == name); }

	/// <summary>Starts the game server on this class's address, serving a data file.</summary>
	protected void StartServer(string dataFile)
	{
		lServer = new GameServer.Server(dataFile) { Address = IPAddress.Parse(lAddress) };
		lServer.Start(GameServer.Server.DefaultPorts);
	}

	/// <summary>Serves a copy of the data, so a test can change it.</summary>
	protected string Serve(string text)
	{
		string lFile = Path.Combine(Application.persistentDataPath, "racecard.txt");
		File.WriteAllText(lFile, text);
		StartServer(lFile);
		return lFile;
	}

	/// <summary>StartUp as on a first start, the automatic download run to its end or left out.</summary>
	protected void StartMenu(bool download)
	{
		lHost = new Host("StartUp");
		StartupF.gFirstTimeAutoLoading = download;
		lHost.Frames(31);
		Until(() => StartupF.gStartupScreen != 3);
	}

	/// <summary>Steps frames until done (3000 at most), then one more.</summary>
	protected virtual void Until(Func<bool> done)
	{
		for (int i = 0; i < 3000 && !done(); i++) lHost.Step();
		Assert.True(done());
		lHost.Step();
	}

	/// <summary>Clicks at the 960x640 layout, then waits out the press hold.</summary>
	protected void Tap(float x, float y)
	{
		lHost.Click(x * Screen.width / 960, y * Screen.height / 640);
		lHost.Frames(31);
	}
}
