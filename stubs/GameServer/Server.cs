// A plain stand-in of the game's server: answers J02F, J03, F01A, U01, C01 and U02A from a race-card data file (layouts in the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	public class Server
	{
		public static readonly int[] DefaultPorts = { 11001, 11002, 11003, 11004, 11005, 11006, 2001 };
		const string Sep = "~";
		const string Ind = "|";

		// 127.0.0.1; another loopback address (127.0.0.2) lets tests run beside an instance on the same ports.
		public IPAddress Address = IPAddress.Loopback;
		readonly string lDataFile;
		readonly List<TcpListener> lListeners = new List<TcpListener>();
		readonly object lLock = new object();
		// Social ids get a server id on first sight (F01A or U02A). U02A keeps, per server id, the
		// card number in [0] and the shared tip of races 1..12 in [1..12]; U01 hands them out.
		readonly Dictionary<string, long> lServerID = new Dictionary<string, long>();
		readonly Dictionary<long, string[]> lSharedTips = new Dictionary<long, string[]>();

		public Server(string dataFile)
		{
			lDataFile = dataFile;
		}

		/// <summary>Listens on 127.0.0.1 on each port; one request and one reply per connection.</summary>
		public void Start(params int[] ports)
		{
			foreach (int lPort in ports)
			{
				TcpListener lListener = new TcpListener(Address, lPort);
				lListener.Start();
				lListeners.Add(lListener);
				Task.Run(() => Accept(lListener));
			}
		}

		public void Stop()
		{
			foreach (TcpListener lListener in lListeners) lListener.Stop();
			lListeners.Clear();
		}

		async Task Accept(TcpListener lListener)
		{
			while (true)
			{
				TcpClient lClient;
				try { lClient = await lListener.AcceptTcpClientAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Serve(lClient));
			}
		}

		void Serve(TcpClient lClient)
		{
			using (lClient)
			{
				try
				{
					NetworkStream lStream = lClient.GetStream();
					MemoryStream lRequest = new MemoryStream();
					byte[] lBuf = new byte[4096];
					int n;
					while ((n = lStream.Read(lBuf, 0, lBuf.Length)) > 0)
					{
						lRequest.Write(lBuf, 0, n);
						if (Array.IndexOf(lBuf, (byte)'|', 0, n) >= 0) break;
					}
					byte[] lReply = Encoding.UTF8.GetBytes(Reply(Encoding.UTF8.GetString(lRequest.ToArray())));
					lStream.Write(lReply, 0, lReply.Length);
				}
				catch (IOException) { }
			}
		}

		/// <summary>The reply to one request "CODE~f1~...~|". An unknown code gets "ERR~E~1~|".</summary>
		public string Reply(string request)
		{
			string[] f = request.Split(Ind)[0].Split(Sep);
			lock (lLock)
			{
				switch (f[0])
				{
					case "J02F": return J02(f);
					case "J03": return J03(f);
					case "F01A": return F01(f);
					case "U01": return U01(f);
					case "C01": return C01(f);
					case "U02A": return U02(f);
				}
			}
			return "ERR" + Sep + "E" + Sep + "1" + Sep + Ind;
		}

		// J02F~ver~platform~device~strNo~pubDate~racNo~|
		string J02(string[] f)
		{
			if (f.Length < 7) return "J02~E~31~|";
			Card c = Load();
			if (c == null || c.Races.Count == 0) return "J02~E~3~|";
			StringBuilder s = new StringBuilder("J02" + Sep + Sep);
			s.Append((Num(f[1]) < Num(c.App[0]) ? c.App[1] : "") + Sep);
			s.Append(Rec(c.News, 1) + Rec(c.EndDate, 1) + Rec(c.Meeting, 3, 5, 7));
			s.Append(c.Tips.Count + Sep);
			foreach (int lTipNo in c.Tips.Keys) s.Append(lTipNo + Sep);
			// strNo and pubDate are the 10th and 11th meeting fields; a client holding them gets no races.
			if (f[4] == c.Meeting[9] && f[5] == c.Meeting[10])
			{
				s.Append("0" + Sep);
			}
			else
			{
				s.Append(c.Races.Count + Sep);
				for (int x = 0; x < c.Races.Count; x++)
				{
					s.Append(Rec(c.Races[x], 4, 7) + c.Runners[x].Count + Sep);
					foreach (string[] lRunner in c.Runners[x]) s.Append(Rec(lRunner, 5, 8));
				}
			}
			return s + Ind;
		}

		// J03~tipNo~updateTime~|
		string J03(string[] f)
		{
			Card c = Load();
			string[] lTip;
			if (c == null || f.Length < 2 || !c.Tips.TryGetValue((int)Num(f[1]), out lTip)) return "J03~E~3~|";
			return "J03" + Sep + Sep + Rec(lTip, 2) + Ind;
		}

		// F01A~email~name~ownSocialId~count~id1~...~idn~|  ->  F01~~portOffset~n~(socialId~serverId~)xn|
		string F01(string[] f)
		{
			List<string> lIDs = new List<string>();
			if (f.Length > 3 && f[3] != "") lIDs.Add(f[3]);
			int lCount = f.Length > 4 ? (int)Num(f[4]) : 0;
			for (int i = 5; i < 5 + lCount && i < f.Length; i++) lIDs.Add(f[i]);
			string s = "";
			foreach (string lID in lIDs) s += lID + Sep + ServerID(lID) + Sep;
			// The port offset (port 11000 + offset) spreads players over 11001..11005 by server id.
			long lOffset = lIDs.Count > 0 ? 1 + (ServerID(lIDs[0]) - 1) % 5 : 1;
			return "F01" + Sep + Sep + lOffset + Sep + lIDs.Count + Sep + s + Ind;
		}

		// U01~strNo~k~sid1~...~sidk~~|  ->  U01~~n~(serverId~strNo~t1~...~t12~)xn|
		string U01(string[] f)
		{
			int lCount = f.Length > 2 ? (int)Num(f[2]) : 0;
			string s = "";
			int n = 0;
			for (int i = 3; i < 3 + lCount && i < f.Length; i++)
			{
				string[] lTips;
				if (lSharedTips.TryGetValue((long)Num(f[i]), out lTips) && lTips[0] == f[1])
				{
					n++;
					s += f[i] + Sep;
					foreach (string t in lTips) s += t + Sep;
				}
			}
			return "U01" + Sep + Sep + n + Sep + s + Ind;
		}

		// C01~version~strNo~pubDate~|  ->  C01~<"N" when the file's card is newer, else "">~minutes~|
		string C01(string[] f)
		{
			Card c = Load();
			if (c == null || f.Length < 4) return "C01~E~3~|";
			double lNo = Num(c.Meeting[9]);
			double lClientNo = Num(f[2]);
			bool lNewer = lNo > lClientNo || (lNo == lClientNo && string.CompareOrdinal(c.Meeting[10], f[3]) > 0);
			return "C01" + Sep + (lNewer ? "N" : "") + Sep + c.App[2] + Sep + Ind;
		}

		// U02A~strNo~socialId~name~racNo~tip~|  ->  U02~~|
		string U02(string[] f)
		{
			if (f.Length < 6 || f[2] == "" || Num(f[4]) < 1 || Num(f[4]) > 12) return "U02~E~1~|";
			long lID = ServerID(f[2]);
			string[] lTips;
			if (!lSharedTips.TryGetValue(lID, out lTips) || lTips[0] != f[1])
			{
				lTips = new string[13];
				for (int i = 1; i <= 12; i++) lTips[i] = "";
				lTips[0] = f[1];
				lSharedTips[lID] = lTips;
			}
			lTips[(int)Num(f[4])] = f[5];
			return "U02" + Sep + Sep + Ind;
		}

		long ServerID(string lSocialID)
		{
			long lID;
			if (!lServerID.TryGetValue(lSocialID, out lID))
			{
				lID = lServerID.Count + 1;
				lServerID[lSocialID] = lID;
			}
			return lID;
		}

		static double Num(string s)
		{
			double d;
			return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		/// <summary>The fields, each ended by "~"; the fields at the given places go in the digit form.</summary>
		static string Rec(string[] fields, params int[] chinese)
		{
			string s = "";
			for (int i = 0; i < fields.Length; i++)
			{
				s += (Array.IndexOf(chinese, i) >= 0 ? ToDigits(fields[i]) : fields[i]) + Sep;
			}
			return s;
		}

		/// <summary>PubF.gStrToUTF8's form: last byte index, a space, each UTF-8 byte as 3 digits, then "{[".</summary>
		static string ToDigits(string s)
		{
			if (s == "") return "";
			byte[] b = Encoding.UTF8.GetBytes(s);
			StringBuilder d = new StringBuilder((b.Length - 1) + " ");
			foreach (byte x in b) d.Append(x.ToString("000"));
			return d + "{[";
		}

		class Card
		{
			public string[] App, News, EndDate, Meeting;
			public List<string[]> Races = new List<string[]>();
			public List<List<string[]>> Runners = new List<List<string[]>>();
			public SortedDictionary<int, string[]> Tips = new SortedDictionary<int, string[]>();
		}

		/// <summary>Reads the data file on each request, so an edited file is served at once.</summary>
		Card Load()
		{
			if (!File.Exists(lDataFile)) return null;
			Card c = new Card();
			foreach (string lLine in File.ReadAllLines(lDataFile))
			{
				if (lLine.Trim() == "" || lLine.StartsWith("#")) continue;
				string[] lAll = lLine.Split(Sep);
				// Drop the tag and the empty text after the last "~".
				string[] v = new string[lAll.Length - 2];
				Array.Copy(lAll, 1, v, 0, v.Length);
				switch (lAll[0])
				{
					case "App": c.App = v; break;
					case "News": c.News = v; break;
					case "EndDate": c.EndDate = v; break;
					case "Meeting": c.Meeting = v; break;
					case "Race": c.Races.Add(v); c.Runners.Add(new List<string[]>()); break;
					case "Runner": c.Runners[c.Runners.Count - 1].Add(v); break;
					case "Tip":
						string[] lTip = new string[v.Length - 1];
						Array.Copy(v, 1, lTip, 0, lTip.Length);
						c.Tips[(int)Num(v[0])] = lTip;
						break;
				}
			}
			return c;
		}
	}
}
