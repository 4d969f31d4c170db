// A plain stand-in of the game's server: listens on 127.0.0.1, ports 11001-11006 and 2001, until stopped (Ctrl+C).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main()
		{
			string lDataFile = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
			if (string.IsNullOrEmpty(lDataFile)) lDataFile = Path.Combine(AppContext.BaseDirectory, "racecard.txt");
			Server lServer = new Server(lDataFile);
			lServer.Start(Server.DefaultPorts);
			Console.WriteLine("Game server stand-in on 127.0.0.1 ports " + string.Join(",", Server.DefaultPorts) + ", data " + lDataFile);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
