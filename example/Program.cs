// The start: reads typed commands and drives the host's frame loop.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(args.Length > 0 ? args[0] : "Logo");
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// At most three pieces, so a third word keeps any spaces that follow it.
			string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			switch (w[0])
			{
				case "frames": host.Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
				case "click": host.Click(float.Parse(w[1]), float.Parse(w[2])); break;
				// Substring(8) drops "clickon " (seven letters and a space), so a name with inner
				// spaces stays whole.
				case "clickon": if (!host.ClickOn(line.Trim().Substring(8))) Console.WriteLine("nothing drawn by that name"); break;
				case "screen":
					Console.WriteLine("frame " + host.Frame + ", scene " + host.Scene);
					foreach (DrawItem d in EngineHost.Drawn) Console.WriteLine("  " + d);
					break;
				case "quit": host.Quit(); break;
				default: Console.WriteLine("commands: frames N | click X Y | clickon NAME | screen | quit"); break;
			}
		}
		// Also reached at end of input; Quit returns at once if the "quit" command already ran it.
		host.Quit();
	}
}
