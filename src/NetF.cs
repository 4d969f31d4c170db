using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// The game's own TCP client. NetConnect sends one request in the background and returns at once;
/// the callers poll gNetStatus, gNetFinish, gNetError and gNetReceiveStr each frame. Errors: 1 the
/// connection failed, 2 the send failed, 3 the reply closed (or broke) before "|", 31 no whole reply
/// within the time-out. GAME_SERVER_HOST, when set, replaces the host the game asks for.
/// </summary>
public static class NetF
{
	public static volatile int gNetStatus;
	public static volatile bool gNetFinish;
	public static volatile int gNetError;
	public static volatile string gNetReceiveStr = "";

	static readonly object lLock = new object();
	// Each transfer carries the generation it started under; a stale one publishes nothing.
	static int lGeneration;
	static CancellationTokenSource lCancel;

	public static void NetConnect(string host, int port, string data, int timeoutSeconds)
	{
		int lGen;
		CancellationToken lToken;
		string lHost = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
		if (!string.IsNullOrEmpty(lHost)) host = lHost;
		lock (lLock)
		{
			if (lCancel != null) lCancel.Cancel();
			lCancel = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds));
			lToken = lCancel.Token;
			lGen = ++lGeneration;
			gNetError = 0;
			gNetFinish = false;
			gNetReceiveStr = "";
			gNetStatus = 1;
		}
		Task.Run(() => Transfer(lGen, host, port, data, lToken));
	}

	/// <summary>Ends any transfer; leaves no error and nothing to read.</summary>
	public static void NetClose()
	{
		lock (lLock)
		{
			if (lCancel != null) lCancel.Cancel();
			lCancel = null;
			lGeneration++;
			gNetError = 0;
			gNetFinish = false;
			gNetStatus = 0;
		}
	}

	static async Task Transfer(int lGen, string host, int port, string data, CancellationToken lToken)
	{
		string lReceive = "";
		int lError = 0;
		using (TcpClient lClient = new TcpClient())
		{
			try { await lClient.ConnectAsync(host, port, lToken); }
			catch (Exception) { lError = 1; }
			if (lError == 0)
			{
				try
				{
					byte[] lSend = Encoding.UTF8.GetBytes(data);
					await lClient.GetStream().WriteAsync(lSend, 0, lSend.Length, lToken);
				}
				catch (Exception) { lError = 2; }
			}
			if (lError == 0)
			{
				MemoryStream lBuf = new MemoryStream();
				byte[] lChunk = new byte[4096];
				bool lEnd = false;
				try
				{
					while (!lEnd)
					{
						int n = await lClient.GetStream().ReadAsync(lChunk, 0, lChunk.Length, lToken);
						if (n == 0) break;
						lBuf.Write(lChunk, 0, n);
						lEnd = Array.IndexOf(lChunk, (byte)'|', 0, n) >= 0;
					}
					if (!lEnd) lError = 3;
				}
				catch (OperationCanceledException) { lError = 31; }
				catch (Exception) { lError = 3; }
				lReceive = Encoding.UTF8.GetString(lBuf.ToArray());
			}
		}
		// Published in the order the callers read: the text, the error, finished, then idle.
		lock (lLock)
		{
			if (lGen != lGeneration) return;
			gNetReceiveStr = lReceive;
			gNetError = lError;
			gNetFinish = true;
			gNetStatus = 0;
		}
	}
}
