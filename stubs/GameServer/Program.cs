// Stand-in for the game's PHP server: command-line start (--port N, default 8085; --state FILE to keep the data).
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = 8085;
			string stateFile = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--state") stateFile = args[i + 1];
				else throw new ArgumentException("unknown option " + args[i] + " (use --port N, --state FILE)");
			}
			Server server = Server.Start(port, stateFile);
			Console.WriteLine("Game server stand-in listening on " + server.Url);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
