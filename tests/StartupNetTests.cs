/*
 * Tests the race-card download from the request to the parsed card. Download sets the mode and
 * sends the request, then Pump hands each arrived reply to DataArrived and steps coroutines until
 * nothing is pending. RunParser drains a parser coroutine directly, without a server. The NetF
 * tests use raw loopback peers that close early, stay silent, or are the real server. The expected
 * error codes are 1, 3, 31 and 0. Each test starts with a fresh prefs folder, a cleared scene and
 * starter info, and startup screen 3. Each test ends with the server stopped and NetF closed.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The race-card download: StartupF's J02/J03 parsers against the game-server stand-in in-process
/// on loopback, and NetF's error codes and the retry path.
/// </summary>
public class StartupNetTests : IDisposable
{
	readonly string lDataFile = Path.Combine(AppContext.BaseDirectory, "racecard.txt");
	readonly StartupF lStartup = new StartupF();
	GameServer.Server lServer;

	public StartupNetTests()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
		// A fresh random folder keeps saved prefs from earlier tests out, so prefs seen here come
		// from this test's own downloads.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "startupnet-" + Path.GetRandomFileName());
		PlayerPrefs.Reload();
		EngineHost.ClearScene();
		lStartup.ClearStarterInfo();
		// Screen 3 is where the download runs; the tests expect 1 after a good card and 4 when a
		// message is shown.
		StartupF.gStartupScreen = 3;
		StartupF.gEndDateEMsg = string.Empty;
	}

	public void Dispose()
	{
		if (lServer != null) lServer.Stop();
		NetF.NetClose();
		Environment.SetEnvironmentVariable("GAME_SERVER_HOST", null);
	}

	static int FreePort()
	{
		// Port 0 lets the system pick one; once the listener stops, the port is free for the
		// server, or, with nothing bound, it gives a refused connection.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int lPort = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return lPort;
	}

	void StartServer(string dataFile)
	{
		lServer = new GameServer.Server(dataFile);
		lStartup.lPortNo = FreePort();
		lServer.Start(lStartup.lPortNo);
	}

	/// <summary>Sends J02F as the download screen does, then polls and steps coroutines as the frames do.</summary>
	void Download(bool getAll)
	{
		lStartup.lgetAllData = getAll;
		lStartup.getDataFromServer();
		Pump();
	}

	void Pump()
	{
		for (int i = 0; i < 1000; i++) {
			// A reply is handled on this thread as a frame would handle it.
			if (StartupF.gDataArrived) lStartup.DataArrived();
			EngineHost.StepCoroutines();
			// The exit check comes after stepping, so a coroutine that DataArrived starts is
			// stepped before the loop can end.
			if (!StartupF.gDataArrived && EngineHost.Coroutines.Count == 0) return;
			Thread.Sleep(5);
		}
		// 1000 rounds of 5 ms give about five seconds.
		throw new TimeoutException("the download did not end");
	}

	static void RunParser(System.Collections.IEnumerator e)
	{
		// The parser is drained to its end in one go, with no frames between its yields.
		while (e.MoveNext()) { }
	}

	[Fact]
	public void FullDownloadFillsRacesRunnersAndTipsAndSavesThem()
	{
		StartServer(lDataFile);
		Download(true);

		Assert.Equal(1, StartupF.gStartupScreen);
		Assert.Equal(100f, lStartup.lDownloadingBarPer);
		Assert.Equal(512, StartupF.gStrNo);
		Assert.Equal("Sha Tin", StartupF.gStrEngVenue);
		Assert.Equal("沙田", StartupF.gStrChiVenue);
		Assert.Equal(2, StartupF.gNoofRace);
		Assert.Equal(1400, StartupF.gSRacDistance[2]);
		Assert.Equal("第三班", StartupF.gSRacCClass[2]);
		// Only two races arrived, so race slot 3 stays zero.
		Assert.Equal(0, StartupF.gSRacNo[3]);
		// Race 1 has 12 runners and race 2 has 10; the slots after them are cleared.
		Assert.Equal("Harbour Breeze", StartupF.gSRunHorEName[1, 1]);
		Assert.Equal("海港微風", StartupF.gSRunHorCName[1, 1]);
		Assert.Equal(512L, StartupF.gSRunStrNo[1, 12]);
		Assert.Equal(0L, StartupF.gSRunStrNo[1, 13]);
		Assert.Equal(512L, StartupF.gSRunStrNo[2, 10]);
		Assert.Equal(0L, StartupF.gSRunStrNo[2, 11]);
		Assert.True(lStartup.CheckRaceCardInfo());
		Assert.Equal("Speed Rating", StartupF.gSysTipEName[2]);
		Assert.Equal("場地專家", StartupF.gSysTipCName[3]);
		Assert.StartsWith("/", StartupF.gSysTipRace[1, 2]);
		Assert.Equal(string.Empty, StartupF.gSysTipRace[1, 3]);

		// What was saved reads back the same after a restart.
		PlayerPrefs.Reload();
		// Blanking these fields shows the values read back next come from PlayerPrefs and not from
		// memory.
		StartupF.gSRunHorCName[1, 1] = string.Empty;
		StartupF.gSysTipEName[2] = string.Empty;
		lStartup.getRaceInfoFromPP();
		lStartup.getSystemTipsFromPP();
		Assert.Equal(512, PlayerPrefs.GetInt("StrNo"));
		Assert.Equal("海港微風", StartupF.gSRunHorCName[1, 1]);
		Assert.Equal("Speed Rating", StartupF.gSysTipEName[2]);
		Assert.Equal(2, StartupF.gNoofRace);
	}

	[Fact]
	public void ACardAlreadyHeldIsKept()
	{
		StartServer(lDataFile);
		Download(true);
		PlayerPrefs.SetString("SRunner_1_1", "kept");
		StartupF.gSRunHorEName[1, 1] = "kept";

		// The card number is unchanged, so a partial download keeps both the edited prefs entry
		// and the edited in-memory name.
		Download(false);

		Assert.Equal(1, StartupF.gStartupScreen);
		Assert.Equal("kept", PlayerPrefs.GetString("SRunner_1_1"));
		Assert.Equal("kept", StartupF.gSRunHorEName[1, 1]);
		Assert.Equal(512, StartupF.gStrNo);
		Assert.Equal("Form Guide", StartupF.gSysTipEName[1]);
	}

	[Theory]
	[InlineData("E~3~")]
	[InlineData("E~31~")]
	public void AnErrorStatusGivesMessage2(string payload)
	{
		// Setting a nonzero card number first shows that the error path resets it to 0.
		StartupF.gStrNo = 7;
		RunParser(lStartup.Result_getRaceInfo(payload));
		Assert.Equal(4, StartupF.gStartupScreen);
		Assert.Equal(2, lStartup.lMsgNo);
		Assert.Equal(0, StartupF.gStrNo);
	}

	[Fact]
	public void AnOlderVersionGetsTheLinkAndMessage5AndNoCard()
	{
		StartServer(lDataFile);
		string lVersion = StartupF.gVersion;
		StartupF.gVersion = "2.00";
		// gVersion is static, so it is restored in finally even when the download throws.
		try { Download(true); }
		finally { StartupF.gVersion = lVersion; }

		Assert.Equal(4, StartupF.gStartupScreen);
		Assert.Equal(5, lStartup.lMsgNo);
		Assert.Equal("https://race.sample-host.example/app", lStartup.lDownloadLink);
		// No StrNo key means no card was saved.
		Assert.False(PlayerPrefs.HasKey("StrNo"));
	}

	/// <summary>Waits for NetF to finish and returns its error code.</summary>
	static int NetError()
	{
		for (int i = 0; i < 1000 && !NetF.gNetFinish; i++) Thread.Sleep(5);
		Assert.True(NetF.gNetFinish);
		// A finished call reports status 0; the outcome is carried only by the error code.
		Assert.Equal(0, NetF.gNetStatus);
		return NetF.gNetError;
	}

	/// <summary>A loopback peer that reads the request, writes reply (or nothing) and closes, or holds on.</summary>
	static TcpListener Peer(string reply, bool hold, Action onConnect = null)
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		new Thread(() => {
			try {
				while (true) {
					TcpClient c = l.AcceptTcpClient();
					if (onConnect != null) onConnect();
					// The peer waits for at least one byte of the request before replying, so the
					// reply never comes before the request.
					c.GetStream().ReadAtLeast(new byte[4096], 1, false);
					byte[] b = System.Text.Encoding.UTF8.GetBytes(reply);
					c.GetStream().Write(b, 0, b.Length);
					// Holding keeps the connection open without a reply, so the client has to give
					// up on its own.
					if (!hold) c.Close();
				}
			} catch (Exception) { }
		}) { IsBackground = true }.Start();
		return l;
	}

	[Fact]
	public void NetFErrorCodes()
	{
		// A free port with no listener gives code 1.
		NetF.NetConnect("host.example", FreePort(), "J03~1~~|", 6);
		Assert.Equal(1, NetError());

		TcpListener lClosing = Peer("J02~~", false);
		NetF.NetConnect("host.example", ((IPEndPoint)lClosing.LocalEndpoint).Port, "J03~1~~|", 6);
		// A reply followed by a close gives 3, and the bytes received are still kept.
		Assert.Equal(3, NetError());
		Assert.Equal("J02~~", NetF.gNetReceiveStr);
		lClosing.Stop();

		TcpListener lSilent = Peer("", true);
		NetF.NetConnect("host.example", ((IPEndPoint)lSilent.LocalEndpoint).Port, "J03~1~~|", 1);
		// With the last argument 1, a peer that never answers gives 31.
		Assert.Equal(31, NetError());
		lSilent.Stop();

		StartServer(lDataFile);
		NetF.NetConnect("host.example", lStartup.lPortNo, "J03~1~~|", 6);
		Assert.Equal(0, NetError());
		Assert.StartsWith("J03~~512~Form Guide~", NetF.gNetReceiveStr);
	}

	[Fact]
	public void AReplyClosingEarlyIsTriedThreeTimesThenMessage2()
	{
		int lConnects = 0;
		// The peer thread counts connections with Interlocked, because it increments the counter
		// from its own thread.
		TcpListener lClosing = Peer("J02~~", false, () => Interlocked.Increment(ref lConnects));
		lStartup.lPortNo = ((IPEndPoint)lClosing.LocalEndpoint).Port;
		StartupF.gStrNo = 7;

		Download(true);
		lClosing.Stop();

		// Three connections were made before the download gave up with message 2 and reset the
		// card number.
		Assert.Equal(3, lConnects);
		Assert.Equal(4, StartupF.gStartupScreen);
		Assert.Equal(2, lStartup.lMsgNo);
		Assert.Equal(0, StartupF.gStrNo);
	}
}
