// Stand-in for the game's score server (scores.example and the connectivity check's host),
// reached through the standard http_proxy setting: it keeps the scores sent, with the day they
// came, in a file, and answers today's best ten and yesterday's winner as JSON.
// Start: dotnet run --project stubs/ScoreServer -- PORT FILE
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class ScoreServer
{
	TcpListener listener;
	string file;
	object gate = new object ();

	public ScoreServer (int port, string file)
	{
		listener = new TcpListener (IPAddress.Loopback, port);
		this.file = file;
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public void Start ()
	{
		listener.Start ();
		new Thread (Serve) { IsBackground = true }.Start ();
	}

	public void Stop () { listener.Stop (); }

	void Serve ()
	{
		try {
			while (true) {
				TcpClient client = listener.AcceptTcpClient ();
				// A client gone before its answer ends that connection only.
				new Thread (() => {
					try {
						Answer (client);
					} catch (IOException) {
					}
				}) { IsBackground = true }.Start ();
			}
		} catch (SocketException) {
		} catch (ObjectDisposedException) {
		} catch (InvalidOperationException) {
		}
	}

	// One GET a connection; through a proxy setting its target is the whole URL.
	void Answer (TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream ()) {
			StreamReader reader = new StreamReader (stream, Encoding.ASCII);
			string[] request = (reader.ReadLine () ?? "").Split (' ');
			while (!string.IsNullOrEmpty (reader.ReadLine ())) {
			}
			string target = request.Length > 1 ? request[1] : "/";
			if (target.StartsWith ("http://"))
				target = target.Substring (target.IndexOf ('/', 7) < 0 ? target.Length : target.IndexOf ('/', 7));
			string path = target.Split ('?')[0];
			Dictionary<string, string> query = new Dictionary<string, string> ();
			if (target.Contains ("?"))
				foreach (string pair in target.Substring (target.IndexOf ('?') + 1).Split ('&')) {
					string[] kv = pair.Split (new char[] { '=' }, 2);
					query[WebUtility.UrlDecode (kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode (kv[1]) : "";
				}
			byte[] body = Encoding.UTF8.GetBytes (Respond (path.Substring (path.LastIndexOf ('/') + 1), query));
			byte[] head = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write (head, 0, head.Length);
			stream.Write (body, 0, body.Length);
		}
	}

	string Respond (string page, Dictionary<string, string> query)
	{
		string game = Value (query, "gamecode");
		switch (page) {
		case "submitscore.php":
			int score;
			if (!int.TryParse (Value (query, "score"), out score))
				return "0";
			string line = string.Join ("\t", Day (0), game, Value (query, "username"), Value (query, "mobilenumber"), score.ToString ());
			lock (gate)
				File.AppendAllText (file, line + "\n");
			return "1";
		case "todaytopscore.php":
			return JsonSerializer.Serialize (Best (Day (0), game, 10));
		case "yesterdaytopscore.php":
			List<Dictionary<string, string>> winner = Best (Day (-1), game, 1);
			if (winner.Count == 0)
				winner.Add (Entry (" ", "", "ContestOver"));
			return JsonSerializer.Serialize (winner);
		default:
			return "OK";
		}
	}

	static string Value (Dictionary<string, string> query, string key)
	{
		string v;
		return query.TryGetValue (key, out v) ? v.Replace ("\t", " ").Replace ("\n", " ") : "";
	}

	static string Day (int offset) { return DateTime.Now.Date.AddDays (offset).ToString ("yyyy-MM-dd", CultureInfo.InvariantCulture); }

	static Dictionary<string, string> Entry (string username, string mobilenumber, string score)
	{
		Dictionary<string, string> e = new Dictionary<string, string> ();
		e["username"] = username;
		e["mobilenumber"] = mobilenumber;
		e["score"] = score;
		return e;
	}

	// That day's best of the game, highest first.
	List<Dictionary<string, string>> Best (string day, string game, int count)
	{
		List<string[]> rows = new List<string[]> ();
		lock (gate)
			if (File.Exists (file))
				foreach (string line in File.ReadAllLines (file)) {
					string[] f = line.Split ('\t');
					if (f.Length == 5 && f[0] == day && f[1] == game)
						rows.Add (f);
				}
		rows.Sort ((a, b) => int.Parse (b[4]).CompareTo (int.Parse (a[4])));
		List<Dictionary<string, string>> best = new List<Dictionary<string, string>> ();
		for (int i = 0; i < rows.Count && i < count; i++)
			best.Add (Entry (rows[i][2], rows[i][3], rows[i][4]));
		return best;
	}

	static void Main (string[] args)
	{
		ScoreServer server = new ScoreServer (int.Parse (args[0]), args[1]);
		server.Start ();
		Console.WriteLine ("Score server on 127.0.0.1:" + server.Port + ", scores in " + args[1]);
		Thread.Sleep (Timeout.Infinite);
	}
}
