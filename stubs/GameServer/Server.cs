// Stand-in for the game's PHP server: HTTP on 127.0.0.1, reads the posted form, hands its action to Game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	public class Server
	{
		public string Url { get; private set; }
		public int Port { get; private set; }
		public Game Game { get; private set; }

		private HttpListener listener;
		private Thread thread;

		// Starts listening on http://127.0.0.1:port/ (port 0 picks a free one); stateFile, if given, is loaded and kept up to date.
		public static Server Start(int port, string stateFile = null)
		{
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Server s = new Server();
			s.Port = port;
			s.Url = "http://127.0.0.1:" + port + "/";
			s.Game = new Game(stateFile);
			s.listener = new HttpListener();
			s.listener.Prefixes.Add(s.Url);
			s.listener.Start();
			s.thread = new Thread(s.Loop) { IsBackground = true, Name = "GameServer" };
			s.thread.Start();
			return s;
		}

		public void Stop()
		{
			listener.Close();
			thread.Join();
		}

		private void Loop()
		{
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }	// closed by Stop
				int code = 200;
				string body;
				try
				{
					body = Game.Handle(ReadForm(ctx.Request));
					if (body == null) { code = 400; body = "{\"error\":\"unknown or missing action\"}"; }
				}
				catch (Exception e)
				{
					code = 500;
					body = "{\"error\":" + System.Text.Json.JsonSerializer.Serialize(e.Message) + "}";
				}
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				ctx.Response.StatusCode = code;
				ctx.Response.ContentType = "application/json; charset=utf-8";
				ctx.Response.ContentLength64 = bytes.Length;
				ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				ctx.Response.Close();
			}
		}

		// The posted fields, urlencoded or multipart/form-data.
		private static Dictionary<string, string> ReadForm(HttpListenerRequest req)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			string text;
			using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) text = r.ReadToEnd();
			string type = req.ContentType ?? string.Empty;
			int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && b >= 0)
			{
				string boundary = "--" + type.Substring(b + 9).Split(';')[0].Trim().Trim('"');
				foreach (string part in text.Split(boundary))
				{
					int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
					if (headEnd < 0) continue;
					string head = part.Substring(0, headEnd);
					int n = head.IndexOf(" name=", StringComparison.Ordinal);
					if (n < 0) continue;
					string name = head.Substring(n + 6).Split(';', '\r', '\n')[0].Trim().Trim('"');
					string value = part.Substring(headEnd + 4);
					if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
					form[name] = value;
				}
			}
			else
			{
				foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
				{
					int eq = pair.IndexOf('=');
					string k = eq < 0 ? pair : pair.Substring(0, eq);
					string v = eq < 0 ? string.Empty : pair.Substring(eq + 1);
					form[Decode(k)] = Decode(v);
				}
			}
			return form;
		}

		private static string Decode(string s)
		{
			return Uri.UnescapeDataString(s.Replace('+', ' '));
		}
	}
}
