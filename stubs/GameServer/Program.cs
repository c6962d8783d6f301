// Plain stand-in for the game server and the asset server: command line start of GameServer.Server.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		/// <summary>
		/// GameServer [--port N] [--data DIR]; runs until standard input closes or Ctrl+C.
		/// </summary>
		public static int Main(string[] args)
		{
			int port = 8080;
			string data = "data";
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port" && i + 1 < args.Length)
					port = int.Parse(args[++i]);
				else if (args[i] == "--data" && i + 1 < args.Length)
					data = args[++i];
				else
				{
					Console.Error.WriteLine("usage: GameServer [--port N] [--data DIR]");
					return 2;
				}
			}
			if (!Directory.Exists(data))
			{
				Console.Error.WriteLine("no data folder: " + data);
				return 2;
			}

			using (Server server = new Server(data, port))
			{
				server.Start();
				Console.WriteLine("listening on " + server.BaseUrl);

				ManualResetEventSlim done = new ManualResetEventSlim();
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
				Thread input = new Thread(() =>
				{
					while (Console.In.ReadLine() != null)
					{
					}
					done.Set();
				}) { IsBackground = true };
				input.Start();
				done.Wait();
			}
			return 0;
		}
	}
}
